/*
 * Replaces a structured "zalacznik" in the source act with a spreadsheet island from the amending
 * act. Validate accepts a pair only when the source is a plain structured attachment and the
 * amendment starts with an EXCEL "wyspa". Execute deletes the old attachment file and strips the
 * source body. It then moves the amendment's island in under a name from GetNewAttachmentFullName,
 * adds a footnote, copies the file bytes into the source package and updates the source relation.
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
    /// <summary>
    /// Structured text replaced by a spreadsheet island, in the same way as the embedded-document
    /// case.
    /// </summary>
    public class ReplaceAttachmentWithSpreadsheetController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool sourceIsAttachment = IsAttachment(sourceDocumentAttachmentXml);
            bool amendmentIsIsland = IsIsland(amendmentDocumentAttachmentXml, IslandTypeValues.EXCEL);

            return amendmentIsIsland && sourceIsAttachment;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
            IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
            AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, 
            IZipxConfiguration amendmentZipxConf = null)
        {
            var oldFileName = ZipxFiles.GetContentAttachmentPath(
                sourceDocumentAttachmentXml.Attribute("nr")?.Value);

            // The old file is deleted even if no island is found below, so the source then keeps
            // no body and no file.
            sourceDocument.FileDelete(oldFileName, true);

            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");
            var wyspaElement = amendmentDocumentAttachmentXml.Elements()
                .Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();

            if (wyspaElement.IsNotNull())
            {
                string documentFileName = wyspaElement.Attribute("nazwa")?.Value;
                // This keeps the source "nr" value as it is, instead of the relation number used
                // for embedded documents.
                string exportNumber = sourceDocumentAttachmentXml.Attribute("nr")?.Value;
                // Both relations are matched by the elements' "id" attributes, so each element
                // must have a relation in its configuration or this call throws.
                var newFileName = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml,
                    unifiedZipxConf, amendmentZipxConf);

                wyspaElement.AddOrUpdateAttribute("nazwa", newFileName.FileName);
                wyspaElement.AddOrUpdateAttribute("nr", exportNumber);

                // The island still belongs to the amendment, so LINQ to XML adds a copy here. The
                // attributes are set first so that the copy carries them.
                sourceDocumentAttachmentXml.Add(wyspaElement);
                AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

                // Unlike the embedded-document case, the names are used as they stand, with no
                // content-path resolution.
                byte[] fileData = amendmentDocument.GetFileData(documentFileName);
                sourceDocument.Save(newFileName.FileName, fileData, false);

                // This keeps the source relation pointing at the saved file under the amendment's
                // relation type.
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
