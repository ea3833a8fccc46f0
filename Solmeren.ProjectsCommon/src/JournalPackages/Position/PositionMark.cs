using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using Solmeren.Common.Enumerations.LegalAct;

namespace Solmeren.ProjectsCommon.JournalPackages.Position
{
    /// <summary>
    /// Klasa obsługujące dane dotyczące czasukowoci aktu prawnego
    /// </summary>
    public class PositionMark : MarkBase
    {
        /// <summary>
        /// Attribute names below are matched against the placement XML; MARK, NUMBER and ID come
        /// from MarkBase.
        /// </summary>
        private const string DATE = "data";
        private const string TYPE = "typ";
        private const string TITLE = "title";
        private const string WRONG_TITLE = "tutul";
        private const string LEGISLATIVE_BODY = "organ-wydajacy";
        private const string NOMINATIVE = "w-mianowniku";
        private const string RETROSPECTIVE_DATE = "moc-wsteczna";
        private const string BINDING_DATE_FROM = "obowiazuje-od";
        private const string BINDING_DATE_TO = "obowiazuje-do";

        /// <summary>
        /// Filled only by the constructor; exposed read-only through LegisativeBodies, in document
        /// order.
        /// </summary>
        private List<LegislativeBody> legislativeBodies = new List<LegislativeBody>();

        /// <summary>
        /// Data wydania aktu prawnego np. 2010-10-22
        /// </summary>
        public DateTime? Date
        {
            get;
            private set;
        }

        /// <summary>
        /// Numer aktu prawnego np. 123/2012
        /// </summary>
        public string Number
        {
            get;
            private set;
        }

        /// <summary>
        /// Typ aktu prawnego w mianowniku np. Ustawa, Rozporzadzenie
        /// </summary>
        public string LegalActTypeName
        {
            get;
            private set;
        }

        /// <summary>
        /// Read as the raw ID attribute text, with no trimming, unlike LegalActTypeName.
        /// </summary>
        public string Id
        {
            get;
            private set;
        }

        /// <summary>
        /// Lista zawierajaca nazwy organów władajacych np. Rada Miasta oraz Minister Spraw Zagranicznych
        /// Nazwy podane sa w dwóch wersjach nominatywnej i genetywnej
        /// </summary>
        public IEnumerable<LegislativeBody> LegisativeBodies
        {
            get
            {
                return this.legislativeBodies;
            }
        }

        /// <summary>
        /// Tytuł aktu prawngo peda się w elemncie title lub tutul (nie wiemy na co wskazuje to drugie)
        /// </summary>
        public string Title
        {
            get;
            private set;
        }

        /// <summary>
        /// Data retrospektywnego działania
        /// </summary>
        public DateTime? Retrospective
        {
            get;
            set;
        }

        /// <summary>
        /// Data obwiazywania aktu prawnego od
        /// </summary>
        public DateTime? BindingFrom
        {
            get;
            set;
        }

        /// <summary>
        /// Data obowiazywania do
        /// </summary>
        public DateTime? BindingTo
        {
            get;
            set;
        }

