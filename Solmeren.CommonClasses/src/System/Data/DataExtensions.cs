using System;
using System.Data;
using System.Linq;

namespace System.Data {
    public static class DataExtensions {

        /// <summary>
        /// "AllowDBNull", "Caption", "DataType", "DateTimeMode", "DefaultValue", "MaxLength", "Namespace", "Prefix", "ReadOnly", "Unique"
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public static DataColumn Copy(this DataColumn dc) {

            
            // Copies only the listed settings. AutoIncrement is always off, and the new column
            // belongs to no table until it is added to one.
            return new DataColumn(dc.ColumnName) {
                AutoIncrement = false,
                AllowDBNull = dc.AllowDBNull,
                Caption = dc.Caption,
                DataType = dc.DataType,
                DateTimeMode = dc.DateTimeMode,
                DefaultValue = dc.DefaultValue,
                MaxLength = dc.MaxLength,
                Namespace = dc.Namespace,
                Prefix = dc.Prefix,
                ReadOnly = dc.ReadOnly,
                Unique = dc.Unique
            };
        }

        /// <summary>
        /// Matched by column name. The target must have every source column, or the indexer throws.
        /// </summary>
        public static void Copy(this DataRow source, DataRow target) {
            foreach (DataColumn c in source.Table.Columns) {
                target[c.ColumnName] = source[c.ColumnName];
            }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="dr">The dr.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="nullValue">The null value.</param>
        public static T GetValue<T>(this DataRow dr,string columnName, T nullValue) {
            // nullValue is returned only when the column is absent. DBNull in an existing column
            // goes through Field<T>, which gives null for nullable types and throws for
            // non-nullable value types.
            if (dr.Table != null && dr.Table.Columns.Contains(columnName)) {
                return dr.Field<T>(columnName);
            }
            return nullValue;
        }
    }
}
