/*
 * Models the podmiot element, which wraps exactly one party: either an osoba (PersonElement) or an
 * instytucja (InstitutionElement). Reading from XML fills whichever of the two children is
 * present. Writing adds the single chosen child to Elements, and Validate requires that exactly
 * one of the two was set.
 */
using System;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;
using System.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class EntityElement : XmlElementBase
    {
        public const string NAME = "podmiot";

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

        public PersonElement Person { get; set; }

        public InstitutionElement Institution { get; set; }

        public EntityElement() { }

        public EntityElement(XElement xml) : this()
        {
            SetXml(xml);
        }

        public override void Validate()
        {
            // The two checks together make the properties mutually exclusive: one set and one null
            // passes, while both null or both set throws.
            if (Person == null && Institution == null)
                throw new Exception("Podmiot musi posiadać element osoba albo instytucja!");
            if (Person != null && Institution != null)
                throw new Exception("Podmiot nie może posiadać zarówno elementu osoba jak i instytucja!");
        }

        protected override void SetElements()
        {
            // Person takes precedence, and Institution is added only when Person is null; Validate
            // is what rules out the case where both are set.
            if (Person != null)
                Elements.Add(Person);
            else
                Elements.Add(Institution);
        }

        protected override void SetElements(XElement xml)
        {
            // Children are matched by local name only, so any namespace is accepted. If several
            // osoba children exist, only the first is used, and a missing child leaves the
            // property unchanged.
            var person = xml.Elements().Where(x => x.Name.LocalName == PersonElement.NAME).FirstOrDefault();
            if (person != null)
                Person = new PersonElement(person);

            var institution = xml.Elements().Where(x => x.Name.LocalName == InstitutionElement.NAME).FirstOrDefault();
            if (institution != null)
                Institution = new InstitutionElement(institution);
        }
    }
}
