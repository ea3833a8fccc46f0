/*
 * Models the grupowanie element, which has three required children: typ, kod and opis. Reading
 * from XML takes the first child of each local name into Type, Code and Description. Writing adds
 * them to Elements in that fixed order, and Validate throws on the first missing one, checking in
 * the same order.
 */
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;
using System;
using System.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class GroupingElement : XmlElementBase
    {
        public const string NAME = "grupowanie";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.mswia.gov.pl/standardy/ndap";
            }
        }
                
        public TypeSubElement Type { get; set; }

        public CodeElement Code { get; set; }

        public DescriptionElement Description { get; set; }
                
        public GroupingElement() { }

        public GroupingElement(XElement xml) : this()
        {
            SetXml(xml);
        }

        protected override void SetElements()
        {
            // The order of these adds sets the order of the Elements list (typ, kod, opis). Null
            // children are added as is, because only Validate checks for them.
            Elements.Add(Type);
            Elements.Add(Code);
            Elements.Add(Description);
        }

        protected override void SetElements(XElement xml)
        {
            // An absent child leaves the matching property untouched rather than resetting it to
            // null. For example, XML without opis keeps whatever Description was set before.
            var type = xml.Elements().Where(x => x.Name.LocalName == "typ").FirstOrDefault();
            if (type != null)
                Type = new TypeSubElement(type);

            var code = xml.Elements().Where(x => x.Name.LocalName == CodeElement.NAME).FirstOrDefault();
            if (code != null)
                Code = new CodeElement(code);
            
            var description = xml.Elements().Where(x => x.Name.LocalName == DescriptionElement.NAME).FirstOrDefault();
            if (description != null)
                Description = new DescriptionElement(description);
        }

        public override void Validate()
        {
            // If both Type and Code are missing, only the typ message is thrown, because the
            // checks stop at the first failure.
            if(Type == null)
                throw new Exception("Wartość elementu typ w elemencie grupowanie nie może być pusta!");
            if(Code == null)
                throw new Exception("Wartość elementu kod w elemencie grupowanie nie może być pusta!");
            if(Description == null)
                throw new Exception("Wartość elementu opis w elemencie grupowanie nie może być pusta!");
        }
    }
}
