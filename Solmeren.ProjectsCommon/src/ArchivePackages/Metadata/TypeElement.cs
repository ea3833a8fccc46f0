/*
 * Describes the record's type as a category drawn from a fixed enum plus a free-text kind, and
 * also defines two text-only elements, TypeSubElement and ValueElement. TypeElement reads both
 * children by local name and writes the category before the kind. CategoryOfTypeElement converts
 * its text to and from the Categories enum, while KindOfTypeElement keeps whatever text it is
 * given.
 */
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Infrastructure.Xml;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class TypeElement : XmlElementBase
    {
        public static string NAME = "typ";
        public KindOfTypeElement Kind { get; set; }

        public CategoryOfTypeElement Category { get; set; }

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public TypeElement()
        {
        }

        public TypeElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }

        /// <summary>
        /// Category is appended before Kind, whichever order they had in the source XML.
        /// </summary>
        protected override void SetElements()
        {
            Elements.Add(Category);
            Elements.Add(Kind);
        }

        /// <summary>
        /// Both are looked up among this element's own children, so KindOfTypeElement.NAME sharing
        /// the receiver kind's local name causes no clash. The first match of each is used, and an
        /// absent one leaves its property unset.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            var category = xml.Elements().Where(x => x.Name.LocalName == CategoryOfTypeElement.NAME).FirstOrDefault();
            if (category != null)
                Category = new CategoryOfTypeElement(category);
            var kind = xml.Elements().Where(x => x.Name.LocalName == KindOfTypeElement.NAME).FirstOrDefault();
            if (kind != null)
                Kind = new KindOfTypeElement(kind);
        }
    }

    public sealed class KindOfTypeElement : XmlElementBase
    {
        public static string NAME = "rodzaj";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public KindOfTypeElement()
        {
        }

        public KindOfTypeElement(string value)
            : base(value)
        {
        }

        public KindOfTypeElement(XElement xml)
        {
            SetXml(xml);
        }

        /// <summary>
        /// The empty override means any text, including an empty one, is accepted as the kind.
        /// </summary>
        public override void Validate()
        {
        }
    }

    public sealed class CategoryOfTypeElement : XmlElementBase
    {
        public static string NAME = "kategoria";

        public enum Categories
        {
            Collection,
            Dataset,
            Event,
            Image,
            InteractiveResource,
            MovingImage,
            PhysicalObject,
            Service,
            Software,
            Sound,
            StillImage,
            Text
        }

        public Categories? Category { get; set; }

        /// <summary>
        /// Matching uses the enum member's own name from ToString, lowercased on both sides, not a
        /// description attribute. "stillimage" or "STILLIMAGE" sets StillImage, and the getter then
        /// returns "StillImage". "Still Image" matches nothing and leaves Category null, so the
        /// getter returns the empty string. Each miss before a hit resets Category to null, and
        /// value must not be null.
        /// </summary>
        public override string Value
        {
            get
            {
                if (Category != null)
                    return Category.ToString();
                else
                    return string.Empty;
            }
            set
            {
                foreach (Categories categorie in System.Enum.GetValues(typeof(Categories)))
                {
                    if (categorie.ToString().ToLower() == value.ToLower())
                    {
                        Category = categorie;
                        break;
                    }
                    else
                        Category = null;
                }
            }
        }

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public CategoryOfTypeElement()
        {
        }

        public CategoryOfTypeElement(XElement xml)
        {
            SetXml(xml);
        }

        /// <summary>
        /// The empty override means unrecognised category text, which leaves Category null, is not
        /// rejected here.
        /// </summary>
        public override void Validate()
        {
        }
    }

    /// <summary>
    /// This text-only element shares the local name "typ" with TypeElement.NAME, so matching by
    /// local name alone cannot tell the two apart among the same parent's children.
    /// </summary>
    public sealed class TypeSubElement : XmlElementBase
    {
        public const string NAME = "typ";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public TypeSubElement()
        {
        }

        public TypeSubElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }
    }

    public sealed class ValueElement : XmlElementBase
    {
        public const string NAME = "wartosc";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public ValueElement()
        {
        }

        public ValueElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }
    }
}
