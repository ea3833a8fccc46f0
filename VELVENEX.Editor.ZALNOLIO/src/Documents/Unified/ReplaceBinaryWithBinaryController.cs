/*
 * Replaces a binary attachment of the amended document with the binary attachment the amendment
 * names, when Validate finds both elements binary. Execute reads the nazwa attribute of both
 * elements and saves the amendment file over the source file. When the two extensions differ, it
 * first deletes the old source file and renames the source, so the stored file and the XML
 * attribute take the amendment's extension. The source element is then passed to AddFootnote and
 * returned, changed in place.
 */
using System;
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
    public class ReplaceBinaryWithBinaryController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool isBinary = IsBinary(sourceDocumentAttachmentXml);
            bool isAmendmentDocumentAttachmentBin = IsBinary(amendmentDocumentAttachmentXml);

            return isBinary && isAmendmentDocumentAttachmentBin;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
            IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
            AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {
            string nameSource = sourceDocumentAttachmentXml.Attribute("nazwa").Value;
            string nameAmendment = amendmentDocumentAttachmentXml.Attribute("nazwa").Value;
            string pathAmendment = amendmentDocument.GetFilePath(new ZipxFileInfo(nameAmendment));

            // Po modyfikacji nowela wskazana może być jako nazwa z inną rozszerzeniem
            string extNameSource = nameSource.FileGetExt(true).ToLower();
            string extNameAmendment = nameAmendment.FileGetExt(true).ToLower();
            // The comparison ignores case, so zal1.PDF against zal1.pdf keeps the source name.
            // Against zal1.docx the extensions differ, so the source becomes zal1 plus the
            // amendment's lower-cased extension.
            if (extNameSource != extNameAmendment)
            {
                sourceDocument.FileDelete(nameSource, true);
                nameSource = nameSource.FileGetShortName() + "." + nameAmendment.FileGetExt(true).ToLower();
                sourceDocumentAttachmentXml.Attribute("nazwa").Value = nameSource;
            }

            // Save gets the amendment's file path rather than its bytes, and it must run after the
            // rename so the file lands under the final name.
            sourceDocument.Save(nameSource, pathAmendment);

            this.AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            return sourceDocumentAttachmentXml;
        }
    }
}
