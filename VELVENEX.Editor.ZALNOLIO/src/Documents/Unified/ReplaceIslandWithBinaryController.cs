/*
 * Turns an attachment of the amended document that holds a Docx island into a binary attachment
 * taken from the amendment. Execute deletes the island's file from the content folder and keeps
 * the island's nr. It copies the amendment's binary file under the name from
 * GetNewAttachmentFullName and renames the source element to zalacznik_bin with that nr and name.
 * After AddFootnote and the relation update, it serializes SourceRelations and saves the result to
 * ZipxFiles.INTERNAL.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared;
using CommonShared.Extensions;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceIslandWithBinaryController : ReplaceAttachmentBaseController
    {
        /// <summary>
        /// Sytuacja kiedy nowelize załącznik binarny wskazany jest do zmiany w (Lex)
        /// </summary>
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool isAttachmentInLex = IsIsland(sourceDocumentAttachmentXml, IslandTypeValues.Docx);
            bool isAmendmentDocumentAttachmentBin = IsBinary(amendmentDocumentAttachmentXml);

            return isAttachmentInLex && isAmendmentDocumentAttachmentBin;
        }

        /// <summary>
        /// Sytuacja kiedy nowelize załącznik binarny wskazany jest do zmiany w (Lex)
        /// Oznacza to, ze całe dane z i do zmienienia będa pobierane z drugiego elementu(załącznikowego)
        /// </summary>
        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
          IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
          AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {
            // The wyspa child must exist and carry nazwa and nr, or the reads below throw
            // NullReferenceException.
            XElement islandXml = sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();

            string nameIslandXml = islandXml.Attribute("nazwa").Value;
            sourceDocument.FileDelete(ZipxFiles.GetContentFilePath(nameIslandXml), true);
            // nr is taken from the island before the element is cleared, and it becomes the nr
            // attribute of the binary element.
            string targetNumber = islandXml.Attribute("nr").Value;
            string nameAmendment = amendmentDocumentAttachmentXml.Attribute("nazwa").Value;

            var attachmentRelation = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml,
                unifiedZipxConf, amendmentZipxConf);

            // The binary is read by its bare name and saved under the new name, without
            // GetContentFilePath, while the island file was deleted through it.
            byte[] fileData = amendmentDocument.GetFileData(nameAmendment);
            sourceDocument.Save(attachmentRelation.FileName, fileData);

            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");
            sourceDocumentAttachmentXml.Name = NamespaceHelper.N("zalacznik_bin");
            sourceDocumentAttachmentXml.AddOrUpdateAttribute("nr", targetNumber);
            sourceDocumentAttachmentXml.AddOrUpdateAttribute("nazwa", attachmentRelation.FileName);

            this.AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            // Update relation
            if (attachmentRelation.SourceRelation.IsNotNull())
            {
                attachmentRelation.SourceRelation.FileName = attachmentRelation.FileName;
                attachmentRelation.SourceRelation.RelationType = attachmentRelation.RelationType;
            }
            // The relations are saved only after the single relation has been updated, so the
            // stored XML carries the new file name and type. Saving earlier would store the old
            // ones.
            sourceDocument.Save(ZipxFiles.INTERNAL, attachmentRelation.SourceRelations.GetXml().ToByteArray());

            return sourceDocumentAttachmentXml;
        }
    }
}
