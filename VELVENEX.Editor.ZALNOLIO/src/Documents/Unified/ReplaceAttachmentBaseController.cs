/*
 * Replaces an attachment element of a unified legal-act document with one taken from an amendment
 * document. Each subclass pairs a Validate, which checks the kinds of the source and amendment
 * elements with IsAttachment, IsBinary and IsIsland, with an Execute, which rewrites the source
 * element in place and moves files between the two packages. Execute uses GetNewAttachmentFullName
 * to get relation data and a target file name from both configurations. It uses AddFootnote to
 * attach an amendment footnote; the footnotes controller is created on first use and kept on the
 * instance for later calls.
 */
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public abstract class ReplaceAttachmentBaseController : IDisposable
    {
        /// <summary>
        /// Null until the first AddFootnote call creates it; later calls on the same instance reuse
        /// that one controller.
        /// </summary>
        public UnifiedFootnotesController FootnotesController { get; private set; }

        /// <summary>
        /// None of the Execute overrides here repeats these kind checks, so Validate is what
        /// decides which subclass applies to a pair of elements.
        /// </summary>
        public abstract bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml);

        public abstract XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml,
            IZipxFileController sourceDocument, IZipxFileController amendmentDocument,
            AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null);

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Each relation is found by matching the element's id attribute against relation Ids in
        /// its own configuration. Id, Number and FullNumber come from the source relation, while
        /// RelationType comes from the amendment relation, so the replacement keeps the source's
        /// numbering but takes the amendment's kind.
        /// </summary>
        protected ReplaceAttachmentInfo GetNewAttachmentFullName(XElement sourceDocumentAttachmentXml,
            XElement amendmentDocumentAttachmentXml, IZipxConfiguration unifiedZipxConf, IZipxConfiguration amendmentZipxConf)
        {
            var sourceRelations = unifiedZipxConf.InternalRelations;
            var sourceRelation = sourceRelations
                .Where(x => x.Id == sourceDocumentAttachmentXml.Attribute("id")?.Value).FirstOrDefault();

            var amendmentRelations = amendmentZipxConf.InternalRelations;
            var amendmentRelation = amendmentRelations
                .Where(x => x.Id == amendmentDocumentAttachmentXml.Attribute("id")?.Value).FirstOrDefault();

            var result = new ReplaceAttachmentInfo()
            {
                Id = sourceRelation.Id,
                Number = sourceRelation.Number,
                FullNumber = sourceRelation.GetFullNumber(sourceRelations),
                RelationType = amendmentRelation.RelationType,
                SourceRelations = sourceRelations,
                SourceRelation = sourceRelation,
                AmendmentRelation = amendmentRelation,
            };

            // FileName is filled from the format pattern of the amendment relation type.
            // Attachment and AttachmentBinary supply only FullNumber, AttachmentDescriptive also
            // supplies the amendment file's extension, and any other type leaves FileName null.
            switch (amendmentRelation.RelationType)
            {
                case InternalRelationType.Attachment:
                case InternalRelationType.AttachmentBinary:
                    result.FileName = amendmentRelation.RelationType.GetElementName().FormatString(
                        result.FullNumber);
                    break;

                case InternalRelationType.AttachmentDescriptive:
                    result.FileName = amendmentRelation.RelationType.GetElementName().FormatString(
                        result.FullNumber, amendmentRelation.FileName.FileGetExt(true));
                    break;
            }

            return result;
        }

        /// <summary>
        /// The footnote is anchored on the tytul child when there is one, passing false to the
        /// footnotes controller. Otherwise it goes on the do-aktu child, passing true; if that
        /// child is missing, one is built from the act metadata and inserted as the first child.
        /// </summary>
        protected void AddFootnote(XElement sourceDocumentAttachmentXml, IZipxConfiguration amendmentZipxConf,
            AmendmentUnitText amendmentUnit, IZipxConfiguration unifiedZipxConf)
        {
            if (FootnotesController.IsNull())
            {
                FootnotesController = new UnifiedFootnotesController();
            }

            XElement annotationElement = sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();
            XElement titleElement = sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();

            if (titleElement.IsNotNull())
            {
                FootnotesController.AddFootnote(amendmentZipxConf, titleElement, sourceDocumentAttachmentXml, amendmentUnit,
                    AmendmentsItemType.Change, false);
            }
            else
            {
                if (annotationElement.IsNull())
                {
                    sourceDocumentAttachmentXml.AddFirst(
                        annotationElement = GetAttachmentNameElement(sourceDocumentAttachmentXml, unifiedZipxConf));
                }

                FootnotesController.AddFootnote(amendmentZipxConf, annotationElement, sourceDocumentAttachmentXml, amendmentUnit, 
                    AmendmentsItemType.Change, true);
            }
        }

        /// <summary>
        /// Builds a do-aktu element in the attachment's namespace with a generated id. The first
        /// text is "Załącznik", then " Nr " and the nr attribute if that is non-empty. With a
        /// configuration it adds " do " and the act type's genitive name, then " Nr " and the
        /// default number if there is one. For nr="3" and a default number of 15 this gives
        /// "Załącznik Nr 3 do &lt;genitive name&gt; Nr 15"; without a configuration it gives
        /// "Załącznik Nr 3".
        /// </summary>
        private XElement GetAttachmentNameElement(XElement sourceDocumentAttachmentXml, IZipxConfiguration unifiedZipxConf)
        {
            var namespaceName = sourceDocumentAttachmentXml.Name.NamespaceName;
            var result = new XElement(XName.Get("do-aktu", namespaceName), new XAttribute("id", string.Empty.GenerateId()));
            var attachmentName = "Załącznik";

            attachmentName = (sourceDocumentAttachmentXml.Attribute("nr")?.Value).IsNotNullOrEmpty()
                ? attachmentName + " Nr " + sourceDocumentAttachmentXml.Attribute("nr")?.Value
                : attachmentName;

            if (unifiedZipxConf.IsNotNull())
            {
                var fullTitle = unifiedZipxConf.Mark.FullTitle;
                attachmentName = attachmentName + " do " + fullTitle.Type.GetAmendmentGenitiveName();
                if (fullTitle.GetDefaultNumber().IsNotNullOrEmpty())
                {
                    attachmentName = attachmentName + " Nr " + fullTitle.GetDefaultNumber();
                }
            }

            result.Add(new XText(attachmentName));

            // The legislative body and the date each follow an nl element. Each is skipped when
            // empty, and both are skipped when there is no configuration.
            if (unifiedZipxConf.IsNotNull())
            {
                var fullTitle = unifiedZipxConf.Mark.FullTitle;
                var legislativeBodyNameGenetive = fullTitle.GetLegislativeBodyNameGenetive();

                if (legislativeBodyNameGenetive.IsNotNullOrEmpty())
                {
                    result.Add(new XElement(XName.Get("nl", namespaceName)));
                    result.Add(new XText(legislativeBodyNameGenetive));
                }

                if (fullTitle.Date.IsNotEmpty())
                {
                    result.Add(new XElement(XName.Get("nl", namespaceName)));
                    result.Add(new XText(fullTitle.Date.GetDateName("z dnia")));
                }
            }

            return result;
        }

        /// <summary>
        /// True only for a zalacznik whose first child other than przypis, do-aktu and tytul is a
        /// wyspa whose typ maps to the given type. The scan stops at the first such child. So
        /// children tytul, wyspa typ=Docx match Docx, but tytul, any other element, wyspa do not. A
        /// missing typ attribute yields null, which never equals type.
        /// </summary>
        protected bool IsIsland(XElement e, IslandTypeValues type)
        {
            if (e.Name.LocalName == "zalacznik")
            {
                foreach (var item in e.Elements())
                {
                    var dest = item.Name.LocalName;

                    if (dest == "przypis" ||
                        dest == "do-aktu" ||
                        dest == "tytul")
                    {
                        continue;
                    }
                    else if (dest == "wyspa")
                    {
                        if (item.Attribute("typ")?.Value.GetEnumByXmlEnum<IslandTypeValues>() == type)
                        {
                            return true;
                        }

                        break;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A zalacznik counts only if it is neither a Docx nor an EXCEL island; a null element
        /// gives false.
        /// </summary>
        protected bool IsAttachment(XElement e)
        {
            return e.IsNotNull() && e.Name.LocalName == "zalacznik" && !IsIsland(e, IslandTypeValues.Docx) 
                && !IsIsland(e, IslandTypeValues.EXCEL);
        }

        protected bool IsBinary(XElement e)
        {
            return e.IsNotNull() && e.Name.LocalName == "zalacznik_bin";
        }
    }

    /// <summary>
    /// Result of GetNewAttachmentFullName; subclasses write its FileName and RelationType back into
    /// SourceRelation after moving the content.
    /// </summary>
    public class ReplaceAttachmentInfo
    {
        public InternalRelations SourceRelations { get; set; }

        public InternalRelation SourceRelation { get; set; }

        public InternalRelation AmendmentRelation { get; set; }

        public string Id { get; set; }

        public string Number { get; set; }

        public string FullNumber { get; set; }

        public string FileName { get; set; }

        public InternalRelationType RelationType { get; set; }
    }
}
