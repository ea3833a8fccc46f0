/*
 * Shared base for PDF page stampers: font lookup with a Times New Roman fallback, font size chosen
 * by relation type, and sequential stamp ids. Subclasses override Add to place their stamp on a
 * page and call SetStampId, so each stamp this instance numbers gets the next id.
 */
namespace VELVENEX.Export.Stampers
{
    using Solmeren.Zipx.Package.Properties.Formatting;
    using Solmeren.Zipx.Package.Properties.RelationsElements;
    using Aspose.Pdf;
    using Aspose.Pdf.Text;
    using System;

    public abstract class StamperBase : IDisposable
    {
        /// <summary>
        /// Next id handed out by SetStampId; it grows by one for each stamp numbered.
        /// </summary>
        public int StamperId { get; set; }

        public const double DEFAULT_LINE_HEIGHT = 12.0;

        public Font GetFont(DocumentOptionsData formatting)
        {
            // The system Fonts folder is added only while the repository has exactly one source,
            // so repeated calls register it once.
            if (FontRepository.Sources.Count == 1)
            {
                FontRepository.Sources.Add(new FolderFontSource(System.Environment.GetFolderPath(Environment.SpecialFolder.Fonts)));
            }
            
            // Side effect: an empty header font family in the passed formatting is overwritten
            // with the legal act family and stays set after the call.
            if (formatting.Zalacznik.HeaderFontFamily.IsNullOrEmpty())
            {
                formatting.Zalacznik.HeaderFontFamily = formatting.LegalActFormatting.FontFamily;
            }

            Font arialFont = null;

            // Lookup failures are swallowed, so a missing family falls through to Times New Roman.
            try
            {
                arialFont = FontRepository.FindFont(formatting.Zalacznik.HeaderFontFamily, FontStyles.Regular);
            }catch
            {
            }
            
            if (arialFont.IsNull())
            {
                arialFont = FontRepository.FindFont("Times New Roman", FontStyles.Regular);
            }
            
            return arialFont;
        }

        public Font GetFont(string fontFamilyName)
        {
            if (FontRepository.Sources.Count == 1)
            {
                FontRepository.Sources.Add(new FolderFontSource(System.Environment.GetFolderPath(Environment.SpecialFolder.Fonts)));
            }

            Font arialFont = null;

            try
            {
                arialFont = FontRepository.FindFont(fontFamilyName, FontStyles.Regular);
            }
            catch
            {
            }

            if (arialFont.IsNull())
            {
                arialFont = FontRepository.FindFont("Times New Roman", FontStyles.Regular);
            }

            return arialFont;
        }

        /// <summary>
        /// Picks the size field for the relation type; any type not listed, or a chosen size of 0,
        /// yields the legal act font size. For example, Image with ZalacznikBinarny.FontSize 0
        /// returns LegalActFormatting.FontSize.
        /// </summary>
        public int GetFontSize(DocumentOptionsData formatting, InternalRelationType relationType)
        {
            int result;
            switch (relationType)
            {
                case InternalRelationType.Image:
                    result = formatting.ZalacznikBinarny.FontSize;
                    break;
                case InternalRelationType.Table:
                case InternalRelationType.TrackingChanges:
                    result = formatting.Zalacznik.HeaderFontSize;
                    break;
                case InternalRelationType.Document:
                case InternalRelationType.Agenda:
                    result = formatting.Uzasadnienie.HeaderFontSize;
                    break;
                default:
                    result = formatting.LegalActFormatting.FontSize;
                    break;
            }

            if(result == 0)
            {
                result = formatting.LegalActFormatting.FontSize;
            }
            return result;
        }

        internal virtual void Add(DocumentInfo documentInfo, Page page, string text)
        {
        }

        protected void SetStampId(TextStamp textStamp)
        {
            // Stamps that already carry a nonzero id keep it and do not advance the counter.
            if (textStamp.getStampId() == 0)
            {
                textStamp.setStampId(this.StamperId);
                StamperId++;
            }
        }

        public void Dispose()
        {
        }
    }
}
