/*
 * Two small helpers. GetDateName formats a date string as prefix, day, genitive month name from
 * the current culture, year and " r.". ClearMemory calls the shared memory-clearing routine, pumps
 * pending window messages in GUI applications, and ignores any exception.
 */
namespace Solmeren.Security.SBXML.Common
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using Solmeren.Common;
    using Solmeren.CommonClasses;

    internal static class CommonExtensions
    {
        public static string GetDateName(this string dateString, string datePrefix)
        {
            // Parsed with the current culture; a string that cannot be parsed throws
            // FormatException to the caller.
            DateTime date = Convert.ToDateTime(dateString);
            string monthRecord = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];
            return string.Format("{3} {0} {1} {2} r.", date.Day, monthRecord, date.Year, datePrefix);
        }

        public static void ClearMemory()
        {
            // The empty catch below means any failure here is silently ignored.
            try
            {
                Solmeren.Common.Utils.ClearMemory();
                if (AssemblyInformation.IsGuiApplication)
                {
                    Application.DoEvents();
                }
            }
            catch
            { }
        }
    }
}
