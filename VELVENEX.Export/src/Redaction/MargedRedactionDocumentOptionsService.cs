/*
 * Overlays selected document options from a source onto a destination for redaction output. Values
 * are copied only when both a source and an options service are given. Some groups are always
 * copied, others only when their matching flag is set, and the footer is then always hidden.
 */
namespace VELVENEX.Export.Redaction
{
    using VELVENEX.Configuration.Export;
    using Solmeren.Zipx.Package.Properties.Formatting;

    public class MargedRedactionDocumentOptionsService
    {
        public DocumentOptionsData MargedRedactionDocumentOptionsData(DocumentOptionsData destination, DocumentOptionsData source, IMargeConfigurationOptions margeOptionsservice)
        {
            // A null source returns the destination untouched, even when an options service is
            // given.
            if (source == null)
            {
                return destination;
            }

            // The returned value starts as the destination, so any field not assigned below keeps
            // the destination's value.
            var result = destination;

            // With no options service nothing is copied, and the footer keeps whatever visibility
            // the destination had.
            if (margeOptionsservice != null)
            {
               
                // Every nested object read here must exist on both sides. Book, part and title
                // numbering styles are copied without any flag.
                result.Ksiega.NumberOptions.VisualType = source.Ksiega.NumberOptions.VisualType;
                result.Czesc.NumberOptions.VisualType = source.Czesc.NumberOptions.VisualType;

                if (margeOptionsservice.MagreDivisionNumberOptionVisualType)
                {
                    result.Dzial.NumberOptions.VisualType = source.Dzial.NumberOptions.VisualType;
                }

                if (margeOptionsservice.MagreChapterNumberOptionVisualType)
                {
                    result.Rozdzial.NumberOptions.VisualType = source.Rozdzial.NumberOptions.VisualType;
                }

                result.Tyt.NumberOptions.VisualType = source.Tyt.NumberOptions.VisualType;

                // Signatures and the act header stamp are assigned as whole objects rather than
                // field by field.
                if (margeOptionsservice.MargeSignature)
                {
                    result.Podpisy = source.Podpisy;
                }

                if (margeOptionsservice.MergePunctuation)
                {
                    result.Cytowanie.DisablePostfixLogic = source.Cytowanie.DisablePostfixLogic;
                }
                
                result.TrescPrzypisow.ContinuousNumbering = source.TrescPrzypisow.ContinuousNumbering;
                result.LegalActHeader.LegislativeBody.Visible = source.LegalActHeader.LegislativeBody.Visible;
                result.LegalActHeader.Number.ShowAlways = source.LegalActHeader.Number.ShowAlways;
                result.LegalActHeader.Date.ShowAlways = source.LegalActHeader.Date.ShowAlways;
                result.LegalActHeader.Stamp = source.LegalActHeader.Stamp;
                result.Uzasadnienie.GenerateJustificationWithMainDocument = source.Uzasadnienie.GenerateJustificationWithMainDocument;
                result.Uzasadnienie.StartFromNewPage = source.Uzasadnienie.StartFromNewPage;
                // The footer is forced off whenever an options service is given, whatever the
                // source says.
                result.Footer.Visible = false;
            }

            return result;
        }
    }
}
