using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Enumerations.LegalAct;
using System;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// Klasa opisu powiązania do danej jednostki dokumentu funkcjonalnego
    /// w innym dziele prawnym.
    /// </summary>
    [IdPropertyVisibility(true)]
    public class ExternalLink : ZipxXmlBase
    {
        /// <summary>
        /// Pobiera lub ustawia podmiot zmiany (zmieniający i zmieniany), główny czy podległy
        /// </summary>
        public SuperiorityType Type { get; set; }

        /// <summary>
        /// Pobiera nazwę powiązania
        /// </summary>
        public LegalActRelationType Name { get; set; }

        /// <summary>
        /// Pobiera lub ustawia opis powiązania
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Zwraca pełną nazwę powiązania: w zależności od realcji, nazwę zewnętrzną lub wewnętrzną
        /// </summary>
        [PropertyVisibility(false)]
        public String FullName
        {
            get
            {
                // The same relation is shown under its master-side or slave-side name depending on
                // which end this act is. Any other superiority value gives an empty string.
                switch (Type)
                {
                    case SuperiorityType.Master:
                        return Name.GetMasterName();

                    case SuperiorityType.Slave:
                        return Name.GetSlaveName();

                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            // Names are resolved under "external", matching the owning collection.
            return Get(localName, "external");
        }
    }

    /// <summary>
    /// Klasa kolekcji do zarządzania powiązaniami
    /// </summary>
    public class ExternalLinks : ZipxXmlBaseCollection<ExternalLink>
    {
        /// <summary>
        /// Określa czy ujednolicenie jest konsolidowane
        /// </summary>
        public Boolean IsConsolidation
        {
            get
            {
                // True when at least one link is an IsConsolidated relation on the master side.
                // Links on the slave side do not count.
                return this.Where(x => x.Name == LegalActRelationType.Unified
                                    && x.Type == SuperiorityType.Master).Count() > 0;
            }
        }

        /// <summary>
        /// Określa czy ujednolicenie jest nowelizowane
        /// </summary>
        public Boolean IsAmendment
        {
            get
            {
                // True when at least one HaveChangesIn relation exists on the master side.
                return this.Where(x => x.Name == LegalActRelationType.Change
                                    && x.Type == SuperiorityType.Master).Count() > 0;
            }
        }

        /// <summary>
        /// The package this one is an attachment of (a nested .zipx opened from its parent's tab).
        /// </summary>
        public String ParentZipxFileName { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ExternalLinks()
        { }

        /// <summary>
        /// Dodaje powiązanie
        /// </summary>
        /// <param name="type">Typ powiązania</param>
        /// <param name="name">Nazwa powiązania</param>
        /// <param name="id">Identyfikator</param>
        /// <param name="description">Opis powiązania</param>
        public ExternalLinks Add(SuperiorityType type, LegalActRelationType name, String id, String description)
        {
            // Links are not checked for duplicates; the same id may be added more than once, and
            // the collection is returned for chaining.
            list.Add(new ExternalLink { Id = id, Name = name, Description = description, Type = type });
            return this;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Each old-format child element becomes one link, in document order; a null
                // element is skipped.
                foreach (XElement e in xml.Elements())
                {
                    ExternalLink item = new ExternalLink();
                    item.LoadXml(e);
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class ExternalRelations : ZipxXmlBase
    {
        /// <summary>
        /// Pobiera lub ustawia powiązania
        /// </summary>
        public ExternalLinks Links { get; set; }

        /// <summary>
        /// Pobiera lub ustawia podstawy prawne odnalezione i wczytane
        /// </summary>
        public LegalBasis LegalBasis { get; set; }

        /// <summary>
        /// Pobiera lub ustawia podstawy prawne z hyper-legis
        /// </summary>
        public LegalisRelations LegalisLegalBasis { get; set; }

        /// <summary>
        /// Pobiera lub ustawia podstawę prawną rozpoznaną w systemie informacji prawnej
        /// </summary>
        public SolmerenLegalBasis SolmerenLegalBasis { get; set; }

        /// <summary>
        /// Pobiera lub ustawia powiązane przepisy dodane przez użytkownika
        /// </summary>
        public SolmerenLegalBasisActs AdditionalLinks { get; set; }

        /// <summary>
        /// Określa czy jest głownym elemtem klasy zipx
        /// </summary>
        [PropertyVisibility(false)]
        protected override Boolean IsMainElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ExternalRelations()
        {
            // All three parts are created empty so callers can add to them without null checks.
            Links = new ExternalLinks();
            LegalBasis = new LegalBasis();
            LegalisLegalBasis = new LegalisRelations();
            SolmerenLegalBasis = new SolmerenLegalBasis();
            AdditionalLinks = new SolmerenLegalBasisActs();
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            // Relation elements use the "external" name set, not "mark".
            return Get(localName, "external");
        }
    }
}
