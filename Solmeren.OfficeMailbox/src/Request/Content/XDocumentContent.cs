/*
 * Builds and parses the TrescDokumentu element, which holds the document body. GetXml writes the
 * kind, format and encoding attributes, then an optional city, then each section that is not null.
 * The sections come in a fixed order: information, statements, additional information, signature,
 * recipients-for-information, and attachments. Each section writes its own XML. SetXml mirrors
 * this by creating a fresh section object for every child element it finds and letting that object
 * parse itself. Attachments use the S-qualified name Zalaczniki, while the other children use
 * W-qualified names, and both directions keep that split.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.OfficeMailbox.Request;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public sealed class XDocumentContent : BaseElement, IRequestElement
    {
        #region XDocumentBasicProperties

        public XDocumentContentKind Kind { get; set; }

        public string Format { get; set; }

        public XDocumentContentEncoding Encoding { get; set; }

        public string City { get; set; }

        #endregion

        #region XDocumentContentProperties

        public XInformation Information { get; set; }

        public XStatements Statement { get; set; }

        public XAdditionalInformation AdditionalInformation { get; set; }

        public XContentSignature Signature { get; set; }

        public XToReceiveMessages ToReceiveMessages { get; set; }

        public XAttachments Attachments { get; set; }
        #endregion

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            XElement item = new XElement(W("TrescDokumentu"));
            // wniosek is the implied kind, so the attribute is only written for other kinds.
            // Reading a missing rodzaj sets Kind to wniosek.
            if (this.Kind != XDocumentContentKind.wniosek)
            {
                item.Add(new XAttribute("rodzaj", this.Kind.ToString()));
            }
            // Format is always written, and XAttribute does not accept a null value, so Format
            // must be set before GetXml.
            item.Add(new XAttribute("format", this.Format));
            // The enum member name is written as it stands, for example XML.
            item.Add(new XAttribute("kodowanie", this.Encoding.ToString()));
            // A null or empty City writes no MiejscowoscDokumentu element.
            if (!string.IsNullOrEmpty(this.City))
            {
                item.Add(new XElement(W("MiejscowoscDokumentu"), new XText(this.City)));
            }
            if (this.Information != null)
            {
                item.Add(this.Information.GetXml());
            }
            if (this.Statement != null)
            {
                item.Add(this.Statement.GetXml());
            }
            if (this.AdditionalInformation != null)
            {
                item.Add(this.AdditionalInformation.GetXml());
            }
            if (this.Signature != null)
            {
                item.Add(this.Signature.GetXml());
            }
            if (this.ToReceiveMessages != null)
            {
                item.Add(this.ToReceiveMessages.GetXml());
            }
            if (this.Attachments != null)
            {
                item.Add(this.Attachments.GetXml());
            }
            base.L.Add(item);
            return base.L;
        }

        /// <summary>
        /// Fills this instance from a TrescDokumentu element and returns it. Sections whose
        /// elements are absent keep their current values.
        /// </summary>
        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e, "rodzaj"))
            {
                try
                {
                    // An unparseable rodzaj value falls back to wniosek, the same kind that an
                    // absent attribute implies.
                    this.Kind = (XDocumentContentKind) typeof(XDocumentContentKind).GetEnumByName(GetAttribute(e, "rodzaj").Value("wniosek"));
                }
                catch
                {
                    this.Kind = XDocumentContentKind.wniosek;
                }
            }
            else
            {
                this.Kind = XDocumentContentKind.wniosek;
            }
            if (HasAttribute(e, "format"))
            {
                this.Format = GetAttribute(e, "format").Value();
            }
            // Unlike Kind, Encoding is left unchanged when kodowanie is absent. It only falls back
            // to XML when the value cannot be parsed.
            if (HasAttribute(e, "kodowanie"))
            {
                try
                {
                    this.Encoding = (XDocumentContentEncoding) typeof(XDocumentContentEncoding).GetEnumByName(GetAttribute(e, "kodowanie").Value("XML"));
                }
                catch
                {
                    this.Encoding = XDocumentContentEncoding.XML;
                }
            }
            if (HasElement(e, W("MiejscowoscDokumentu")))
            {
                this.City = GetElement(e, W("MiejscowoscDokumentu")).Value();
            }
            if (HasElement(e, W("Informacje")))
            {
                this.Information = new XInformation().SetXml(GetElement(e, W("Informacje"))) as XInformation;
            }
            if (HasElement(e, W("Oswiadczenia")))
            {
                this.Statement = new XStatements().SetXml(GetElement(e, W("Oswiadczenia"))) as XStatements;
            }
            if (HasElement(e, W("InformacjeDodatkowe")))
            {
                this.AdditionalInformation = new XAdditionalInformation().SetXml(GetElement(e, W("InformacjeDodatkowe"))) as XAdditionalInformation;
            }
            if (HasElement(e, W("Podpis")))
            {
                this.Signature = new XContentSignature().SetXml(GetElement(e, W("Podpis"))) as XContentSignature;
            }
            if (HasElement(e, W("DoWiadomosci")))
            {
                this.ToReceiveMessages = new XToReceiveMessages().SetXml(GetElement(e, W("DoWiadomosci"))) as XToReceiveMessages;
            }
            // Read with S, matching the name XAttachments writes.
            if (HasElement(e, S("Zalaczniki")))
            {
                this.Attachments = new XAttachments().SetXml(GetElement(e, S("Zalaczniki"))) as XAttachments;
            }
            return this;
        }
    }
}
