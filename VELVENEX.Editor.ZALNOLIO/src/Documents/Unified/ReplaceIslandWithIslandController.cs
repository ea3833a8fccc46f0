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
    /// Rule for a text island replaced by a text island: the markup stays as it is and only the
    /// file content is swapped.
    /// </summary>
    public class ReplaceIslandWithIslandController : ReplaceAttachmentBaseController
    {
        /// <summary>
        /// Sytuacja kiedy nowelize załącznik Lex wskazany jest do zmiany w taki sam załączniku Lex w nowelizacji
        /// </summary>
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool isSourceAttachmentInLex = IsIsland(sourceDocumentAttachmentXml, IslandTypeValues.Docx);
            bool isAmendmentDocumentAttachmentInLex = IsIsland(amendmentDocumentAttachmentXml, IslandTypeValues.Docx);

            return isSourceAttachmentInLex && isAmendmentDocumentAttachmentInLex;
        }

        /// <summary>
        /// Sytuacja kiedy nowelize załącznik Lex wskazany jest do zmiany w taki sam załączniku Lex w nowelizacji
        /// Oznacza to, ze wystarczy zamienić plik w załączniku lex w nowelizowanym dokumencie na pobrany z nowelizacji
        /// </summary>
        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
           IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
           AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {
            // Both names come from the name attribute of the island inside each attachment and
            // resolve under the content folder.
            ZipxFileInfo nameSourceIslandXml = Solmeren.Zipx.ZipxFiles.GetContentFilePath(sourceDocumentAttachmentXml.Elements().First(e => e.Name.LocalName == "wyspa").Attribute("nazwa").Value);
            ZipxFileInfo pathAmendment = Solmeren.Zipx.ZipxFiles.GetContentFilePath(amendmentDocumentAttachmentXml.Elements().First(e => e.Name.LocalName == "wyspa").Attribute("nazwa").Value);
            // The amendment data is read before anything is written, so a failed read leaves the
            // source file untouched.
            byte[] fileData = amendmentDocument.GetFileData(pathAmendment);

            this.AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            // The source file is overwritten in place under its existing name, so no file links
            // need updating.
            sourceDocument.Save(nameSourceIslandXml, fileData);
            return sourceDocumentAttachmentXml;
        }
    }
}
