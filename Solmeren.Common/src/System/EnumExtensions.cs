/*
 * Generic helpers for enums: listing a type's values, finding a value by name, description,
 * category or element name, and reading one attribute from a member. Every attribute reader
 * follows the same path: GetField by the value's name, then the first attribute of the wanted
 * type, then the member name as fallback. When that lookup throws, the reader returns an empty
 * string. The finders walk Enum.GetValues in sorted order, compare through those readers without
 * regard to case, and return default(T) when nothing matches. A miss therefore looks the same as a
 * match on the member whose value is zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.Serialization;
using Solmeren.Common.Attributes;

namespace System
{
    public static class EnumExtensions
    {


        /// <summary>
        /// Get The Category Description From Inum
        /// </summary>
        public static T GetEnumByCategory<T>(string category)
        {
            // A non-enum T is rejected here, before Enum.GetValues can throw its own
            // ArgumentException. Members without a CategoryAttribute are compared by their name,
            // because GetCategory falls back to it.
            if (!typeof(T).IsEnum) throw new InvalidEnumArgumentException("The specified type is not an enum");
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                // string.Compare with ignoreCase true. When several members share a category, the
                // first in value order is returned.
                if (string.Compare((item as Enum).GetCategory(), category, true) == 0)
                {
                    return item;
                }
            }
            return default(T);
        }

        public static IEnumerable<string> GetEnumDescriptions<T>() where T : IConvertible
        {
            var result = new List<string>();
            IEnumerable<T> enumList = GetEnumValues<T>();
            foreach (var item in enumList)
            {
                // A member without a DescriptionAttribute contributes its name.
                result.Add((item as Enum).GetDescription());
            }
            return result;
        }

        /// <summary>
        /// The constraint does not require an enum, so a non-enum T makes Enum.GetValues throw
        /// ArgumentException. The result is a new List, so callers may enumerate it many times.
        /// </summary>
        public static IEnumerable<T> GetEnumValues<T>() where T : IConvertible
        {
            var result = new List<T>();
            Array list = Enum.GetValues(typeof(T));
            foreach (object val in list)
            {
                var e = (T)val;
                result.Add(e);
            }
            return result;
        }

        public static T GetEnumByValue<T>(this string val)
        {
            if (!typeof(T).IsEnum) throw new InvalidEnumArgumentException("The specified type is not an enum");
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                // Matches the member name without regard to case, so "foo" finds Foo. A null val
                // matches nothing.
                if (string.Compare(item.ToString(), val, true) == 0)
                {
                    return item;
                }
            }
            return default(T);
        }

        public static T GetEnumByDescription<T>(this string description)
        {
            if (!typeof(T).IsEnum) throw new InvalidEnumArgumentException("The specified type is not an enum");
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                // A member without a description is compared by its name, so either form finds it.
                if (string.Compare((item as Enum).GetDescription(), description, true) == 0)
                {
                    return item;
                }
            }
            return default(T);
        }

        public static T GetEnumByElementName<T>(this string elementName)
        {
            if (!typeof(T).IsEnum) throw new InvalidEnumArgumentException("The specified type is not an enum");
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                // Compares the ElementNameAttribute text, or the member name when there is none.
                if (string.Compare((item as Enum).GetElementName(), elementName, true) == 0)
                {
                    return item;
                }
            }
            return default(T);
        }


        public static string GetDescription(this Enum value)
        {
            try
            {
                // For an undefined number such as (SomeEnum)99, or a combined flags value, no
                // field has that name. GetField then returns null and the following call throws,
                // which the catch turns into an empty string.
                FieldInfo fi = value.GetType().GetField(value.ToString());
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                // Only the first DescriptionAttribute is read, and a member without one yields its
                // name.
                return attributes.Length > 0 ? attributes[0].Description : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetEnumMember(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                EnumMemberAttribute[] attributes = (EnumMemberAttribute[])fi.GetCustomAttributes(typeof(EnumMemberAttribute), false);
                // Returns EnumMemberAttribute.Value when the attribute is present. If that Value
                // was never set, the result is null.
                return attributes.Length > 0 ? attributes[0].Value : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the Category Description from Enum.
        /// </summary>
        public static string GetCategory(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                CategoryAttribute[] attributes = (CategoryAttribute[])fi.GetCustomAttributes(typeof(CategoryAttribute), false);
                return attributes.Length > 0 ? attributes[0].Category : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the ElementName attribute Description from Enum.
        /// </summary>
        public static string GetElementName(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                ElementNameAttribute[] attributes = (ElementNameAttribute[])fi.GetCustomAttributes(typeof(ElementNameAttribute), false);
                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetPluralName(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                PluralNameAttribute[] attributes = (PluralNameAttribute[])fi.GetCustomAttributes(typeof(PluralNameAttribute), false);
                // GetPluralName and GetAccusativeName repeat the GetDescription pattern with their
                // own attribute types.
                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetAccusativeName(this Enum value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                AccusativeAttribute[] attributes = (AccusativeAttribute[])fi.GetCustomAttributes(typeof(AccusativeAttribute), false);
                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Sizes are ISO 216 dimensions in millimetres, width by height, and landscape swaps them.
        /// Any PaperKind other than A4, A3 or A2 gets A4 portrait, even when landscape is true.
        /// </summary>
        public static System.Drawing.Size GetPaperKindSize(this PaperKind value, bool landscape)
        {
            switch (value)
            {
                case PaperKind.A4:
                    if (landscape)
                    {
                        return new System.Drawing.Size(297, 210);
                    }
                    return new System.Drawing.Size(210, 297);

                case PaperKind.A3:
                    if (landscape)
                    {
                        return new System.Drawing.Size(420, 297);
                    }
                    return new System.Drawing.Size(297, 420);

                case PaperKind.A2:
                    if (landscape)
                    {
                        return new System.Drawing.Size(594, 420);
                    }
                    return new System.Drawing.Size(420, 594);

                default:
                return new System.Drawing.Size(210, 297);

            }

        }

     

        /// <summary>
        /// Builds an ArrayList of KeyValuePair&lt;Enum, string&gt;, pairing each value with its
        /// description in Enum.GetValues order. A null type throws ArgumentNullException, and a
        /// non-enum type throws the ArgumentException from Enum.GetValues.
        /// </summary>
        public static IList ToList(this Type type)
        {
            if (type == null) throw new ArgumentNullException("type");
            ArrayList list = new ArrayList();
            Array enumValues = Enum.GetValues(type);
            foreach (Enum value in enumValues)
            {
                list.Add(new KeyValuePair<Enum, string>(value, GetDescription(value)));
            }
            return list;
        }
    }
}
