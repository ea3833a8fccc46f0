/*
 * Models the osoba party: the inherited id and kontakt lists plus the imie and nazwisko children.
 * Both SetElements overrides call the base version first, so ids and contacts come before the
 * names in Elements. Validate requires only the last name.
 */
using System;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;
using System.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class PersonElement : EntityElementBase
    {
        public const string NAME = "osoba";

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

        public FirstNameElement FirstName { get; set; }

        public LastNameElement LastName { get; set; }

        public PersonElement() { }

        public PersonElement(XElement xml) : this()
        {
            SetXml(xml);
        }

        protected override void SetElements()
        {
            base.SetElements();

            // Nazwisko is added before imie, the reverse of the property order. FirstName is added
            // even when null, because only LastName is required.
            Elements.Add(LastName);
            Elements.Add(FirstName);
        }

        protected override void SetElements(XElement xml)
        {
            base.SetElements(xml);

            // Each name is taken from the first child with that local name. A missing child leaves
            // the property unchanged.
            var firstName = xml.Elements().Where(x => x.Name.LocalName == "imie").FirstOrDefault();
            if (firstName != null)
                FirstName = new FirstNameElement(firstName);

            var lastName = xml.Elements().Where(x => x.Name.LocalName == "nazwisko").FirstOrDefault();
            if (lastName != null)
                LastName = new LastNameElement(lastName);
        }

        public override void Validate()
        {
            if (LastName == null)
                throw new Exception("Wartość nazwisko nie może być pusta!");
        }
    }
}
