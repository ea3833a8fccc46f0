/*
 * Turns a plain attachment in the source into a binary attachment that holds the amendment's file.
 * The old content file is deleted and the element is renamed zalacznik_bin. Its nazwa becomes the
 * name resolved by GetNewAttachmentFullName. The amendment's bytes are stored in the source
 * package under that name, and the source relation is updated to match.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared.Extensions;
using System;
using System.Xml.Linq;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceAttachmentWithBinaryController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool sourceIsAttachment = IsAttachment(sourceDocumentAttachmentXml);
            bool amendmentIsBinary = IsBinary(amendmentDocumentAttachmentXml);

            return amendmentIsBinary && sourceIsAttachment;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml, 
            IZipxFileController sourceDocument, IZipxFileController amendmentDocument, 
            AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, 
            IZipxConfiguration amendmentZipxConf = null)
        {
            var oldFileName = ZipxFiles.GetContentAttachmentPath(sourceDocumentAttachmentXml.Attribute("nr")?.Value);
            sourceDocument.FileDelete(oldFileName, true);

            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");
            sourceDocumentAttachmentXml.Name = NamespaceHelper.N("zalacznik_bin");
            // The amendment file is read under its own nazwa, but it is stored in the source
            // package under the newly resolved name.
            string documentFileName = amendmentDocumentAttachmentXml.Attribute("nazwa")?.Value;

            // The source relation is still found after the rename, because the lookup uses only
            // the id attribute, which stays in place.
            var amendmentFileName = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml,
                unifiedZipxConf, amendmentZipxConf);
            sourceDocumentAttachmentXml.AddOrUpdateAttribute("nazwa", amendmentFileName.FileName);

            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            byte[] fileData = amendmentDocument.GetFileData(documentFileName);
            sourceDocument.Save(amendmentFileName.FileName, fileData, false);

            // Writing FileName and RelationType back keeps the unified configuration's relation
            // pointing at the new binary file. When no relation matched, only the XML and the
            // package change.
            if (amendmentFileName.SourceRelation.IsNotNull())
            {
                amendmentFileName.SourceRelation.FileName = amendmentFileName.FileName;
                amendmentFileName.SourceRelation.RelationType = amendmentFileName.RelationType;
            }
            return sourceDocumentAttachmentXml;
        }
    }
}
