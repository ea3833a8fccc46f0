/*
 * Models the root document record of an archive package's metadata as an XML element tree, and
 * adds three small text-only name elements. Metadata keeps repeated children (receivers, dates,
 * groupings, identities, relationships, creators) in private lists and single children in
 * properties. SetElements(XElement) fills them from parsed XML by local name, and SetElements()
 * appends them to the inherited Elements collection in one fixed order. Validate enforces which
 * children must be present, and ToXml adds prefix declarations to the element the base class
 * produces. NameElement, FirstNameElement and LastNameElement carry only a name, a namespace and
 * their constructors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Infrastructure.Xml;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class Metadata : XmlElementBase
    {
        public const string NAME = "dokument";
        public const string NAMESPACE = "http://www.mswia.gov.pl/standardy/ndap";
        /// <summary>
        /// Repeated child elements are held in these lists, which are created once in the
        /// parameterless constructor and never replaced. Single children live in the properties
        /// below and stay null until they are set or parsed.
        /// </summary>
        private List<ReceiverElement> recivers;
        private List<IdentityElement> identities;
        private List<CreatorElement> creators;
        private List<DateElement> dates;
        private List<RelationshipElement> relationships;
        private List<GroupingElement> groupings;
        public FormatElement Format { get; set; }
        public AccessElement Access { get; set; }
        public TitleElement Title { get; set; }
        public TypeElement Type { get; set; }
        public DescriptionElement Description { get; set; }
        public override string Name { get { return NAME; } }

        public override string Namespace { get { return NAMESPACE; } }

        public Metadata()
        {
            recivers = new List<ReceiverElement>();
            identities = new List<IdentityElement>();
            creators = new List<CreatorElement>();
            dates = new List<DateElement>();
            relationships = new List<RelationshipElement>();
            groupings = new List<GroupingElement>();
        }

        /// <summary>
        /// Chaining to this() creates the lists before SetXml runs, because SetElements(XElement)
        /// adds parsed children straight into them.
        /// </summary>
        public Metadata(XElement xml)
            : this()
        {
            SetXml(xml);
        }

        /// <summary>
        /// The checks run in this order and the first gap throws, so each call reports only one
        /// problem. For example, a record with a title but no type and no creators fails on the
        /// type alone. Receivers, groupings, relationships and the description are optional.
        /// </summary>
        public override void Validate()
        {
            if (Title == null) throw new Exception("Wymagane jest podnie tytułu!");
            if (Type == null) throw new Exception("Wymagane jest podnie typu!");
            if (Access == null) throw new Exception("Wymagane jest podnie dostępu!");
            if (Format == null) throw new Exception("Wymagane jest podnie formatu!");
            if (identities.Count == 0) throw new Exception("Wymagane jest podnie identyfikatora!");
            if (creators.Count == 0) throw new Exception("Wymagane jest podnie twórcy!");
            if (dates.Count == 0) throw new Exception("Wymagane jest podnie daty!");
        }

        /// <summary>
        /// The order of these appends fixes the order of children in Elements, whatever order items
        /// were added or parsed in: receivers, dates, access, format, groupings, identities,
        /// description, relationships, creators, type, title. Within each list, insertion order is
        /// kept.
        /// </summary>
        protected override void SetElements()
        {
            foreach (var recive in recivers)
            {
                Elements.Add(recive);
            }

            foreach (var date in dates)
            {
                Elements.Add(date);
            }
            Elements.Add(Access);
            Elements.Add(Format);
            foreach (var grouping in groupings)
            {
                Elements.Add(grouping);
            }

            foreach (var identity in identities)
            {
                Elements.Add(identity);
            }
            Elements.Add(Description);
            foreach (var relationship in relationships)
            {
                Elements.Add(relationship);
            }

            foreach (var creator in creators)
            {
                Elements.Add(creator);
            }
            Elements.Add(Type);
            Elements.Add(Title);
        }

        /// <summary>
        /// Children are matched on local name alone, so their namespace is not checked. The lists
        /// are not cleared first, so a second call appends the same children again. For single
        /// children the first match wins and later ones with the same name are ignored; an absent
        /// child leaves its property as it was.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            foreach (var receiver in xml.Elements().Where(x => x.Name.LocalName == ReceiverElement.NAME))
            {
                AddReceiver(new ReceiverElement(receiver));
            }

            foreach (var date in xml.Elements().Where(x => x.Name.LocalName == "data"))
            {
                AddDate(new DateElement(date));
            }

            foreach (var identity in xml.Elements().Where(x => x.Name.LocalName == "identyfikator"))
            {
                AddIdentity(new IdentityElement(identity));
            }

            foreach (var relationship in xml.Elements().Where(x => x.Name.LocalName == RelationshipElement.NAME))
            {
                AddRelationship(new RelationshipElement(relationship));
            }

            foreach (var grouping in xml.Elements().Where(x => x.Name.LocalName == "grupowanie"))
            {
                AddGrouping(new GroupingElement(grouping));
            }

            foreach (var creator in xml.Elements().Where(x => x.Name.LocalName == "tworca"))
            {
                AddCreator(new CreatorElement(creator));
            }
            var access = xml.Elements().Where(x => x.Name.LocalName == "dostep").FirstOrDefault();
            if (access != null)
                Access = new AccessElement(access);
            var format = xml.Elements().Where(x => x.Name.LocalName == "format").FirstOrDefault();
            if (format != null)
                Format = new FormatElement(format);
            var title = xml.Elements().Where(x => x.Name.LocalName == TitleElement.NAME).FirstOrDefault();
            if (title != null)
                Title = new TitleElement(title);
            var type = xml.Elements().Where(x => x.Name.LocalName == TypeElement.NAME).FirstOrDefault();
            if (type != null)
                Type = new TypeElement(type);
            var description = xml.Elements().Where(x => x.Name.LocalName == "opis").FirstOrDefault();
            if (description != null)
                Description = new DescriptionElement(description);
        }

        /// <summary>
        /// The Add methods append without a null or duplicate check, so the same element added
        /// twice is emitted twice by SetElements().
        /// </summary>
        public void AddReceiver(ReceiverElement reciver)
        {
            recivers.Add(reciver);
        }

        /// <summary>
        /// Returns the internal list itself rather than a copy. Items added later show up in an
        /// enumeration the caller still holds, and adding while that enumeration is running makes
        /// List throw InvalidOperationException.
        /// </summary>
        public IEnumerable<ReceiverElement> GetReceivers()
        {
            return recivers;
        }

        public void AddIdentity(IdentityElement identity)
        {
            identities.Add(identity);
        }

        public IEnumerable<IdentityElement> GetIdentities()
        {
            return identities;
        }

        public void AddCreator(CreatorElement creator)
        {
            creators.Add(creator);
        }

        public void AddGrouping(GroupingElement grouping)
        {
            groupings.Add(grouping);
        }

        public IEnumerable<CreatorElement> GetCreators()
        {
            return creators;
        }

        public void AddDate(DateElement date)
        {
            dates.Add(date);
        }

        public IEnumerable<DateElement> GetDates()
        {
            return dates;
        }

        public void AddRelationship(RelationshipElement relationship)
        {
            relationships.Add(relationship);
        }

        public IEnumerable<RelationshipElement> GetRelationships()
        {
            return relationships;
        }

        /// <summary>
        /// The three xmlns attributes bind prefixes on the element returned by the base, the first
        /// one "ndap" to NAMESPACE. LINQ to XML then writes names in those namespaces with these
        /// prefixes when the tree is saved.
        /// </summary>
        public override XElement ToXml()
        {
            var result = base.ToXml();
            result.Add(new XAttribute(XNamespace.Xmlns + "ndap", NAMESPACE), new XAttribute(XNamespace.Xmlns + "un.ece.unedocs.cl.iso3166", "http://www.unece.org/etrades/unedocs/repository/codelists/xml/CountryCode.xsd"), new XAttribute(XNamespace.Xmlns + "iso639-2", "http://lcweb.loc.gov/standards/iso639-2/"));
            return result;
        }
    }

    /// <summary>
    /// One of three text-only elements here with no children of their own. The string constructor
    /// passes its value to the base, and the XElement constructor parses through SetXml.
    /// </summary>
    public sealed class NameElement : XmlElementBase
    {
        public const string NAME = "nazwa";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public NameElement()
        {
        }

        public NameElement(string value)
            : base(value)
        {
        }

        public NameElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }
    }

    public sealed class FirstNameElement : XmlElementBase
    {
        public const string NAME = "imie";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public FirstNameElement()
        {
        }

        public FirstNameElement(string value)
            : base(value)
        {
        }

        public FirstNameElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }
    }

    public sealed class LastNameElement : XmlElementBase
    {
        public const string NAME = "nazwisko";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public LastNameElement()
        {
        }

        public LastNameElement(string value)
            : base(value)
        {
        }

        public LastNameElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }
    }
}
