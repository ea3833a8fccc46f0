/*
 * Turns a binary attachment of the amended document into one that holds the Docx island taken from
 * the amendment. Execute deletes the old binary file and takes a new file name and number from
 * GetNewAttachmentFullName. It copies the island file between the two content folders under that
 * name. It then rebuilds the source element: it is cleared with RemoveWithout("do-aktu"), renamed
 * to zalacznik, stripped of its binary attributes and given the amendment's title and island.
 * After AddFootnote, any relation returned by GetNewAttachmentFullName is pointed at the new file
 * name and type.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared;
using CommonShared.Extensions;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceBinaryWithIslandController : ReplaceAttachmentBaseController
    {
        // Sytuacja kiedy nowelizowany załącznik binarny wskazany jest do zmiany w wyspie (Lex) w dokumencie nowelizującym
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool isBinary = IsBinary(sourceDocumentAttachmentXml);
            bool isAmendmentDocumentIslandInLex = IsIsland(amendmentDocumentAttachmentXml, IslandTypeValues.Docx);

            return isAmendmentDocumentIslandInLex && isBinary;
        }

        /// <summary>
        /// Sytuacja kiedy nowelizowany załącznik binarny wskazany jest do zmiany w wyspie (Lex) w dokumencie nowelizującym
        /// Oznacza to, ze całe dane z i do zmienienia będa pobierane z drugiego elementu(załącznikowego)
        /// </summary>
        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
           IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
           AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {
            var nameSource = sourceDocumentAttachmentXml.Attribute("nazwa").Value;
            sourceDocument.FileDelete(nameSource, true);

            // The wyspa child is required: with none, FirstOrDefault yields null and reading its
            // nazwa attribute below throws NullReferenceException. The tytul child is optional and
            // is checked before use.
            XElement amendmentIslandXml = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
            XElement amendmentTitleXml = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();

            string nameIslandInAmendment = amendmentIslandXml.Attribute("nazwa").Value;
            var attachmentRelation = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml,
                unifiedZipxConf, amendmentZipxConf);

            // Both the read and the write go through GetContentFilePath, so the island file moves
            // from the amendment's content folder to the source's under the new name.
            byte[] fileData = amendmentDocument.GetFileData(Solmeren.Zipx.ZipxFiles.GetContentFilePath(nameIslandInAmendment));
            sourceDocument.Save(Solmeren.Zipx.ZipxFiles.GetContentFilePath(attachmentRelation.FileName), fileData);

            // The attributes removed here describe the old binary file. naglowek is removed now
            // and is set again at the end only when no do-aktu child is left.
            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");
            sourceDocumentAttachmentXml.Name = NamespaceHelper.N("zalacznik");
            sourceDocumentAttachmentXml.RemoveAttribute("naglowek");
            sourceDocumentAttachmentXml.RemoveAttribute("nr");
            sourceDocumentAttachmentXml.RemoveAttribute("nazwa");
            sourceDocumentAttachmentXml.RemoveAttribute("hash");
            sourceDocumentAttachmentXml.RemoveAttribute("hiperlacze");
            sourceDocumentAttachmentXml.RemoveAttribute("typ");
            
            
            // These edits are made on the island that still sits in the amendment XML. Because it
            // already has a parent, LINQ to XML adds a copy when it is added below, so both the
            // amendment and the source carry the new nr and nazwa.
            amendmentIslandXml.AddOrUpdateAttribute("nr", attachmentRelation.Number);
            amendmentIslandXml.AddOrUpdateAttribute("nazwa", attachmentRelation.FileName);

            

            // The amendment's title replaces any tytul children of the source, and the tytul
            // attribute is set from BinaryTitleAttribute. The title is copied into the source for
            // the same reason the island is.
            if (amendmentTitleXml.IsNotNull())
            {
                sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "tytul").Remove();
                sourceDocumentAttachmentXml.Add(amendmentTitleXml);
                sourceDocumentAttachmentXml.AddOrUpdateAttribute("tytul", BinaryTitleAttribute.GetValue(true));
            }

            sourceDocumentAttachmentXml.Add(amendmentIslandXml);
            // The header attribute is restored only for an attachment with no do-aktu child.
            if (sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "do-aktu").Count() == 0)
            {
                sourceDocumentAttachmentXml.AddOrUpdateAttribute("naglowek", HeaderAttribute.GetValue(true));
            }

            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            // Update relation
            if (attachmentRelation.SourceRelation.IsNotNull())
            {
                // Writing the new file name and relation type back keeps the relation in step with
                // the file saved above.
                attachmentRelation.SourceRelation.FileName = attachmentRelation.FileName;
                attachmentRelation.SourceRelation.RelationType = attachmentRelation.RelationType;
            }

            return sourceDocumentAttachmentXml;
        }
    }
}
