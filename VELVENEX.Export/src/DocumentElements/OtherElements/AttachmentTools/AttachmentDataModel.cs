/*
 * Holds the values for one attachment header: its number, document number, historical and
 * amendment-footnote flags and amendment status, which AttachmentHeaderGenerator reads to choose a
 * comparison marker and to build the header text.
 */
namespace VELVENEX.Export.DocumentElements.OtherElements.AttachmentTools
{
    using VELVENEX.Export.DocumentElements.AmendmentsUnits;

    public class AttachmentDataModel
    {
        public string AttachmentNummer { get; set; }

        public string DocumentNumber { get; set; }

        public bool HasAmendmentFootnote { get; set; }

        public bool isHistirical { get; set; }

        public string LegalActLegislativeBodyName { get; set; }

        public string LegalActTypeGenetive { get; set; }

        public AmendmentStatus status { get; set; }
    }
}
