/*
 * Models redactional units read from legal-act XML as a tree used for grouping and sorting
 * amendments. UnitBase loads the id, element name, nr and superscript index from an element.
 * UnitBaseExtensions turns those values into a decimal sort key, which the comparison operators
 * use. Unit adds child units with lookup by id and walks down single-child chains to find a lone
 * amendment at the bottom. GetNumberName formats a number for display according to the unit name.
 */
namespace VELVENEX.Editor.ZALNOLIO.GroupAndSort
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml.Enumerations;
    using CommonShared.Extensions;

    using EnumExtensions = System.EnumExtensions;

    internal class Unit : UnitBase
    {
        public List<Unit> Units { get; }

        public Unit()
        {
            this.Units = new List<Unit>();
        }

        public Unit(XElement e)
            : base(e)
        {
            this.Units = new List<Unit>();
        }

        /// <summary>
        /// Depth-first pre-order search: this unit is checked before its children, and the first
        /// match in child order is returned; null when nothing in the subtree matches.
        /// </summary>
        public UnitBase GetUnitById(string id)
        {
            if (id == this.Id)
            {
                return this;
            }

            foreach (var child in this.Units)
            {
                if (child is Unit unit)
                {
                    var result = unit.GetUnitById(id);

                    if (result.IsNotNull())
                    {
                        return result;
                    }
                }
                else
                {
                    if (child.Id == id)
                    {
                        return child;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Follows the chain while each unit has exactly one child and returns the leaf if it is an
        /// AmendmentUnit; a unit with two or more children, or a childless leaf of another type,
        /// gives null. For A with sole child B whose sole child is amendment C, it returns C.
        /// </summary>
        public AmendmentUnit GetLastAmendmentUnit()
        {
            if (this.Units.Count < 2)
            {
                if (this.Units.Count == 0 && this is AmendmentUnit unit)
                {
                    return unit;
                }

                if (this.Units.Count == 1)
                {
                    return this.Units[0].GetLastAmendmentUnit();
                }
            }

            return null;
        }

        /// <summary>
        /// Null when GetLastAmendmentUnit finds no single amendment, otherwise that amendment's
        /// Type.
        /// </summary>
        public LinkTypeValues? GetLastLinkTypeValues()
        {
            var link = this.GetLastAmendmentUnit();
            if (link.IsNotNull())
            {
                return link.Type;
            }

            return null;
        }

        /// <summary>
        /// Same walk as GetLastAmendmentUnit, true exactly when that walk would end in an
        /// AmendmentUnit.
        /// </summary>
        public bool ThereAreNotManyChanges()
        {
            if (this.Units.Count < 2)
            {
                if (this.Units.Count == 0 && this is AmendmentUnit)
                {
                    return true;
                }

                if (this.Units.Count == 1)
                {
                    return this.Units[0].ThereAreNotManyChanges();
                }
            }

            return false;
        }

        /// <summary>
        /// Either argument null or empty gives null. A litera whose number ToInt turns into a
        /// nonzero value is rewritten by ConvertDecString, the five tiret names go through
        /// GetDashStringValue, and any other name returns the number unchanged.
        /// </summary>
        public string GetNumberName(string name, string number)
        {
            if (name.IsNullOrEmpty() || number.IsNullOrEmpty())
            {
                return null;
            }

            var dashes = new[] { "tiret", "podwojne-tiret", "potrojne-tiret", "poczworne-tiret", "popiatne-tiret" };

            var wynik = number;
            if (name.Equals("litera") && number.ToInt() != 0)
            {
                wynik = number.ToInt().ConvertDecString(true);
            }
            else if (System.StringEqualsExtensions.Equals(name, true, dashes))
            {
                wynik = Solmeren.Common.Utils.GetDashStringValue(number.ToInt());
            }
            return wynik;
        }
    }

    public abstract class UnitBase
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public string SubNumber { get; set; }

        /// <summary>
        /// Inny when no element name was loaded; otherwise GetRedactionalUnit maps the stored name.
        /// </summary>
        public RedactionalUnit Unit => this.Name.IsNotNullOrEmpty()
                                           ? this.Name.GetRedactionalUnit()
                                           : RedactionalUnit.Inny;

        public UnitBase()
        {
        }

        public UnitBase(XElement e)
            : this()
        {
            this.LoadXmlData(e);
        }

        /// <summary>
        /// A null element leaves every property unchanged. For zalacznik without its own nr, the
        /// number comes from the first direct wyspa child, the same fallback that
        /// AmendmentUnit.GetNumber uses.
        /// </summary>
        public void LoadXmlData(XElement e)
        {
            if (e.IsNotNull())
            {
                this.Id = e.Attribute("id").Value();
                this.Name = e.Name.LocalName;
                this.Number = e.Attribute("nr").Value();
                if (this.Number.IsNullOrEmpty() && e.Name.LocalName == "zalacznik")
                {
                    var wyspa = e.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
                    if (wyspa.IsNotNull())
                    {
                        this.Number = wyspa.Attribute("nr").Value();
                    }
                }

                // This superscript index is what GetNumberValue adds as a fraction when the number
                // has no digits-and-letters form.
                this.SubNumber = e.Attribute("nr-indeks-gorny").Value();
            }
        }

        public static bool operator > (UnitBase e1, UnitBase e2) => IsGreaterThan(e1, e2);
        public static bool operator < (UnitBase e1, UnitBase e2) => !IsGreaterThan(e1, e2);
        /// <summary>
        /// Both operators rest on this comparison of GetNumberValue sort keys.
        /// </summary>
        private static bool IsGreaterThan(UnitBase e1, UnitBase e2) => e1.GetNumberValue() > e2.GetNumberValue();
    }

    internal static class UnitBaseExtensions
    {
        /// <summary>
        /// The pattern is unanchored, so it matches a digit run followed by lowercase letters
        /// anywhere in the number, as in "12a".
        /// </summary>
        private const string PATTERN = @"(?<number>[0-9]+)(?<letter>[a-z]+)";
        private const string PATTERN_LETTER = @"(?<letter>[a-z]+)";

        /// <summary>
        /// Maps a number to a decimal used as the sort key. "12a" becomes 12 plus an ordered
        /// fraction of the converted letter, a superscript 3 on "5" becomes 5 plus an ordered
        /// fraction of 3, a bare letter is converted on its own, and a null unit gives -1.
        /// </summary>
        public static decimal GetNumberValue(this UnitBase e)
        {
            // Checks run in order: digits with letters, then a nonzero superscript, then letters
            // alone, then a plain decimal parse; the first one that applies decides the key.
            if (e.IsNotNull())
            {
                var match = GetMatch(PATTERN, e.Number.Trim());
                if (match.IsNotNull() && match.Success)
                {
                    // The letter is added as a fraction below one that keeps its order.
                    return match.Groups["number"].Value.ToDecimal() + GetFraction(match.Groups["letter"].Value.ConvertStringDec());
                }
                if (e.SubNumber.ToInt() != 0)
                {
                    return e.Number.ToDecimal() + GetFraction(e.SubNumber.ToInt());
                }
                if (GetMatch(PATTERN_LETTER, e.Number.Trim()).Success)
                {
                    return e.Number.ConvertStringDec();
                }
                return e.Number.ToDecimal();
            }

            return -1m;
        }

        /// <summary>
        /// Maps v to v/(|v|+1), which stays strictly between -1 and 1 and rises with v: 1 gives 0.5
        /// and 3 gives 0.75, so "5" with superscript 3 sorts as 5.75, after superscript 1 at 5.5
        /// and before 6.
        /// </summary>
        private static decimal GetFraction(decimal value)
        {
            return value / (Math.Abs(value) + 1m);
        }

        /// <summary>
        /// A new Regex is built on every call, and the text is trimmed again even though callers
        /// already pass it trimmed.
        /// </summary>
        private static System.Text.RegularExpressions.Match GetMatch(string pattern, string text)
        {
            var regex = new System.Text.RegularExpressions.Regex(pattern);
            return regex.Match(text.Trim());
        }
    }
}
