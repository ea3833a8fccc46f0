/*
 * Replaces a plain attachment with another plain attachment. It deletes the source's old content
 * file, moves the amendment element's children into the source element and adds a footnote.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using CommonShared.Extensions;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceAttachmentWithAttachmentController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool sourceIsAttachment = IsAttachment(sourceDocumentAttachmentXml);
            bool amendmentIsAttachment = IsAttachment(amendmentDocumentAttachmentXml);

            return sourceIsAttachment && amendmentIsAttachment;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, 
            XElement amendmentDocumentAttachmentXml, 
            IZipxFileController sourceDocument, 
            IZipxFileController amendmentDocument,
            AmendmentUnitText amendmentUnit = null, 
            IZipxConfiguration unifiedZipxConf = null,
            IZipxConfiguration amendmentZipxConf = null)
        {
            // The old content file is found from the source element's nr attribute.
            var oldFileName = ZipxFiles.GetContentAttachmentPath(
                sourceDocumentAttachmentXml.Attribute("nr")?.Value);

            sourceDocument.FileDelete(oldFileName, true);

            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");

            // do-aktu is filtered out so the source keeps its own. Elements that already have a
            // parent are copied on Add, so the amendment XML is left as it was.
            var list = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName != "do-aktu");
            sourceDocumentAttachmentXml.Add(list);

            // Runs after the new children are added, so a tytul brought in from the amendment
            // becomes the footnote anchor.
            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            return sourceDocumentAttachmentXml;
        }
    }
}
