/*
 * Turns a binary attachment of the amended document into one that holds the EXCEL island of the
 * amendment. Execute deletes the old binary file, takes a new name and number from
 * GetNewAttachmentFullName, and copies the island file's bytes from the amendment to the source
 * under that name. It then rebuilds the source element as a zalacznik that carries the amendment's
 * title and island. AddFootnote runs on the result, and any returned relation is pointed at the
 * new file name and type. Unlike the Docx case, file names are passed as they stand, and tytul is
 * passed to RemoveWithout along with do-aktu.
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
    public class ReplaceBinaryWithSpreadsheetController : ReplaceAttachmentBaseController
    {
        /// <summary>
        /// Sytuacja kiedy nowelizowany załącznik binarny wskazany jest do zmiany w tablicy arkuszowej
        /// </summary>
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool isBinary = IsBinary(sourceDocumentAttachmentXml);
            bool isAmendmentDocumentIslandInLex = IsIsland(amendmentDocumentAttachmentXml, IslandTypeValues.EXCEL);

            return isAmendmentDocumentIslandInLex && isBinary;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
          IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
          AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {
            var nameSource = sourceDocumentAttachmentXml.Attribute("nazwa").Value;
            sourceDocument.FileDelete(nameSource, true);

            // A wyspa child with a nazwa attribute is required, or the read below throws
            // NullReferenceException. tytul may be missing.
            XElement amendmentIslandXml = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
            XElement amendmentTitleXml = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();

            string nameIslandInAmendment = amendmentIslandXml.Attribute("nazwa").Value;
            var attachmentRelation = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml,
                unifiedZipxConf, amendmentZipxConf);

            // The island name goes to GetFileData, and the new name to Save, unchanged, without
            // GetContentFilePath.
            byte[] fileData = amendmentDocument.GetFileData(nameIslandInAmendment);
            sourceDocument.Save(attachmentRelation.FileName, fileData);

            // Both do-aktu and tytul are passed here. Any tytul children are dropped further down
            // only when the amendment brings its own title.
            sourceDocumentAttachmentXml.RemoveWithout("do-aktu", "tytul");
            sourceDocumentAttachmentXml.Name = NamespaceHelper.N("zalacznik");
            // naglowek is cleared now and set again at the end only when the element has no
            // do-aktu child.
            sourceDocumentAttachmentXml.RemoveAttribute("naglowek");

            sourceDocumentAttachmentXml.RemoveAttribute("nr");
            sourceDocumentAttachmentXml.RemoveAttribute("nazwa");
            sourceDocumentAttachmentXml.RemoveAttribute("hash");
            sourceDocumentAttachmentXml.RemoveAttribute("hiperlacze");
            sourceDocumentAttachmentXml.RemoveAttribute("typ");

            // The island is edited while it is still in the amendment XML. Because it already has
            // a parent, the Add below attaches a copy, so both documents end up with the new nr
            // and nazwa.
            amendmentIslandXml.AddOrUpdateAttribute("nr", attachmentRelation.Number);
            amendmentIslandXml.AddOrUpdateAttribute("nazwa", attachmentRelation.FileName);

            if (amendmentTitleXml.IsNotNull())
            {
                sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "tytul").Remove();
                sourceDocumentAttachmentXml.Add(amendmentTitleXml);
                sourceDocumentAttachmentXml.AddOrUpdateAttribute("tytul", BinaryTitleAttribute.GetValue(true));
            }

            sourceDocumentAttachmentXml.Add(amendmentIslandXml);
            // Only an attachment with no do-aktu child gets the header attribute back.
            if (sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "do-aktu").Count() == 0)
            {
                sourceDocumentAttachmentXml.AddOrUpdateAttribute("naglowek", HeaderAttribute.GetValue(true));
            }

            // Footnote
            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            // Update relation
            if (attachmentRelation.SourceRelation.IsNotNull())
            {
                // Writing back the file name and relation type keeps the relation matching the
                // file saved under attachmentRelation.FileName.
                attachmentRelation.SourceRelation.FileName = attachmentRelation.FileName;
                attachmentRelation.SourceRelation.RelationType = attachmentRelation.RelationType;
            }

            return sourceDocumentAttachmentXml;
        }
    }
}
