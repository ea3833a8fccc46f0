/*
 * Switches the island in an attachment of the amended document from Docx to the amendment's EXCEL
 * island, keeping the rest of the attachment element. Execute deletes the old island file from the
 * content folder and copies the amendment's spreadsheet bytes under the name from
 * GetNewAttachmentFullName. It then edits the source wyspa in place to the EXCEL type and that
 * name. AddFootnote and the relation update follow.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using CommonShared;
using CommonShared.Extensions;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceIslandWithSpreadsheetController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool isAttachmentInLexIsland = IsIsland(sourceDocumentAttachmentXml, IslandTypeValues.Docx);
            bool isAmendmentDocumentIslandInSpreadsheet = IsIsland(amendmentDocumentAttachmentXml, IslandTypeValues.EXCEL);
            return isAttachmentInLexIsland && isAmendmentDocumentIslandInSpreadsheet;
        }

        /// <summary>
        /// Sytuacja kiedy nowelizowany załącznik może wskazywać na wyspę arkuszową
        /// Oznacza to, ze całe dane z i do zmienienia będa pobierane z drugiego elementu(załącznikowego)
        /// </summary>
        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
          IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
          AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {
            // Both elements need a wyspa child. Without one, FirstOrDefault gives null and the
            // nazwa reads below throw NullReferenceException.
            XElement XmlSourceIsland = sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
            XElement amendmentIslandXml = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();

            string nameSourceIslandXml = XmlSourceIsland.Attribute("nazwa").Value;
            sourceDocument.FileDelete(ZipxFiles.GetContentFilePath(nameSourceIslandXml), true);

            var attachmentRelation = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml,
                unifiedZipxConf, amendmentZipxConf);

            string amendmentSourceWyspaName = amendmentIslandXml.Attribute("nazwa").Value;

            // The spreadsheet is read by its bare name and saved under the new name, while the old
            // Docx file was deleted through GetContentFilePath.
            byte[] fileData = amendmentDocument.GetFileData(amendmentSourceWyspaName);
            sourceDocument.Save(attachmentRelation.FileName, fileData);

            // Here only the island's typ and nazwa change. Its nr and the attachment's other
            // children and attributes are left as they were.
            XmlSourceIsland.AddOrUpdateAttribute("typ", IslandTypeValues.EXCEL.GetXmlEnum());
            XmlSourceIsland.AddOrUpdateAttribute("nazwa", attachmentRelation.FileName);

            // Footnote
            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            // Update relation
            if (attachmentRelation.SourceRelation.IsNotNull())
            {
                // The relation gets the same file name that the bytes were saved under, plus the
                // new relation type.
                attachmentRelation.SourceRelation.FileName = attachmentRelation.FileName;
                attachmentRelation.SourceRelation.RelationType = attachmentRelation.RelationType;
            }

            return sourceDocumentAttachmentXml;
        }
    }
}
