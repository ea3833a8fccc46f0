/*
 * Converts one request attachment to and from an XML element. GetXml writes each enum by its
 * member name and SetXml parses names back with Enum.TryParse, so renaming a member changes the
 * written attribute and stops older files from parsing.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.Common.Enumerations.LegalAct;
    using Solmeren.OfficeMailbox.Request.Meta;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// One attachment of the request, written as Zalacznik: format, encoding, file name and act kind
    /// as attributes, then its description and its data (the file path for URI, the file content
    /// for base64).
    /// </summary>
    public sealed class XAttachment : BaseElement, IRequestElement
    {
        public LegalActType Kind { get; set; }

        public XAttachmentFormat Format { get; set; }

        public XAttachmentEncoding Encoding { get; set; }

        public string FileName { get; set; }

        public string FileData { get; set; }

        public XAttachmentDesctiption Description { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            XElement item = new XElement(S("Zalacznik"),
                new XAttribute("format", this.Format.ToString()),
                new XAttribute("kodowanie", this.Encoding.ToString()),
                new XAttribute("nazwaPliku", this.FileName ?? string.Empty),
                new XAttribute("rodzaj", this.Kind.ToString()));
            if (this.Description != null)
            {
                item.Add(this.Description.GetXml());
            }
            // DaneZalacznika is always written, as empty text when FileData is null, just as a
            // null FileName gives an empty nazwaPliku attribute.
            item.Add(new XElement(S("DaneZalacznika"), new XText(this.FileData ?? string.Empty)));
            base.L.Add(item);
            return base.L;
        }

        /// <summary>
        /// Unknown format, encoding or kind names keep the defaults.
        /// </summary>
        public BaseElement SetXml(XElement e)
        {
            XAttachmentFormat format;
            // This TryParse overload is case-sensitive and also accepts numbers: format="zip"
            // leaves Format unchanged, while format="1" sets ZIP.
            if (HasAttribute(e, "format") && Enum.TryParse(GetAttribute(e, "format").Value(), out format))
            {
                this.Format = format;
            }
            XAttachmentEncoding encoding;
            if (HasAttribute(e, "kodowanie") && Enum.TryParse(GetAttribute(e, "kodowanie").Value(), out encoding))
            {
                this.Encoding = encoding;
            }
            LegalActType kind;
            if (HasAttribute(e, "rodzaj") && Enum.TryParse(GetAttribute(e, "rodzaj").Value(), out kind))
            {
                this.Kind = kind;
            }
            // Unlike the three enum attributes, nazwaPliku and the DaneZalacznika element below
            // are read with no presence check.
            this.FileName = GetAttribute(e, "nazwaPliku").Value();
            if (HasElement(e, S("OpisZalacznika")))
            {
                // The as-cast gives null if the nested SetXml returns any other BaseElement type.
                this.Description = new XAttachmentDesctiption().SetXml(GetElement(e, S("OpisZalacznika"))) as XAttachmentDesctiption;
            }
            this.FileData = GetElement(e, S("DaneZalacznika")).Value();
            return this;
        }
    }

    /// <summary>
    /// XmlRequest sets ZIPX or ZIP and WithdrawalRequest uses Other; ZIPX, being 0, is a new
    /// XAttachment's Format until one is set or parsed.
    /// </summary>
    public enum XAttachmentFormat
    {
        ZIPX,
        ZIP,
        NonXmlMain,
        NonXmlAttachment,
        Other,
    }

    /// <summary>
    /// The lowercase base64 is written exactly as named; XmlRequest's ZIP attachments use URI and
    /// store the zip's path as data.
    /// </summary>
    public enum XAttachmentEncoding
    {
        URI,
        base64,
    }
}
