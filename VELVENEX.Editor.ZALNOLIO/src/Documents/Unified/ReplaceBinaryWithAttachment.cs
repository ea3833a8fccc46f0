/*
 * Turns a binary attachment in the source back into a plain attachment with the amendment's
 * content. The file named by nazwa is deleted and the amendment's children are added to the source
 * element. The element is renamed zalacznik and loses its binary-only attributes, then gets a
 * footnote. Finally the source relation takes the amendment's relation type and the name resolved
 * by GetNewAttachmentFullName.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceBinaryWithAttachment : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            bool sourceIsBinary = IsBinary(sourceDocumentAttachmentXml);
            bool amendmentIsAttachment = IsAttachment(amendmentDocumentAttachmentXml);

            return amendmentIsAttachment && sourceIsBinary;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, 
            XElement amendmentDocumentAttachmentXml, 
            IZipxFileController sourceDocument,
            IZipxFileController amendmentDocument,
            AmendmentUnitText amendmentUnit = null,
            IZipxConfiguration unifiedZipxConf = null, 
            IZipxConfiguration amendmentZipxConf = null)
        {
            // A binary element names its file directly in nazwa, so no content path is derived
            // here.
            var oldFileName = sourceDocumentAttachmentXml.Attribute("nazwa")?.Value;
            sourceDocument.FileDelete(oldFileName, true);

            var amendmentTitle = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();

            // The source tytul is removed only when the amendment supplies one, so the amendment's
            // title takes its place.
            if (amendmentTitle.IsNotNull())
            {
                sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "tytul").Remove();
            }

            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");
            sourceDocumentAttachmentXml.Add(amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName != "do-aktu"));
            // Amendment do-aktu children were filtered out above, so this count sees only a
            // do-aktu the source kept. When there is none, naglowek is set.
            if (sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "do-aktu").Count() == 0)
            {
                sourceDocumentAttachmentXml.AddOrUpdateAttribute("naglowek", HeaderAttribute.GetValue(true));
            }

            // The id attribute is kept, so GetNewAttachmentFullName below still finds the source
            // relation.
            sourceDocumentAttachmentXml.Name = NamespaceHelper.N("zalacznik");
            sourceDocumentAttachmentXml.RemoveAttribute("nazwa");
            sourceDocumentAttachmentXml.RemoveAttribute("hash");
            sourceDocumentAttachmentXml.RemoveAttribute("hiperlacze");
            sourceDocumentAttachmentXml.RemoveAttribute("typ");

            // If there is no tytul and the source had no do-aktu, this inserts a generated do-aktu
            // as the first child.
            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            // The FileName it returns follows the amendment's relation type and is written into
            // the source relation only.
            var amendmentFileName = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml,
                unifiedZipxConf, amendmentZipxConf);

            if (amendmentFileName.SourceRelation.IsNotNull())
            {
                amendmentFileName.SourceRelation.FileName = amendmentFileName.FileName;
                amendmentFileName.SourceRelation.RelationType = amendmentFileName.RelationType;
            }

            return sourceDocumentAttachmentXml;
        }
    }
}
