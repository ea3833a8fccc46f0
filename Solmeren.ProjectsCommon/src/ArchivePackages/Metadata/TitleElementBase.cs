/*
 * Gives the original and alternative title elements a shared optional language attribute. The two
 * subclasses differ only in element name and otherwise pass their text or XML to the base
 * constructors.
 */
using System.Linq;
using System.Xml.Linq;
using Solmeren.Infrastructure.Xml;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public abstract class TitleElementBase : XmlElementBase
    {
        public LanguageAttribute Language { get; set; }

        public TitleElementBase()
        { }

        public TitleElementBase(string value)
            : base(value)
        { }

        /// <summary>
        /// The language is the only attribute these title elements contribute.
        /// </summary>
        protected override void SetAttributes()
        {
            Attributes.Add(Language);
        }

        /// <summary>
        /// The attribute is looked up by the exact XName "jezyk" with no namespace, so an attribute
        /// with that local name in some namespace is not picked up. When none is found, Language
        /// keeps whatever value it already had.
        /// </summary>
        protected override void SetAttributes(XElement xml)
        {
            var language = xml.Attributes("jezyk").Select(x => x).FirstOrDefault();
            if (language != null)
                Language = new LanguageAttribute(language); 
        }
    }

    public class OrginalTitleElement : TitleElementBase
    {
        public static string NAME = "oryginalny";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public OrginalTitleElement()
        { }

        public OrginalTitleElement(string value)
            : base(value)
        { }

        public OrginalTitleElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }
    }
    public class AlternativeTitleElement : TitleElementBase
    {
        public static string NAME = "alternatywny";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public AlternativeTitleElement()
        { }

        public AlternativeTitleElement(string value)
            : base(value)
        { }

        public AlternativeTitleElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }
    }
}
