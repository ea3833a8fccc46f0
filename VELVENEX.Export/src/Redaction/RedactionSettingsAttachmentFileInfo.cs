/*
 * A plain settable holder for one attachment's original name, path and PDF-header flag;
 * RedactionSettings fills the first two from XML.
 */
namespace VELVENEX.Export.Redaction
{
    public class RedactionSettingsAttachmentFileInfo : IRedactionSettingsAttachmentFileInfo
    {
        public string OrginalFileName
        {
            get;
            set;
        }

        public string FilePath
        {
            get;
            set;
        }

        public bool AppendBinaryAttachmentPdfHeader
        {
            get;
            set;
        }
    }
}
