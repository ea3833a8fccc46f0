/*
 * Converts structural division elements and inline formatting elements of a lapx document into
 * their SET counterparts. Division classes copy 'nr' and nest their converted content. Formatting
 * classes rename the wrapper to a short tag (sub, sup, i, u, b) and keep text and nested elements
 * inside it. NowaLinia and PodzialStrony emit an empty element and convert none of the source
 * content. ExecuteElement creates these classes through Activator with (element, parent), so the
 * two-argument constructors must stay.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Export.XSP.DocumentElements.InlineElements
{
    /// <summary>
    /// Element 'Część'.
    /// </summary>
    [ElementName("czesc")]
    public class Czesc : DocumentElement
    {
        public Czesc(XElement element, XElement parent)
            : base("czesc", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // A division without 'nr' makes the XAttribute constructor throw. The error surfaces
            // from ExecuteElement, naming the element.
            return this.Execute("czesc", true);
        }
    }

    /// <summary>
    /// Element 'Dział'.
    /// </summary>
    [ElementName("dzial")]
    public class Dzial : DocumentElement
    {
        public Dzial(XElement element, XElement parent)
            : base("dzial", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("dzial", true);
        }
    }

    /// <summary>
    /// Element 'Księga'.
    /// </summary>
    [ElementName("ksiega")]
    public class Ksiega : DocumentElement
    {
        public Ksiega(XElement element, XElement parent)
            : base("ksiega", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("ksiega", true);
        }
    }

    /// <summary>
    /// Element 'Rozdział'.
    /// </summary>
    [ElementName("rozdzial")]
    public class Rozdzial : DocumentElement
    {
        public Rozdzial(XElement element, XElement parent)
            : base("rozdzial", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("rozdzial", true);
        }
    }

    /// <summary>
    /// Element 'Tytuł'.
    /// </summary>
    [ElementName("tyt")]
    public class Tyt : DocumentElement
    {
        public Tyt(XElement element, XElement parent)
            : base("tyt", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // The source and target names are both 'tyt', and 'nr' is required as for the other
            // divisions.
            return this.Execute("tyt", true);
        }
    }

    /// <summary>
    /// Element 'Indeks dolny'.
    /// </summary>
    [ElementName("indeks-dolny")]
    public class IndeksDolny : DocumentElement
    {
        public IndeksDolny(XElement element, XElement parent)
            : base("indeks-dolny", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // ExecuteNodes keeps text and nested elements in order. For example, 'x' followed by
            // indeks-dolny holding '2' becomes the text x followed by a sub element containing 2.
            return this.Execute("sub");
        }
    }

    /// <summary>
    /// Element 'Indeks górny'.
    /// </summary>
    [ElementName("indeks-gorny")]
    public class IndeksGorny : DocumentElement
    {
        public IndeksGorny(XElement element, XElement parent)
            : base("indeks-gorny", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("sup");
        }
    }

    /// <summary>
    /// Element 'Kursywa'.
    /// </summary>
    [ElementName("kursywa")]
    public class Kursywa : DocumentElement
    {
        public Kursywa(XElement element, XElement parent)
            : base("kursywa", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // Nested formatting stays nested: kursywa inside wytluszczenie yields an i element
            // inside a b element, because the inner call receives the b element as its parent.
            return this.Execute("i");
        }
    }

    /// <summary>
    /// Element 'Nowa linia'.
    /// </summary>
    [ElementName("nl")]
    public class NowaLinia : DocumentElement
    {
        public NowaLinia(XElement element, XElement parent)
            : base("nl", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // ElementName is 'nl', so an empty SET 'nl' is emitted. Any content of the source
            // element is dropped because no nodes are executed.
            this.Parent.Add(this.CreateElement(this.ElementName));
            return this;
        }
    }

    /// <summary>
    /// Element 'Podkreślenie'.
    /// </summary>
    [ElementName("podkreslenie")]
    public class Podkreslenie : DocumentElement
    {
        public Podkreslenie(XElement element, XElement parent)
            : base("podkreslenie", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // Maps to 'u' and handles content the same way as the other formatting classes.
            return this.Execute("u");
        }
    }

    /// <summary>
    /// Element 'Podział strony'.
    /// </summary>
    [ElementName("podzial-strony")]
    public class PodzialStrony : DocumentElement
    {
        public PodzialStrony(XElement element, XElement parent)
            : base("podzial-strony", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            // A page break becomes an empty SET 'ns'. Unlike in NowaLinia, the target name here
            // differs from the source name.
            this.Parent.Add(this.CreateElement("ns"));
            return this;
        }
    }

    /// <summary>
    /// Element 'Wytłuszczenie'.
    /// </summary>
    [ElementName("wytluszczenie")]
    public class Wytluszczenie : DocumentElement
    {
        public Wytluszczenie(XElement element, XElement parent)
            : base("wytluszczenie", element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            return this.Execute("b");
        }
    }
}
