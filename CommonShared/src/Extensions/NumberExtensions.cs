using System;

namespace CommonShared.Extensions
{
    /// <summary>
    /// Conversions of numbers for the formatting controls and the spreadsheet export.
    /// </summary>
    public static class NumberExtensions
    {
        public static decimal ToDecimal(this double value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// The value as a decimal, negative values taken as 0 (for spin editors that do not go
        /// below zero).
        /// </summary>
        public static decimal ToDecimalUnsigned(this double value)
        {
            return value < 0 ? 0m : Convert.ToDecimal(value);
        }

        /// <summary>
        /// Spreadsheet column letters of a 1-based column number: 1 is A, 26 Z, 27 AA.
        /// </summary>
        public static string GetExcelColumnName(this int columnNumber)
        {
            var name = string.Empty;
            while (columnNumber > 0)
            {
                int modulo = (columnNumber - 1) % 26;
                name = Convert.ToChar('A' + modulo) + name;
                columnNumber = (columnNumber - modulo) / 26;
            }
            return name;
        }
    }
}
