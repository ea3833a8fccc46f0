/*
 * LegalActMark holds the descriptive data of a legal act: type, status, date, number, issuing body
 * in two grammatical cases, title and a visibility flag. The data can be built from constructor
 * arguments or read from XML through SetValues. Equality compares those fields by value, and
 * FullTitle joins them into one readable line. GetXmlMetric writes them back out as a "metryka"
 * element, with the title in a child element built by getXmlTitle. GetXml wraps that call and
 * returns null if it throws.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.RootElements.Common;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    public sealed partial class LegalActMark
    {
        public static bool operator ==(LegalActMark l1, LegalActMark l2)
        {
            // Two nulls are equal, and one null alone is unequal, so no member is ever read
            // through a null reference.
            if (ReferenceEquals(l1, null) && ReferenceEquals(l2, null))
                return true;

            if (ReferenceEquals(l1, null))
                return false;

            if (ReferenceEquals(l2, null))
                return false;

            // Dates are compared through their current-culture short date strings, so two marks
            // that differ only in time of day count as equal.
            return l1.Date.ToShortDateString() == l2.Date.ToShortDateString() &&
                   l1.LegislativeBodyGenetive == l2.LegislativeBodyGenetive &&
                   l1.LegislativeBodyNominative == l2.LegislativeBodyNominative &&
                   l1.Number == l2.Number &&
                   l1.ShowMetric == l2.ShowMetric &&
                   l1.Status == l2.Status &&
                   l1.Title == l2.Title &&
                   l1.Type == l2.Type;
        }

        public static bool operator !=(LegalActMark l1, LegalActMark l2)
        {
            return !(l1 == l2);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Any LegalActMark argument goes to the value comparison in ==. Other types and null
            // fall through to object's reference check, which gives false.
            if (obj is LegalActMark)
                return (this == obj as LegalActMark);

            return base.Equals(obj);
        }

        public LegalActType Type { get; private set; }

        public LegalActStatus Status { get; private set; }

        public DateTime Date { get; private set; }

        public string Number { get; private set; }

        public string LegislativeBodyGenetive { get; private set; }

        public string LegislativeBodyNominative { get; private set; }

        public string Title { get; private set; }

        public bool ShowMetric { get; private set; }

        #region Calculated

        public string FullTitle
        {
            get
            {
                // DateTime.MinValue acts as "no date", so the whole "z dnia ..." clause is left
                // out.
                if (Date == DateTime.MinValue)
                {
                    // Replace collapses each pair of spaces once. An empty Number gives two
                    // spaces, which become one. If Number and the body are both empty, three
                    // spaces remain as two.
                    return string.Format("{0} {1} {2} {3}",
                        Type.GetDescription(),
                        Number,
                        LegislativeBodyGenetive,
                        Title).Replace("  ", " ").Trim();
                }
                
                return string.Format("{0} {1} {2} z dnia {3} {4} {5}r. {6}",
                    Type.GetDescription(),
                    Number,
                    LegislativeBodyGenetive,
                    Date.Day,
                    DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[Date.Month - 1],
                    Date.Year,
                    Title).Replace("  ", " ").Trim();
            }
        }

        #endregion

        internal LegalActMark(LegalActType type, LegalActStatus status, DateTime date,
            string number, string legislativeBodyNominative,
            string legislativeBodyGenetive, string title, bool showMetric)
        {
            Type = type;
            Status = status;
            Date = date;
            Number = number;
            LegislativeBodyNominative = legislativeBodyNominative;
            LegislativeBodyGenetive = legislativeBodyGenetive;
            Title = title;
            ShowMetric = showMetric;
        }

        /// <summary>
        /// Same as the eight-argument constructor, except that ShowMetric is always true.
        /// </summary>
        internal LegalActMark(LegalActType type, LegalActStatus status, DateTime date,
            string number, string legislativeBodyNominative,
            string legislativeBodyGenetive, string title)
        {
            Type = type;
            Status = status;
            Date = date;
            Number = number;
            LegislativeBodyNominative = legislativeBodyNominative;
            LegislativeBodyGenetive = legislativeBodyGenetive;
            Title = title;
            ShowMetric = true;
        }

        internal LegalActMark(XElement xml)
        {
            // With null XML nothing is set, so Date stays DateTime.MinValue, the strings stay null
            // and Type keeps its enum default.
            if (xml != null)
                SetValues(xml);
        }

        public XElement GetXml()
        {
            // Any exception from building the element, such as one from XAttribute or XText when
            // given a null value, turns into a null result.
            try
            {
                return GetXmlMetric();
            }
            catch
            {

            }

            return null;
        }

        internal bool IsValid()
        {
            // Only the genitive issuing body is checked. Every other field may be empty.
            return !string.IsNullOrEmpty(LegislativeBodyGenetive);
        }

        internal XElement GetXmlMetric()
        {
            // Each id attribute is generated fresh on each call, so two calls on the same mark
            // give different ids.
            return new XElement(NamespaceHelper.N("metryka"),
                                new XAttribute("id", StringExtensions.GenerateId(string.Empty)),
                                new XAttribute("status-aktu", Status.GetDescription()),
                                new XAttribute("nazwa", Type.GetElementName()),
                                new XAttribute("numer", !string.IsNullOrEmpty(Number) ? Number : string.Empty),
                                new XAttribute("opis-typu", Type.GetDescription()),
                                new XAttribute("data", new XmlDateTime(Date).Value),
                                new XAttribute("widoczny", (ShowMetric ? VisibilityAttribute.GetValue(BooleanValues.True) : VisibilityAttribute.GetValue(BooleanValues.False))),
                                new XAttribute("organ-wydajacy", LegislativeBodyGenetive),
                                new XAttribute("organ-wydajacy-m", LegislativeBodyNominative),
                                new XElement(NamespaceHelper.N("organ-wydajacy"),
                                    new XAttribute("id", StringExtensions.GenerateId(string.Empty)),
                                    new XAttribute("glowny", MainAttribute.GetValue(BooleanValues.True)),
                                    new XAttribute("w-mianowniku", LegislativeBodyNominative),
                                    new XText(LegislativeBodyGenetive)),
                                getXmlTitle());
        }

        private XElement getXmlTitle()
        {
            var titleElement = new XElement(NamespaceHelper.N("tytul"),
                new XAttribute("id", StringExtensions.GenerateId(string.Empty)));

            // A null or empty title gives a "tytul" element that holds only its id.
            if (!string.IsNullOrEmpty(Title))
            {
                // "\r\n" comes before "\n", so a Windows line break counts as one break. A lone
                // "\r" is not a separator.
                var titles = Title.Split(new[] { "\r\n", "\v", "\n" }, StringSplitOptions.None);

                for (var t = 0; t < titles.Length; t++)
                {
                    var title = titles[t];

                    titleElement.Add(new XText(title));

                    // An empty "nl" element goes between segments and never after the last one.
                    // For example, "A\nB" becomes text A, nl, text B, and a trailing newline
                    // leaves an empty text node after the final nl.
                    if (t < titles.Length - 1)
                    {
                        titleElement.Add(new XElement(NamespaceHelper.N("nl")));
                    }
                }
            }

            return titleElement;
        }

        private LegalActType SetType(string type)
        {
            // Underscores become hyphens before matching on description or element name. A null
            // type throws here, and no match gives the default type.
            type = type.Replace("_", "-");
            
            foreach (LegalActType actType in Enum.GetValues(typeof(LegalActType)))
            {
                if (actType.GetDescription() == type || actType.GetElementName() == type)
                    return actType;
            }

            return LegalActType.Undefined;
        }

        private LegalActStatus SetStatus(string status)
        {
            // An unknown status falls back to Published rather than failing.
            foreach (LegalActStatus actType in Enum.GetValues(typeof(LegalActStatus)))
            {
                if (actType.GetDescription() == status)
                    return actType;
            }

            return LegalActStatus.Actual;
        }

        private void Empty()
        {
            // Resets the fields to the values of a new blank act. Type is not touched here.
            Status = LegalActStatus.Actual;
            LegislativeBodyGenetive = string.Empty;
            LegislativeBodyNominative = string.Empty;
            Date = DateTime.Now;
            // The number becomes the placeholder "../../" followed by the current year.
            Number = "../../" + DateTime.Now.Year;
            Title = "w sprawie ";
            ShowMetric = true;
        }

        /// <summary>
        /// The public overload assigns the enum directly. The private string overload only looks up
        /// a value.
        /// </summary>
        public void SetType(LegalActType type)
        {
            Type = type;
        }
    }
}
