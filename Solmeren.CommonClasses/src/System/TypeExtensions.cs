/*
 * Reflection helpers for colors, type matching and enums. They read DescriptionAttribute,
 * CategoryAttribute and SymbolAttribute values from types, properties and enum fields, and look up
 * enum members by those strings. The list and dictionary methods walk Enum.GetValues and call an
 * Enum GetDescription extension for each member. EnumInfo<T> wraps one member and works out its
 * description and category on each read, turning any failure into an empty string.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Solmeren.Common.Attributes;

namespace System
{

    #region ExtensionMethods

    /// <summary>
    /// Extension methods
    /// </summary>
    public static class TypeExtensions2
    {

        /// <summary>
        /// Compares the colors.
        /// </summary>
        /// <param name="color1">The color1.</param>
        /// <param name="color2">The color2.</param>
        public static bool CompareColors(this System.Drawing.Color color1, System.Drawing.Color color2)
        {
            // Compares only the four channels, so a named color and an unnamed color with the same
            // ARGB values count as equal, which Color.Equals does not do.
            return color1.A == color2.A && color1.B == color2.B && color1.G == color2.G && color1.R == color2.R;
        }

        /// <summary>
        /// Sprawdza czy obiekt implementuje interfejs lub typ lub zawiera o wskazanej nazwie.
        /// </summary>
        public static bool Implements(this Object o, params Type[] types)
        {
            // Matching uses the simple type name only, without namespace or generic arguments. An
            // empty types list returns false without touching o.
            foreach (var t in types)
            {
                if (t.IsInterface)
                {
                    var tt = o.GetType();
                    var interfaces = tt.GetInterfaces();
                    // An interface type matches when any interface the runtime type implements has
                    // the same name. For example, typeof(IList<>) and IList<int> share the name
                    // "IList`1".
                    if (interfaces.Where(x => x.Name == t.Name).Count() > 0) { return true; }
                }
                else
                {
                    // A class or struct matches only the exact runtime type name, and base classes
                    // are not checked.
                    var tt = o.GetType().Name;
                    var tt2 = t.Name;
                    if (tt == tt2) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the descriptions.
        /// </summary>
        /// <param name="type">The type.</param>
        public static IList<string> GetDescriptions(this Type type)
        {
            // Adds one entry per value from Enum.GetValues, in that order. A non-enum type throws
            // there.
            IList<string> result = new List<string>();
            Array list = Enum.GetValues(type);
            foreach (Enum item in list)
            {
                result.Add(item.GetDescription());
            }
            return result;
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="pi">The pi.</param>
        public static string GetDescription(this PropertyInfo pi)
        {
            try
            {
                // Indexing [0] throws when the property has no DescriptionAttribute, inherited
                // ones included, and the catch turns that into an empty string.
                var arr = pi.GetCustomAttributes(typeof(DescriptionAttribute), true)[0];
                var descriptionAttribute = (DescriptionAttribute)arr;
                return descriptionAttribute.Description;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Pobiera opis z atrybutu dla typu.
        /// </summary>
        public static string GetDescription(this Type value)
        {
            DescriptionAttribute[] descriptions = (DescriptionAttribute[])value.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (descriptions.Length > 0)
            {
                return descriptions[0].Description;
            }
            // Without the attribute, the type's full name is returned.
            return value.ToString();
        }

        /// <summary>
        /// Pobiera kategorię z atrybutu dla typu.
        /// </summary>
        public static string GetCategory(this Type value)
        {
            CategoryAttribute[] categories = (CategoryAttribute[])value.GetCustomAttributes(typeof(CategoryAttribute), false);
            if (categories.Length > 0)
            {
                return categories[0].Category;
            }
            // Uses the same fallback as GetDescription, the type's full name.
            return value.ToString();
        }

        /// <summary>
        /// Pobiera słownik opisów.
        /// </summary>
        public static IDictionary<string, string> GetEnumDictionary(this Type type, bool withReplace)
        {
            // Keys are member names and values are their descriptions. Members that share one
            // numeric value give the same name from ToString, so the second Add throws.
            IDictionary<string, string> result = new Dictionary<string, string>();
            Array list = Enum.GetValues(type);
            foreach (Enum item in list)
            {
                if (withReplace)
                {
                    // With withReplace, underscores in names become hyphens, so ISO_8859 is stored
                    // as ISO-8859.
                    result.Add(item.ToString().Replace("_", "-"), item.GetDescription());
                }
                else
                {
                    result.Add(item.ToString(), item.GetDescription());
                }
            }
            return result;
        }

        /// <summary>
        /// Pobiera tablę opisów dla wyliczenia.
        /// </summary>
        public static string[] GetEnumDescriptionList(this Type type)
        {
            List<string> result = new List<string>();
            Array list = Enum.GetValues(type);
            foreach (Enum item in list)
            {
                result.Add(item.GetDescription());
            }
            return result.ToArray();
        }

        /// <summary>
        /// Pobiera listę.
        /// </summary>
        public static IEnumerable<T> GetEnumList<T>() where T : struct
        {
            // T is constrained only to struct, so a non-enum T throws in Enum.GetValues.
            List<T> result = new List<T>();
            Array list = Enum.GetValues(typeof(T));
            foreach (T item in list)
            {
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Pobiera listę.
        /// </summary>
        public static IEnumerable<EnumInfo<T>> GetEnumDictionaryList<T>() where T : struct
        {
            List<EnumInfo<T>> result = new List<EnumInfo<T>>();
            Array list = Enum.GetValues(typeof(T));
            foreach (T item in list)
            {
                // Each value is wrapped so that a display bound to the list shows the description
                // through EnumInfo.ToString.
                result.Add(new EnumInfo<T>(item));
            }
            return result;
        }

        /// <summary>
        /// Sprawdza czy wyliczenie zawiera wskazany string jako Description ew. symbol.
        /// </summary>
        /// <param name="value">wartość do sprawdzenia</param>
        /// <param name="withReplace">jeżeli true szuka także z zamienionym symbolem minus i podkreślenia</param>
        public static bool IsInEnumDictionary(this Type type, string value, bool withReplace)
        {
            // Only the dictionary keys are compared, meaning member names, possibly with hyphens.
            // The descriptions are not checked.
            IDictionary<string, string> dict = type.GetEnumDictionary(withReplace);
            if (dict != null && dict.Keys.Count > 0)
            {
                foreach (string key in dict.Keys)
                {
                    // Underscores in the value are also tried as hyphens, so "ISO_8859" matches
                    // the key "ISO-8859" when withReplace is set.
                    if (key == value || key == value.Replace("_", "-"))
                    {
                        return true;
                    }
                }

            }
            return false;
        }


        /// <summary>
        /// Pobiera wyliczenie na podstawie opisu
        /// </summary>
        public static T GetEnumByDescriptionAttributeString<T>(this string value)
            where T : struct, IConvertible
        {
            // upewnienie się, że nie ma wyjątków dla wartości typu Enum 
            if (!typeof(T).IsEnum) throw new Exception("Wskazany typ nie jest wyliczeniem!");

            // Keeps the first value from Enum.GetValues as the fallback result.
            object firstItem = null;
            foreach (object item in Enum.GetValues(typeof(T)))
            {
                if (firstItem == null) firstItem = item;
                // Descriptions are compared lowercased and trimmed on both sides.
                if (((Enum)item).GetDescription().ToLower().Trim() == value.ToLower().Trim())
                    return (T)item;
            }
            // With no match, the first enum value is returned instead of an error. Only an enum
            // with no members reaches default(T).
            if (firstItem != null) return (T)firstItem;
            return default(T);
        }

        /// <summary>
        /// Gets the enum by symbol attribute string.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">String with symbol attribute.</param>
        public static Enum GetEnumBySymbolAttributeString(this Type type, string value) {
            // Walks the type's public members and reads SymbolAttribute from each field. The first
            // field whose symbol matches, ignoring case, is parsed back to its enum value by field
            // name.
            try 
            {
                foreach (var item in type.GetMembers()) 
                {
                    if (item.MemberType == MemberTypes.Field) 
                    {
                        FieldInfo fi = item as FieldInfo;
                        var descriptions = (SymbolAttribute[])fi.GetCustomAttributes(typeof(SymbolAttribute), false);
                        if (descriptions.Length > 0 && descriptions[0].Symbol.ToLower() == value.ToLower()) 
                        {
                            return (Enum)Enum.Parse(type, fi.Name);
                        }
                    }
                }
            }
            catch (Exception) { }
            // No match, a non-enum type or any exception gives null.
            return null;
        }

        /// <summary>
        /// Gets the enum by description attribute string.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">String with description attribute.</param>
        public static Enum GetEnumByDescriptionAttributeString(this Type type, string value) {
            try {
                foreach (var item in type.GetMembers()) {
                    if (item.MemberType == MemberTypes.Field) {
                        FieldInfo fi = item as FieldInfo;
                        var descriptions = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                        // Same scan as the symbol lookup, using DescriptionAttribute and also
                        // ignoring case.
                        if (descriptions.Length > 0 && descriptions[0].Description.ToLower() == value.ToLower()) {
                            return (Enum)Enum.Parse(type, fi.Name);
                        }
                    }
                }
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Gets the enum by category attribute string.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        public static Enum GetEnumByCategoryAttributeString(this Type type, string value) {
            try {
                foreach (var item in type.GetMembers()) {
                    if (item.MemberType == MemberTypes.Field) {
                        FieldInfo fi = item as FieldInfo;
                        var descriptions = (CategoryAttribute[])fi.GetCustomAttributes(typeof(CategoryAttribute), false);
                        // Unlike the symbol and description lookups, categories are compared
                        // case-sensitively.
                        if (descriptions.Length > 0 && descriptions[0].Category == value) {
                            return (Enum)Enum.Parse(type, fi.Name);
                        }
                    }
                }
            }
            catch (Exception) { }
            return null;
        }


        /// <summary>
        /// Gets the members descriptions.
        /// </summary>
        /// <param name="type">The type.</param>
        public static Dictionary<string, string> GetMembersDescriptions(this Type type)
        {
            var result = new Dictionary<string, string>();
            var members = type.GetMembers();
            foreach (var item in members)
            {
                // Only public properties are examined, because GetMembers with no flags returns
                // public members.
                if (item.MemberType == MemberTypes.Property)
                {
                    GetMemberDescription(result, item);
                }
            }
            return result;
        }

        private static void GetMemberDescription(Dictionary<string, string> t, MemberInfo member)
        {
            var descriptions = (DescriptionAttribute[])member.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Properties without a DescriptionAttribute are left out, and a repeated property name
            // makes Add throw.
            if (descriptions.Length > 0) t.Add(member.Name, descriptions[0].Description);
        }
    }

    /// <summary>
    /// Informacje o elemencie enum
    /// </summary>
    public class EnumInfo<T> where T : struct
    {
        /// <summary>
        /// Pobiera wartość enum
        /// </summary>
        public T Value { get; private set; }
        /// <summary>
        /// Pobiera opis elementu enum
        /// </summary>
        public string Description {
            get {
                try {
                    // T is known only to be a struct, so the value is boxed to object before the
                    // cast to Enum. A non-enum T or a failing lookup gives an empty string, and
                    // the lookup runs on every read.
                    return ((Enum)(object)Value).GetDescription();
                }
                catch {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Pobiera kategorię elementu enum
        /// </summary>
        public string Category {
            get {
                try {
                    // Same pattern as Description, using the Enum GetCategory extension.
                    return ((Enum)(object)Value).GetCategory();
                }
                catch {
                    return string.Empty;
                }
            }
        }

        public EnumInfo(T entity) {
            Value = entity;
        }

        /// <summary>
        /// Returns the description, so anything that shows items through ToString displays the
        /// description instead of the member name.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

    }


    #endregion
}
