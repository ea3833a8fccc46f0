/*
 * Maps attachment elements and numbered legal units of a lapx document onto SET elements.
 * DocumentElement.ExecuteElement creates each class from the source element's local name through
 * Activator.CreateInstance with (element, parent), so every constructor must keep that
 * two-argument signature. Every class except ZalacznikBinarny delegates to the base Execute. The
 * base Execute builds the named SET element, copies 'nr' when asked, converts the child text and
 * elements into it and appends it to Parent. ZalacznikBinarny builds its output by hand so that it
 * can add a link.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Export.XSP.DocumentElements.InlineElements
{
    /// <summary>
    /// Element 'Ząłączniki'.
    /// </summary>
    [ElementName("zalaczniki")]
    public class Zalaczniki : DocumentElement
    {
        /// <summary>
        /// The base constructor may swap element for the node in LapxXml whose oid matches this
        /// element's id or oid.
        /// </summary>
        public Zalaczniki(XElement element, XElement parent)
            : base("zalaczniki", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // No 'nr' is copied, so the SET 'zalaczniki' wrapper carries only its converted
            // children.
            return this.Execute("zalaczniki");
        }
    }

    /// <summary>
    /// Element 'Załącznik'.
    /// </summary>
    [ElementName("zalacznik")]
    public class Zalacznik : DocumentElement
    {
        public Zalacznik(XElement element, XElement parent)
            : base("zalacznik", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // With withNumber true the source must carry 'nr'. A missing one casts to null, the
            // XAttribute constructor throws, and ExecuteElement rethrows with the element name
            // added to the message.
            return this.Execute("zalacznik", true);
        }
    }

    /// <summary>
    /// Element 'Załącznik zewnętrzny'.
    /// </summary>
    [ElementName("zalacznik_bin")]
    public class ZalacznikBinarny : DocumentElement
    {
        public ZalacznikBinarny(XElement element, XElement parent)
            : base("zalacznik_bin", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // The output is a plain SET 'zalacznik', the same target name that Zalacznik uses, so
            // consumers see one element kind for both sources.
            var ztag = this.CreateElement("zalacznik");
            ztag.Add(new XAttribute("nr", (string)this.Element.Attribute("nr")));
            var elementLinkTag = this.CreateElement("link");
            elementLinkTag.Add(new XAttribute("cel", (string)this.Element.Attribute("nazwa")));
            elementLinkTag.Add(new XAttribute("typ", "zalacznik"));
            // The mime type is chosen from the extension of 'nazwa'. For example, 'wzor.pdf'
            // passes '.pdf' to Link.GetContentType.
            elementLinkTag.Add(new XAttribute("mime", VELVENEX.Export.XSP.DocumentElements.ReferenceElements.Link.GetContentType(System.IO.Path.GetExtension((string)this.Element.Attribute("nazwa")))));
            elementLinkTag.Add(new XText((string)this.Element.Attribute("nazwa")));
            // Child nodes are converted into ztag before the link is added, so the link always
            // ends up as the last child of the attachment.
            this.ExecuteNodes(ztag);
            ztag.Add(elementLinkTag);
            this.Parent.Add(ztag);
            return this;
        }
    }

    /// <summary>
    /// Element 'Artykuł'.
    /// </summary>
    [ElementName("artykul")]
    public class Artykul : DocumentElement
    {
        public Artykul(XElement element, XElement parent)
            : base("artykul", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("artykul", true);
        }
    }

    /// <summary>
    /// Element 'Litera'.
    /// </summary>
    [ElementName("litera")]
    public class Litera : DocumentElement
    {
        public Litera(XElement element, XElement parent)
            : base("litera", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("litera", true);
        }
    }

    /// <summary>
    /// Element 'Wielka Litera'.
    /// </summary>
    [ElementName("wielka-litera")]
    public class WielkaLitera : DocumentElement
    {
        public WielkaLitera(XElement element, XElement parent)
            : base("wielka-litera", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // The output is the SET 'litera', but ElementName stays 'wielka-litera', so FindParent
            // lookups from descendants match the source name, not the target one.
            return this.Execute("litera", true);
        }
    }

    /// <summary>
    /// Element 'Paragraf'.
    /// </summary>
    [ElementName("paragraf")]
    public class Paragraf : DocumentElement
    {
        public Paragraf(XElement element, XElement parent)
            : base("paragraf", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("paragraf", true);
        }
    }

    /// <summary>
    /// Element 'Punkt'.
    /// </summary>
    [ElementName("punkt")]
    public class Punkt : DocumentElement
    {
        public Punkt(XElement element, XElement parent)
            : base("punkt", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("punkt", true);
        }
    }

    /// <summary>
    /// Element 'Cyfra Rzymska'.
    /// </summary>
    [ElementName("cyfra-rzymska")]
    public class CyfraRzymska : DocumentElement
    {
        public CyfraRzymska(XElement element, XElement parent)
            : base("cyfra-rzymska", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // The output is the SET 'punkt', while ElementName keeps 'cyfra-rzymska' for
            // FindParent comparisons.
            return this.Execute("punkt", true);
        }
    }

    /// <summary>
    /// Element 'Tiret'.
    /// </summary>
    [ElementName("tiret")]
    [ElementName("pauza")]
    public class Tiret : DocumentElement
    {
        /// <summary>
        /// Source elements named 'tiret' and 'pauza' both map to this class, and ElementName is
        /// 'tiret' for either.
        /// </summary>
        public Tiret(XElement element, XElement parent)
            : base("tiret", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // No 'nr' is copied, so source tirets need not carry one.
            return this.Execute("tiret");
        }
    }

    /// <summary>
    /// Element 'Ustęp'.
    /// </summary>
    [ElementName("ustep")]
    public class Ustep : DocumentElement
    {
        public Ustep(XElement element, XElement parent)
            : base("ustep", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("ustep", true);
        }
    }
}
