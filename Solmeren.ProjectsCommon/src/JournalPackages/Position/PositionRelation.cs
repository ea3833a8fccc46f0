using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Solmeren.Common.Enumerations.LegalAct;

namespace Solmeren.ProjectsCommon.JournalPackages.Position
{
    /// <summary>
    /// Klasa odpowiedzialna za umiejscawianie aktu prawnego na podstawie zawartości XML dającego odniesienie do aktu powiazanego
    /// </summary>
    public class PositionRelation
    {
        /// <summary>
        /// Element and attribute names of the relations block in the placement XML.
        /// </summary>
        private const string RELATIONS = "relacje";
        private const string POSITION = "pozycja", YEAR = "rok", TYPE = "typ";
        private const string RELATION = "relacja";

        private List<Relation> relations = new List<Relation>();

        /// <summary>
        /// Lista aktów prawnych powiazanych z danym aktem prawnym np. Zmieniajacy lub Uchylający
        /// </summary>
        public IEnumerable<Relation> Relations
        {
            get
            {
                return this.relations;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="metadata">Element XML z systemu XML</param>
        public PositionRelation(XElement metadata)
        {
            // An absent block leaves Relations empty rather than null.
            IEnumerable<XElement> rs = metadata.Elements().Where(xe => xe.Name.LocalName == RELATIONS);

            if (rs.Count() > 0)
            {
                XElement r = rs.First();

                if (r.HasElements)
                {
                    foreach (XElement xe in r.Elements())
                    {
                        if (xe.Name.LocalName == RELATION)
                        {
                            Relation re = new Relation(xe);
                            relations.Add(re);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Klasa dotycząca szczegółów jednej relacji aktu
        /// </summary>
        public class Relation
        {
            /// <summary>
            /// Rok obowiązywania aktu
            /// </summary>
            public int Year
            {
                get;
                set;
            }

            /// <summary>
            /// Pozycja aktu
            /// </summary>
            public int Position
            {
                get;
                set;
            }
            /// <summary>
            /// Typ relacji np. Uchylający.
            /// </summary>
            public LegalActRelationType Type
            {
                get;
                set;
            }

            /// <summary>
            /// Kontruktor
            /// </summary>
            /// <param name="xml">Element XML</param>
            public Relation(XElement xml)
            {
                if (xml != null)
                {
                    string type = xml.Attribute(TYPE).Value();

                    if (!String.IsNullOrEmpty(type))
                    {
                        // Compares the XML text with each enum member's element name; if several
                        // match, the last one in enum order is kept, and with no match Type keeps
                        // its default value.
                        foreach (LegalActRelationType legalActRelationType in Enum.GetValues(typeof(LegalActRelationType)))
                        {
                            if (legalActRelationType.GetElementName() == type)
                                this.Type = legalActRelationType;
                        }
                    }

                    this.Year = xml.Attribute(YEAR).Value().ToInt();
                    this.Position = xml.Attribute(POSITION).Value().ToInt();
                }
            }
        }
    }
}
