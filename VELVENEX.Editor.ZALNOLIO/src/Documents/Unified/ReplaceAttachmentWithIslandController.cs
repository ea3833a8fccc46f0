/*
 * Replaces a plain attachment with a Docx island taken from the amendment. The old content file is
 * deleted and the source element stripped. The amendment's wyspa element then gets the resolved
 * file name and number, is appended to the source and footnoted. Its document file is copied from
 * the amendment package into the source package under the new name, and the source relation is
 * updated to match.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceAttachmentWithIslandController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool sourceIsAttachment = IsAttachment(sourceDocumentAttachmentXml);
            // Only Docx islands pass; an EXCEL island in the amendment fails this check.
            bool amendmentIsIsland = IsIsland(amendmentDocumentAttachmentXml, IslandTypeValues.Docx);

            return amendmentIsIsland && sourceIsAttachment;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
            IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
            AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, 
            IZipxConfiguration amendmentZipxConf = null)
        {
            var oldFileName = ZipxFiles.GetContentAttachmentPath(
                sourceDocumentAttachmentXml.Attribute("nr")?.Value);

            sourceDocument.FileDelete(oldFileName, true);

            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");
            var wyspaElement = amendmentDocumentAttachmentXml.Elements()
                .Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();

            // When Validate passes there is always a wyspa child, because IsIsland needs one.
            // Without one, Execute returns the stripped source and copies no file.
            if (wyspaElement.IsNotNull())
            {
                string documentFileName = wyspaElement.Attribute("nazwa")?.Value;
                var newFileName = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml,
                    unifiedZipxConf, amendmentZipxConf);

                // These updates change the amendment's own wyspa element. Add below then copies
                // it, already renamed, into the source, because the element still has its parent.
                wyspaElement.AddOrUpdateAttribute("nazwa", newFileName.FileName);
                // nr takes the source relation's Number, so the island keeps the numbering of the
                // attachment it replaces.
                wyspaElement.AddOrUpdateAttribute("nr", newFileName.Number);

                sourceDocumentAttachmentXml.Add(wyspaElement);
                AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

                // Both names are turned into content paths before the read and the save, unlike
                // the binary case, which uses the bare names.
                var sourceFilePath = ZipxFiles.GetContentFilePath(documentFileName);
                var destinationFilePath = ZipxFiles.GetContentFilePath(newFileName.FileName);

                byte[] fileData = amendmentDocument.GetFileData(sourceFilePath);
                sourceDocument.Save(destinationFilePath, fileData, false);

                if (newFileName.SourceRelation.IsNotNull())
                {
                    newFileName.SourceRelation.FileName = newFileName.FileName;
                    newFileName.SourceRelation.RelationType = newFileName.RelationType;
                }
            }

            return sourceDocumentAttachmentXml;
        }
    }
}
