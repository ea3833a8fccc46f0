using System.IO;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace VELVENEX.Data.Zipx
{
    /// <summary>
    /// Binary attachment of a package together with its unpacked file in the project folder.
    /// </summary>
    public class LegalActXmlAttachmentFile
    {
        public LegalActXmlAttachment Attachment { get; private set; }

        public string FilePath { get; private set; }

        public LegalActXmlAttachmentFile(LegalActXmlAttachment attachment, string projectDir)
        {
            Attachment = attachment;
            FilePath = Path.Combine(projectDir, Path.GetFileName(attachment.FileName));
        }
    }
}
