using System;
using System.ComponentModel;
using System.Reflection;
using CommonShared.Enumerations;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations.LegalAct;
using LegalActType = CommonShared.Enumerations.LegalActType;

namespace CommonShared.Extensions
{
    /// <summary>
    /// Names of a kind of act as the amendment titles and attachment headers put them.
    /// </summary>
    public static class LegalActTypeExtensions
    {
        /// <summary>
        /// Lower-case genitive of an enum value ("uchwały"): its GenetiveName attribute, else the
        /// genitive of its Amendment attribute, else the lower-cased description.
        /// </summary>
        public static string GetGenitiveName(this Enum value)
        {
            if (value == null)
                return string.Empty;
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi == null)
                return value.ToString();
            var genetive = (GenetiveNameAttribute[])fi.GetCustomAttributes(typeof(GenetiveNameAttribute), false);
            if (genetive.Length > 0)
                return genetive[0].Name;
            var amendment = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);
            if (amendment.Length > 0 && !string.IsNullOrEmpty(amendment[0].GenitiveName))
                return amendment[0].GenitiveName;
            return value.GetDescription().ToLower();
        }

        /// <summary>
        /// Opening words of the title of an act of this kind that amends an act of the same
        /// kind, ending with a space so the caller can append the amended act's number or title:
        /// "zmieniająca uchwałę ", "w sprawie zmiany uchwały ", "o zmianie uchwały ".
        /// </summary>
        public static string GetAmendmentTitleStartText(this LegalActType value, AmendmentTitleStartTextType startWith)
        {
            switch (startWith)
            {
                case AmendmentTitleStartTextType.InTheMatterOfChange:
                    return "w sprawie zmiany " + value.GetGenitiveName() + " ";
                case AmendmentTitleStartTextType.AboutChange:
                    return "o zmianie " + value.GetGenitiveName() + " ";
                default:
                    var accusative = value.GetAccusativeName();
                    // The participle agrees with the amending act, which is of the same kind:
                    // feminine accusatives end in "ę" (uchwałę), neuter nouns in "e" or "o".
                    var participle = accusative.EndsWith("ę") ? "zmieniająca"
                        : (accusative.Split(' ')[0].EndsWith("e") || accusative.Split(' ')[0].EndsWith("o")) ? "zmieniające"
                        : "zmieniający";
                    return participle + " " + accusative + " ";
            }
        }
    }
}
