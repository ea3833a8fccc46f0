/*
 * Replaces a spreadsheet island in the source act with a Docx island from the amendment while
 * keeping the source "wyspa" element in place. Validate accepts only an EXCEL island source paired
 * with a Docx island amendment. Execute deletes the old island file and copies the amendment
 * island's file into the source package under a new name. It then retypes the existing "wyspa" to
 * Docx and points its "nazwa" at that name, leaving the rest of the source attachment as it was.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared;
using CommonShared.Extensions;
using VELVENEX.Editor.ZALNOLIO.Documents.Unified;
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceSpreadsheetWithIslandController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            var isSourceIsland = IsIsland(sourceDocumentAttachmentXml, IslandTypeValues.EXCEL);
            var isAmendmentIsland = IsIsland(amendmentDocumentAttachmentXml, IslandTypeValues.Docx);
            
            return isSourceIsland && isAmendmentIsland;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml, IZipxFileController sourceDocument, IZipxFileController amendmentDocument, AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {

            var originIsland = sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
            var amendmentIsland = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();

            sourceDocument.FileDelete(originIsland.Attribute("nazwa").Value(), true);

            var newFile = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml, unifiedZipxConf, amendmentZipxConf);

            var newIslandName = amendmentIsland.Attribute("nazwa").Value();
            // Both the read and the write below go through GetContentFilePath, while the "nazwa"
            // attribute set afterwards stores only the bare file name.
            var newData = amendmentDocument.GetFileData(Solmeren.Zipx.ZipxFiles.GetContentFilePath(newIslandName));

            sourceDocument.Save(Solmeren.Zipx.ZipxFiles.GetContentFilePath(newFile.FileName), newData);

            // Editing the existing element, rather than copying the amendment's, keeps any other
            // attributes the source island already had.
            originIsland.AddOrUpdateAttribute("typ", IslandTypeValues.Docx.GetXmlEnum());
            originIsland.AddOrUpdateAttribute("nazwa", newFile.FileName);

            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            if (newFile.SourceRelation.IsNotNull())
            {
                newFile.SourceRelation.FileName = newFile.FileName;
                newFile.SourceRelation.RelationType = newFile.RelationType;
            }

            return sourceDocumentAttachmentXml;

        }
    }
}
