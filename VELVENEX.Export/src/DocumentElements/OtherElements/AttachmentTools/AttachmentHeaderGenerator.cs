/*
 * Writes the opening line of an attachment into an Aspose.Words paragraph from an
 * AttachmentDataModel and the shared LegalActBuilder. ExecuteStandardHeader first calls
 * AddStartComparativeChar to put a marker run in front in synoptic or analytic views. It then
 * appends the "Załącznik" text, the document number and the legislative body name, and ends with
 * the standard date written by Metryczka.
 */
namespace VELVENEX.Export.DocumentElements.OtherElements.AttachmentTools
{
    using System;
    using Aspose.Words;
    using VELVENEX.Export.DocumentElements.AmendmentsUnits;

    internal class AttachmentHeaderGenerator
    {
        private LegalActBuilder builder;

        public AttachmentHeaderGenerator(LegalActBuilder builder)
        {
            this.builder = builder;
        }

        /// <summary>
        /// A marker is chosen only in Synoptic or Analitic views: a historical attachment gets "["
        /// when its status is Change or Delete, and any other attachment gets "&lt;" when it has an
        /// amendment footnote. The marker becomes its own run followed by a space, and no run is
        /// added when no marker was chosen.
        /// </summary>
        public void AddStartComparativeChar(Paragraph p, AttachmentDataModel model)
        {
            string marker = string.Empty;
            if ((this.builder.ViewType == Solmeren.ProjectsCommon.Sute.SuteViewType.Synoptic) || (this.builder.ViewType == Solmeren.ProjectsCommon.Sute.SuteViewType.Analitic))
            {
                if (model.isHistirical)
                {
                    AmendmentStatus status = model.status;
                    if ((status != AmendmentStatus.Add) && ((status == AmendmentStatus.Change) || (status == AmendmentStatus.Delete)))
                    {
                        marker = "[";
                    }
                }
                else if (model.HasAmendmentFootnote)
                {
                    marker = "<";
                }
            }
            if (marker.IsNotNullOrEmpty())
            {
                Run node = new Run(this.builder.Document) {
                    Text = marker + " "
                };
                p.Runs.Add(node);
            }
        }

        public void ExecuteStandardHeader(Paragraph paragraph, AttachmentDataModel atachmentModel)
        {
            // In legislator apply-formatting mode nothing is written, neither the marker nor any
            // header text.
            if (!this.builder.IsLegislatorApplyFormatingMode)
            {
                string number = atachmentModel.AttachmentNummer;
                this.AddStartComparativeChar(paragraph, atachmentModel);
                // With number "3" and genitive type "ustawy" the text is "Załącznik Nr 3 do
                // ustawy", while an empty number gives "Załącznik do ustawy".
                string text = "Załącznik" + ((number != string.Empty) ? (" Nr " + number) : string.Empty) + " do " + atachmentModel.LegalActTypeGenetive;
                Run node = new Run(this.builder.Document, text);
                paragraph.Runs.Add(node);
                if (!string.IsNullOrEmpty(atachmentModel.DocumentNumber))
                {
                    paragraph.Runs.Add(new Run(this.builder.Document, atachmentModel.DocumentNumber));
                }
                // The body name comes from the builder and not from the model.
                string legalActLegislativeBodyName = this.builder.LegalActLegislativeBodyName;
                if (!string.IsNullOrEmpty(legalActLegislativeBodyName))
                {
                    // The break goes in at the builder's current position, while the body-name run
                    // is appended directly to the paragraph.
                    this.builder.InsertBreak(BreakType.LineBreak);
                    paragraph.Runs.Add(new Run(this.builder.Document, legalActLegislativeBodyName));
                }
                Metryczka.WriteStandardDate(this.builder, BreakType.LineBreak, true, null, 0);
            }
        }
    }
}
