/*
 * Turns LegalActType values into lists of their serialization names, parses text back into a
 * LegalActType, and reads the AmendmentAttribute on any enum member by reflection. The name lists
 * come from EnumExtensions.GetEnumValues mapped through GetEnumMember, so a member without
 * EnumMemberAttribute is listed by its own name. Each attribute getter looks up the field named by
 * the value and takes the first AmendmentAttribute it finds. When the member has no such
 * attribute, the string getters fall back to the member name. When the lookup throws, they return
 * an empty string, and GetAmendmentAttribute returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Solmeren.Common.Attributes;


namespace Solmeren.Common.Enumerations.LegalAct
{
    public static class LegalActTypeExtensions
    {
        public static IEnumerable<string> GetLegalActTypeNames()
        {
            // The Select is deferred, so GetEnumMember runs again each time the result is
            // enumerated. The order follows Enum.GetValues, which sorts members by underlying
            // value.
            return EnumExtensions.GetEnumValues<LegalActType>().Select(x => x.GetEnumMember());
        }

        public static string[] GetLegalActTypeNamesArray()
        {
            // Gives the same names as GetLegalActTypeNames, but builds the array at once.
            return EnumExtensions.GetEnumValues<LegalActType>().Select(x => x.GetEnumMember()).ToArray();
        }

        /// <summary>
        /// val must not be null. The input is trimmed and lowercased, and each member is tested
        /// first by its name and then by its description, so " Foo " matches a member named Foo.
        /// The first match in value order is returned, or null when nothing matches.
        /// </summary>
        public static LegalActType? ToLegalActType(this string val)
        {
            foreach (LegalActType item in Enum.GetValues(typeof (LegalActType)))
            {
                if (item.ToString().ToLower() == val.ToLower().Trim()) return item;
                if (item.GetDescription().ToLower() == val.ToLower().Trim()) return item;
            }
            return null;
        }

        #region Attributes


        public static string GetAmendmentElementName(this Enum value)
        {
            try
            {
                // For a value with no named field, such as an undefined number or a combined flags
                // value, GetField returns null and the next line throws. The catch turns that into
                // an empty string.
                FieldInfo fi = value.GetType().GetField(value.ToString());
                AmendmentAttribute[] attributes = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);
                // Only the first AmendmentAttribute counts, and its property is returned as it is,
                // even when it is null.
                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetAmendmentPluralName(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                AmendmentAttribute[] attributes = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);
                // Uses the same lookup as GetAmendmentElementName but returns PluralName.
                return attributes.Length > 0 ? attributes[0].PluralName : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetAmendmentGenitiveName(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                AmendmentAttribute[] attributes = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);
                return attributes.Length > 0 ? attributes[0].GenitiveName : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetAmendmentBindingFrom(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                AmendmentAttribute[] attributes = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);
                return attributes.Length > 0 ? attributes[0].BindingFrom : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetAmendmentMultipleFootnotesText(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                AmendmentAttribute[] attributes = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);
                return attributes.Length > 0 ? attributes[0].MultipleFootnotesText : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetVerbName(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                AmendmentAttribute[] attributes = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);
                return attributes.Length > 0 ? attributes[0].VerbName : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetAmendmentAblativeName(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                AmendmentAttribute[] attributes = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);
                return attributes.Length > 0 ? attributes[0].AblativeName : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static AmendmentAttribute GetAmendmentAttribute(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                AmendmentAttribute[] attributes = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);
                // Unlike the string getters, a member without the attribute gives null here rather
                // than its name. Any exception swallowed by the empty catch also gives null.
                if (attributes.Length > 0) return attributes[0];
            }
            catch
            {

            }
            return null;
        }


        #endregion

    }
}
