using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Attributes;
using System.Runtime.Serialization;
using SF = System.Runtime.Serialization.Formatters.Binary;

namespace System
{
    /// <summary>
    /// Classes extention.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Allows you to clone object.
        /// </summary>
        /// <typeparam name="T">Type of clone object.</typeparam>
        /// <param name="source">Source object.</param>
        /// <returns>Clonned cject.</returns>
        /// <exception cref="System.ArgumentException">The type must be serializable.</exception>
        public static T Clone<T>(this T source)
        {
            // The check uses the static type T, so a serializable runtime object passed as a
            // non-serializable base or interface type is rejected, and a null source of a
            // non-serializable T still throws.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            if (Object.ReferenceEquals(source, null))
            {
                return default(T);
            }

            // A binary round trip gives a deep copy: every object reachable from source must
            // itself be serializable or Serialize throws.
            IFormatter formatter = new SF.BinaryFormatter();

            MemoryStream stream = new MemoryStream();
            using (stream)
            {
                formatter.Serialize(stream, source);
                // The stream must be rewound to the start, otherwise Deserialize reads from the
                // end and fails.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Get property value by typename without propertyname.
        /// Except: if propertyname is null or null reference exception throw not found exception.
        /// </summary>
        /// <typeparam name="T">Property type.</typeparam>
        /// <param name="source">Source object.</param>
        /// <returns>Property value.</returns>
        public static T GetPropertyValue<T>(this object source)
        {
            if (source == null) throw new ArgumentNullException("source");

            // Only non-public instance properties are searched, and types are matched by short
            // Name only, so two types with the same name in different namespaces both match.
            IEnumerable<PropertyInfo> properties = source.GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.PropertyType.Name == typeof(T).Name);
            if (properties.IsNotNull() && properties.Count() > 0)
            {
                // If several properties share the type, the first in reflection order wins, and
                // that order is not guaranteed.
                return (T)properties.First().GetValue(source,null);
            }
            return default(T);
        }

        /// <summary>
        /// Gets the value of the property by propertyname .
        /// </summary>
        /// <typeparam name="T">Property type.</typeparam>
        /// <param name="source">Source object.</param>
        /// <param name="property">Property name</param>
        /// <returns>Property value.</returns>
        public static T GetPropertyValue<T>(this object source, string property)
        {
            if (source == null) throw new ArgumentNullException("source");
            Type type = source.GetType();
            PropertyInfo[] properties = type.GetProperties();
            IEnumerable<PropertyInfo> sn = properties.Where(s => s.Name.Equals(property));
            // Public properties are searched first; non-public instance properties are only tried
            // when no public one has this exact, case-sensitive name.
            if (sn.Count() == 0)
            {
                properties = type.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance);
                sn = properties.Where(s => s.Name.Equals(property));
            }
            if (sn.Count() > 0)
            {
                object result = sn.First().GetValue(source, null);
                if (result.IsNull()) return default(T);
                // A null value returns default(T); a value of another type throws
                // InvalidCastException, as the cast is not caught here.
                return (T)result;
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Allows you to change the value of the property.
        /// </summary>
        /// <param name="source">Source object.</param>
        /// <param name="property">Property name.</param>
        /// <param name="value">New value.</param>
        /// <returns>Bool value.</returns>
        public static bool SetPropertyValue(this object source, string property, object value)
        {
            if (source == null) throw new ArgumentNullException("source");
            // Any failure, such as a read-only property or a value of the wrong type, is swallowed
            // and reported as false.
            try
            {
                Type type = source.GetType();
                PropertyInfo[] properties = type.GetProperties();
                IEnumerable<PropertyInfo> sn = properties.Where(s => s.Name.Equals(property));
                if (sn.Count() == 0)
                {
                    properties = type.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance);
                    sn = properties.Where(s => s.Name.Equals(property));
                }
                if (sn.Count() > 0)
                {
                    sn.First().SetValue(source, value, null);
                    return true;
                }
            }
            catch { }
            return false;
        }

        #region Null checking and nullable

        /// <summary>
        /// Object extension to check if is null. Object null checked by ==.
        /// </summary>
        /// <param name="o">Object</param>
        /// <returns>True if is null.</returns>
        public static bool IsNull(this object o)
        {
            return o == null;
        }

        /// <summary>
        /// Object extension to check if is not null. Object null checked by !=.
        /// </summary>
        /// <param name="o">Object</param>
        /// <returns>True if is not null.</returns>
        public static bool IsNotNull(this object o)
        {
            return o != null;
        }

	public static bool ToBool(this object o)
        { 
	    try
	    {
		// Null input throws inside the try and yields false. Matching is case-insensitive: "True",
		// "1" and "TAK" give true, anything else false.
		string d = o.ToString().ToLower();
		return ((d == "true") || (d == "1") || (d == "tak"));
	    }
	    catch 
	    {
		return false;
	    }
        }

        /// <summary>
        /// Converts to float (text in the invariant or current culture); 0 when it cannot.
        /// </summary>
        public static float ToFloat(this object o)
        {
            try
            {
                var text = o as string;
                if (text != null)
                {
                    float value;
                    if (float.TryParse(text, Globalization.NumberStyles.Float, Globalization.CultureInfo.InvariantCulture, out value)
                        || float.TryParse(text, out value))
                        return value;
                    return 0;
                }
                return Convert.ToSingle(o);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>Int (default 0 when convert fail).</returns>
        public static int ToInt(this object o)
        {
            try
            {
                // Null converts to 0, and text that is not a number or is out of Int32 range also
                // gives 0, so 0 cannot tell a real zero from a failure.
                return Convert.ToInt32(o);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>Long (default 0 when convert fail).</returns>
        public static long ToLong(this object o)
        {
            try
            {
                return Convert.ToInt64(o);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>Int? (default 0 when convert fail).</returns>
        public static Int32? ToNullableInt(this object o)
        {
            if(o == null)
            {
                return null;
            }
            // Only null gives null; unconvertible non-null input gives 0, not null.
            return o.ToInt();
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>Int (default 0 when convert fail).</returns>
        public static int ToInt(this object o, int defaultValue)
        {
            try
            {
                return Convert.ToInt32(o);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>Int64 (default 0 when convert fail).</returns>
        public static Int64 ToInt64(this object o)
        {
            try
            {
                return Convert.ToInt64(o);
            }
            catch
            {
                return 0;
            }
        }      

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>DateTime (default 0001/01/01 when convert fail).</returns>
        public static DateTime ToDateTime(this object o)
        {
            try
            {
                // Null converts to DateTime.MinValue, the same value returned on failure.
                return Convert.ToDateTime(o);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>DateTime?.</returns>
        public static DateTime? ToNullableDateTime(this object o)
        {
            try
            {
                DateTime dateTime = Convert.ToDateTime(o);
                // MinValue is treated as "no date", so both null and an explicit 0001-01-01 give
                // null.
                if (dateTime == DateTime.MinValue)
                {
                    return null;
                }
                return dateTime;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>DateTime (01/01/0001 when convert fail).</returns>
        public static DateTime ToDate(this string o)
        {
            try
            {
                // Expects exactly six digits YYMMDD, always taken as 20YY: "240315" gives
                // 2024-03-15. A null string throws inside the try and yields MinValue.
                if (o.Length != 6) return DateTime.MinValue;
                int year = int.Parse(o.Substring(0, 2)) + 2000;
                int month = int.Parse(o.Substring(2, 2));
                int day = int.Parse(o.Substring(4, 2));
                return new DateTime(year, month,day);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>Date in format RRMMDD.</returns>
        public static string ToDate(this DateTime o)
        {
            string year, month, day;
            try
            {
                // Only years 2000 to 2099 give a two-digit year: 2024-03-05 gives "240305"; 1999
                // gives "-1" and 2100 gives "100", breaking the six-character layout.
                year = (o.Year - 2000).ToString();
                if (year.Length == 1)
                    year = "0" + year;
                month = o.Month.ToString();
                if (month.Length == 1)
                    month = "0" + month;
                day = o.Day.ToString();
                if (day.Length == 1)
                    day = "0" + day;
                return year + month + day;
            }
            catch
            { 
                return string.Empty;
            }
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>Double (0 when convert failed).</returns>
        public static double ToDouble(this object o)
        {
            try
            {
                return Convert.ToDouble(o);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Object extension to convert typed data.
        /// </summary>
        /// <param name="o">Object.</param>
        /// <returns>Double (defaultValue when convert failed).</returns>
        public static double ToDouble(this object o, double defaultValue)
        {
            try
            {
                return Convert.ToDouble(o);
            }
            catch
            {
                return defaultValue;
            }
        }

        #endregion

        /// <summary>
        /// Get simple table with {string, string}.
        /// </summary>
        /// <param name="type">CS ENUM</param>
        /// <returns>Value/Name table.</returns>
        public static DataTable GetEnumTable(this Type type)
        {
            return GetEnumTable(type, false);
        }

        /// <summary>
        /// Get simple table with {string, string}.
        /// </summary>
        /// <param name="type">CS ENUM</param>
        /// <param name="withReplace">with"_" elements</param>
        /// <param name="withoutElements">elementy ktore maja wyjac z wyniku</param>
        /// <returns>Value/Name table.</returns>
        public static DataTable GetEnumTable(this Type type, bool withReplace, params string[] withoutElements)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Oid", typeof(string));
            table.Columns.Add("Name", typeof(string));
            // Enum.GetValues throws ArgumentException if type is not an enum; it is not caught
            // here.
            Array values = Enum.GetValues(type);
            foreach (Enum item in values)
            {
                // Excluded names are matched against the enum name before the underscore
                // replacement.
                if (withoutElements != null && withoutElements.Length > 0 && item.ToString().ContainsInTable(true, withoutElements))
                    continue;
                if(withReplace)
                    table.Rows.Add(new object[] { item.ToString().Replace("_", "-"), item.GetDescription() });
                else
                    table.Rows.Add(new object[] { item.ToString(),item.GetDescription() });
            }           
            return table;   
        }

        /// <summary>
        /// Get simple table with {int, string}.
        /// </summary>
        public static System.Data.DataTable GetEnumTable<T>(params string[] ignoreList)
            where T : struct
        {
            Type type = typeof(T);
            var dataTable = new System.Data.DataTable();
            // Unlike the non-generic overload, Oid holds the enum value itself, typed as T.
            dataTable.Columns.Add("Oid", type);
            dataTable.Columns.Add("Name", typeof(string));

            // Rows are sorted by description, not by value or declaration order.
            var enums = Enum.GetValues(type).Cast<T>().OrderBy(xe => (xe as Enum).GetDescription());
            bool isForCheck;
            foreach (T item in enums)
            {
                isForCheck = false;
                if (ignoreList != null)
                {
                    foreach (string ignore in ignoreList)
                    {
                        // An entry matches either the enum name or its description, ignoring case;
                        // a null entry in ignoreList throws NullReferenceException.
                        if (ignore.ToLower() == item.ToString().ToLower() || ignore.ToLower() == (item as Enum).GetDescription().ToLower())
                        {
                            isForCheck = true;
                            break;
                        }
                    }
                }
                if (isForCheck)
                {
                    isForCheck = false;
                    continue;
                }

                dataTable.Rows.Add(item, (item as Enum).GetDescription());
            }
            return dataTable;
        }

        /// <summary>
        /// Gets cs ENUM by string value (name or value before replace).
        /// </summary>
        /// <param name="type">CS ENUM</param>
        /// <param name="name">Value to search.</param>
        /// <returns>Appropriate element.</returns>
        public static Enum GetEnumByName(this Type type ,string name)
        {
            return GetEnumByName(type, name, false);
        }

        public static T GetEnumByName<T>(this string name) where T : struct
        {
            // The struct constraint admits non-enum value types, so the check is made at run time.
            if (!typeof(T).IsEnum) throw new Exception("Wskazany typ nie jest wyliczeniem!");
            object value = GetEnumByName(typeof(T), name);
            // An unknown name gives default(T), the enum's zero value, which cannot be told apart
            // from a real member with value 0.
            if (value != null) return (T)value;
            return default(T);
        }

        /// <summary>
        /// Gets cs ENUM by string value (name or value before replace).
        /// </summary>
        /// <param name="type">CS ENUM</param>
        /// <param name="name">Value to search.</param>
        /// <param name="withReplace">Search with replace "_".</param>
        /// <returns>Appropriate element.</returns>
        public static Enum GetEnumByName(this Type type, string name, bool withReplace)
        {
            Array values = Enum.GetValues(type);
            foreach (Enum item in values)
            {
                string valueToCheck = item.ToString();
                // The plain name is tried first, so the replaced form only matters for names that
                // contain "_". A null name throws NullReferenceException.
                if (name.ToLower() == valueToCheck.ToLower())
                {
                    return item;
                }
                if (withReplace)
                {
                    valueToCheck = valueToCheck.Replace("_", "-");
                }
                if (name.ToLower() == valueToCheck.ToLower())
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets element name by ElementNameAttribute.
        /// </summary>
        /// <returns>Element name to serialize.</returns>
        public static string GetElementName(this Type value)
        {
            ElementNameAttribute[] attributes = (ElementNameAttribute[])value.GetCustomAttributes(typeof(ElementNameAttribute), false);
            if (attributes.Length > 0)
                return attributes[0].Name;
            // Falls back to the full type name with namespace when the attribute is missing.
            return value.ToString();
        }

        /// <summary>
        /// Gets dictionary with ENUM name value and plural name.
        /// </summary>
        /// <returns>[ENUM name value, Plural name]</returns>
        public static IDictionary<string, string> GetEnumDictionaryPluralName(this Type type, bool withReplace)
        {
            IDictionary<string, string> dictionary = new Dictionary<string, string>();
            Array values = Enum.GetValues(type);
            foreach (Enum item in values)
            {
                if (withReplace)
                    dictionary.Add(item.ToString().Replace("_", "-"), item.GetPluralName());
                else
                    dictionary.Add(item.ToString(), item.GetPluralName());
            }
            return dictionary;
        }

        /// <summary>
        /// Gets cs ENUM by attribute ElementNameAttribute.
        /// </summary>
        /// <param name="type">CS ENUM</param>
        /// <param name="value">Value to search.</param>
        /// <returns>Appropriate element.</returns>
        public static Enum GetEnumByElementNameAttributeString(this Type type, string value)
        {
            try
            {
                // GetMembers returns public members only, so only the enum's named constants are
                // checked. Attribute names are compared with case.
                foreach (MemberInfo tmp in type.GetMembers())
                {
                    if (tmp.MemberType == MemberTypes.Field)
                    {
                        FieldInfo FieldInfo = (FieldInfo)tmp;
                        ElementNameAttribute[] attributes = (ElementNameAttribute[])FieldInfo.GetCustomAttributes(typeof(ElementNameAttribute), false);
                        if (attributes.Length > 0 && attributes[0].Name == value)
                        {
                            // Parsing by field name gives the member with that exact name, even
                            // when several members share one value.
                            return (Enum)Enum.Parse(type, FieldInfo.Name);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Gets cs ENUM by string value (name or value before replace).
        /// </summary>
        /// <param name="type">CS ENUM</param>
        /// <param name="value">Value to search.</param>
        /// <returns>Appropriate element.</returns>
        public static Enum GetEnumByNameString(this Type type, string value)
        {
            try
            {
                foreach (MemberInfo tmp in type.GetMembers())
                {
                    if (tmp.MemberType == MemberTypes.Field)
                    {
                        FieldInfo FieldInfo = (FieldInfo)tmp;
                        // The name comparison ignores case; a null value throws and is swallowed,
                        // giving null.
                        if (FieldInfo.Name.ToString().ToLower() == value.ToLower())
                        {
                            return (Enum)Enum.Parse(type, FieldInfo.Name);
                        }
                    }
                }
            }
            catch
            {
            }
            return null;
        }
    }
}