        /// <summary>
        /// Typ enumeracyjny aktu prawnego, dla pracy
        /// </summary>
        public LegalActType? LegalActType
        {
            // Derived on every read from LegalActTypeName, so it follows the trimmed type text
            // exactly.
            get
            {
                return LegalActTypeExtensions.ToLegalActType(this.LegalActTypeName);
            }
        }
        
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="metadata">Element XML z metadanymi umiejscowienia</param>
        public PositionMark(XElement metadata)
        {
            this.Title = string.Empty;

            // Matches on LocalName, so the mark element is found whatever XML namespace it
            // carries; the first match wins.
            XElement mark = metadata.Elements().Where(xe => xe.Name.LocalName == MARK).FirstOrDefault();

            // With no mark element, every property except Title keeps its default (null), and
            // GetFullTitle then cannot lower-case the type name.
            if (mark != null)
            {
                // Convert.ToDateTime parses with the current culture and throws on unparsable
                // text; .Date drops any time part, so "2010-10-22 13:00" becomes midnight of that
                // day.
                if (mark.Attribute(DATE) != null)
                    Date = Convert.ToDateTime(mark.Attribute(DATE).Value).Date;
                else
                    Date = null;

                if (mark.Attribute(BINDING_DATE_FROM) != null)
                    BindingFrom = Convert.ToDateTime(mark.Attribute(BINDING_DATE_FROM).Value).Date;
                else
                    BindingFrom = null;

                if (mark.Attribute(BINDING_DATE_TO) != null)
                    BindingTo = Convert.ToDateTime(mark.Attribute(BINDING_DATE_TO).Value).Date;
                else
                    BindingTo = null;

                if (mark.Attribute(RETROSPECTIVE_DATE) != null)
                    Retrospective = Convert.ToDateTime(mark.Attribute(RETROSPECTIVE_DATE).Value).Date;
                else
                    Retrospective = null;

                Number = mark.Attribute(NUMBER).Value();

                // Trimmed so the enum lookup in LegalActType and the lower-cased title do not
                // carry stray spaces.
                this.LegalActTypeName = mark.Attribute(TYPE).Value().Trim();

                this.Id = mark.Attribute(ID).Value();

                // Issuing bodies and the title are child elements, so they are read only when the
                // mark has children; attribute-only marks keep an empty body list and an empty
                // title.
                if (mark.HasElements)
                { 
                    IEnumerable<XElement> lbs = mark.Elements().Where(xe => xe.Name.LocalName == LEGISLATIVE_BODY);

                    if (lbs != null)
                        foreach (XElement lb in lbs)
                        {
                            LegislativeBody l = new LegislativeBody(lb);
                            this.legislativeBodies.Add(l);
                        }

                    // Both element names are passed so the title is read from either spelling used
                    // in the XML.
                    Title = mark.Element(TITLE, WRONG_TITLE).Value();
                }
            }
        }

        /// <summary>
        /// Pobiera pełny tytuł aktu prawnego
        /// </summary>
        public string GetFullTitle()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(LegalActTypeName.ToLower());

            if (!String.IsNullOrEmpty(Number))
            {
                sb.Append(" nr ");
                sb.Append(this.Number);
            }

            // Only the first issuing body is used, in its genitive form, because the title reads
            // "act of <body>".
            if (this.legislativeBodies.Count() > 0 && legislativeBodies.First() != null)
            {
                sb.Append(" ");
                sb.Append(legislativeBodies.First().NameInGenetive);
            }

            if (Date != null)
            {
                // MonthGenitiveNames comes from the current thread culture, so the month word is
                // Polish only under a Polish culture; the index is Month - 1 because the array is
                // zero-based.
                String month = System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[Date.Value.Month - 1];
                sb.Append(string.Format(" z dnia {0} {1} {2}r.", Date.Value.Day, month, Date.Value.Year));
            }

            if (!String.IsNullOrEmpty(Title))
            {
                sb.Append(" "); sb.Append(Title);
            }

            // Collapses doubled spaces left by parts that start or end with a space, then trims
            // the ends; runs of three or more spaces are only partly reduced.
            return sb.ToString().Replace("  ", " ").Trim();
        }

        /// <summary>
        /// Opisuje strukture XML odnoeśnie nazw organów wydających
        /// </summary>
        public class LegislativeBody
        {
            /// <summary>
            /// Nazwa w mianowniku np. Minister Spraw Zagranicznych
            /// </summary>
            public string NameInNominative
            {
                get;
                private set;
            }

            /// <summary>
            /// Nazwa w dopełniacz dla zbioru w mianowniku np. Ministra Spraw Zagranicznych
            /// </summary>
            public string NameInGenetive
            {
                get;
                private set;
            }

            /// <summary>
            /// Internal, so bodies are created only while a PositionMark is parsed.
            /// </summary>
            internal LegislativeBody(XElement xml)
            {
                NameInNominative = xml.Attribute(NOMINATIVE).Value().Trim();
                NameInGenetive = xml.Value().Trim();
            }
        }
    }
}
