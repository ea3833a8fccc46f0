using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using CommonShared;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    /// <summary>
    /// Rule for a text island in the consolidated act replaced by a plain attachment; the element
    /// stays an island attachment and takes the amendment content.
    /// </summary>
    public class ReplaceIslandWithAttachmentController : ReplaceAttachmentBaseController
    {
        /// <summary>
        /// Sytuacja kiedy nowelize załącznik (Lex) wskazany jest do zmiany w załączniku opublikowanym lub editorskim
        /// </summary>
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool isAttachmentInLex = IsIsland(sourceDocumentAttachmentXml, IslandTypeValues.Docx);
            bool isAmendmentDocumentAttachment = IsAttachment(amendmentDocumentAttachmentXml);

            return isAttachmentInLex && isAmendmentDocumentAttachment;
        }

        /// <summary>
        /// Sytuacja kiedy nowelize załącznik (Lex) wskazany jest do zmiany w załączniku opublikowanym lub editorskim
        /// Oznacza to, ze całe dane do zmienienia będa pobierane z drugiego elementu(załącznikowego)
        /// </summary>
        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
          IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
          AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {
            // Specjalny przypadek, bo w nowelizowanym dokumencie typ załącznika musi być LEX, więc nie podmieniamy załącznika lecz pozostawiamy nietknięty.
            XElement islandXml = sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();

            string nameIslandXml = islandXml.Attribute("nazwa").Value;
            // The island file is deleted, as the content now comes from the amendment markup
            // instead of a file.
            sourceDocument.FileDelete(ZipxFiles.GetContentFilePath(nameIslandXml), true);

            var targetNumber = islandXml.Attribute("nr").Value;
            // The island number overrides the attachment number only when it is set and differs.
            if (targetNumber.IsNotNullOrEmpty() && sourceDocumentAttachmentXml.Attribute("nr").Value != targetNumber)
            {
                sourceDocumentAttachmentXml.AddOrUpdateAttribute("nr", targetNumber);
            }

            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");
            // Every amendment child except its own act reference is copied in, so the source keeps
            // exactly its own act reference.
            sourceDocumentAttachmentXml.Add(amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName != "do-aktu"));

            this.AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            // Update relation
            var attachmentRelation = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml,
                unifiedZipxConf, amendmentZipxConf);
            if (attachmentRelation.SourceRelation.IsNotNull())
            {
                attachmentRelation.SourceRelation.FileName = attachmentRelation.FileName;
                attachmentRelation.SourceRelation.RelationType = attachmentRelation.RelationType;
            }

            return sourceDocumentAttachmentXml;
        }
    }
}
