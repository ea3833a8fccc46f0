/*
 * Extension helpers for DateTime: emptiness and range checks, Polish date text, quarter and month
 * arithmetic, and month names. QuarterOfDate tests the date part against each quarter's start and
 * end through IsBetween, and DatesInQuarter and QuartersOfDates build on QuarterOfDate. The
 * GetDateName overloads chain down to the three-argument form. To read genitive month names, the
 * text methods briefly switch the thread culture to pl-PL and then restore the previous one. The
 * range checks treat null or DateTime.MinValue bounds as missing.
 */
using System;
using System.Globalization;
using System.Threading;
using Solmeren.Common.Enumerations;


namespace System
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Czy data jest zerowa
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsEmpty(this DateTime date)
        {
            // result stays false unless a branch sets it, so an exception from either string
            // conversion leaves the date counted as not empty.
            bool result = false;
            try
            {
                // Three dates count as empty: DateTime.MinValue and the values ToDateTime gives
                // for the two strings below. The test is full DateTime equality, so the time of
                // day must match as well.
                if (date == DateTime.MinValue)
                {

                    result = true;
                }
                else if (date == "1900-01-01".ToDateTime())
                {
                    result = true;
                }
                else if (date == "0000-01-01".ToDateTime())
                {
                    result = true;
                }
            }
            catch { }

            return result;
        }

        public static bool IsNotEmpty(this DateTime date)
        {
            return !date.IsEmpty();
        }

        /// <summary>
        /// Bounds are inclusive, and a bound that is null or DateTime.MinValue counts as absent,
        /// which leaves a one-sided test. With both bounds absent the result is false. Example: now
        /// 2014-05-10, from 2014-01-01 and to null give from &lt;= now, so the result is true.
        /// </summary>
        public static bool IsBetween(this DateTime now, DateTime? from, DateTime? to)
        {
            if (from != null && from != DateTime.MinValue && to != null && to != DateTime.MinValue)
            {
                if (to >= now && from <= now)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (from != null && from != DateTime.MinValue)
            {
                if (from <= now)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (to != null && to != DateTime.MinValue)
            {
                if (to >= now)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Differs from IsBetween by treating some missing bounds as open. Both null gives true,
        /// and from at MinValue with to at MinValue or MaxValue also gives true. Every other case
        /// is passed on to IsBetween.
        /// </summary>
        public static bool IsBetween2(this DateTime now, DateTime? from, DateTime? to)
        {
            if (from == null && to == null)
            {
                return true;
            }

            if (from != null && from == DateTime.MinValue && to != null && (to == DateTime.MinValue || to == DateTime.MaxValue))
            {
                return true;
            }
            // With from at MinValue and a real upper bound, only the upper bound is checked. A to
            // equal to MaxValue never reaches this test, because the previous one has already
            // returned.
            if (from != null && from == DateTime.MinValue && to != null && to != DateTime.MinValue)
            {
                if (to >= now)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }


            return now.IsBetween(from, to);
        }


        /// <summary>
        /// Like DateTime.Compare: less than zero when date is earlier than other, zero when equal,
        /// more than zero when later.
        /// </summary>
        public static int CompareDateTime(this DateTime date, DateTime other)
        {
            return DateTime.Compare(date, other);
        }

        /// <summary>
        /// Zwraca datę w formacie "2014-01-01"
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string ToShortDateStringPL(this DateTime date)
        {
            // The year is not padded, so year 5 gives "5-03-07", while month and day always have
            // two digits.
            return string.Format("{0}-{1}-{2}", date.Year,
                date.Month.ToString().PadLeft(2, '0'),
                date.Day.ToString().PadLeft(2, '0'));
        }

        public static string ToShortDateTimeStringPL(this DateTime date)
        {
            // Hour runs from 0 to 23, so this is 24-hour time, and seconds are dropped: 2014-03-07
            // 09:05:30 gives "2014-03-07 09:05".
            return string.Format("{0} {1}:{2}", date.ToShortDateStringPL(),
                date.Hour.ToString().PadLeft(2, '0'),
                date.Minute.ToString().PadLeft(2, '0'));
        }

        public static string ToShortDateTimeStringPLOrEmpty(this DateTime date)
        {
            // MinValue and MaxValue stand for no date and produce an empty string.
            if (date != System.DateTime.MinValue && date != System.DateTime.MaxValue)
            {
                return string.Format("{0} {1}:{2}", date.ToShortDateStringPL(),
                    date.Hour.ToString().PadLeft(2, '0'),
                    date.Minute.ToString().PadLeft(2, '0'));
            }
            return "";
        }

        public static string ToShortDateStringPLOrEmpty(this DateTime date)
        {
            if (date != System.DateTime.MinValue && date != System.DateTime.MaxValue)
            {
                return string.Format("{0}-{1}-{2}", date.Year,
                    date.Month.ToString().PadLeft(2, '0'),
                    date.Day.ToString().PadLeft(2, '0'));
            }
            return "";
        }



        public static string GetDateName(this DateTime date)
        {
            // Passes through the yyyy-MM-dd text and ToDateTime, and that text carries no time of
            // day. The prefix used is "dnia".
            return date.ToShortDateStringPL().ToDateTime().GetDateName("dnia");
        }

        public static string GetDateName(this DateTime date, string datePrefix)
        {
            return date.GetDateName(datePrefix, "r.");
        }

        /// <summary>
        /// Example: 2014-03-07 with prefix "dnia" and postfix "r." gives "dnia 7 marca 2014 r.".
        /// The day is not padded.
        /// </summary>
        public static string GetDateName(this DateTime date, string datePrefix, string datePostfiks)
        {
            // DateTimeFormatInfo.CurrentInfo reads the current thread culture, so the culture is
            // switched only when its name differs from the pl-PL culture's. It is restored
            // straight after the lookup.
            var cultureBefore = Thread.CurrentThread.CurrentCulture;
            var culture = new CultureInfo("pl-Pl");
            if (culture.Name != cultureBefore.Name) Thread.CurrentThread.CurrentCulture = culture;
            // MonthGenitiveNames is zero-based, hence Month - 1.
            string monthName = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];
            if (culture.Name != cultureBefore.Name) Thread.CurrentThread.CurrentCulture = cultureBefore;

            return string.Format("{3} {0} {1} {2} {4}",
                date.Day,
                monthName,
                date.Year,
                datePrefix,
                datePostfiks);
        }

        public static string GetDateTimeName(this DateTime date, string datePrefix)
        {
            var cultureBefore = Thread.CurrentThread.CurrentCulture;
            var culture = new CultureInfo("pl-Pl");
            if (culture.Name != cultureBefore.Name) Thread.CurrentThread.CurrentCulture = culture;
            string monthName = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];
            if (culture.Name != cultureBefore.Name) Thread.CurrentThread.CurrentCulture = cultureBefore;

            // Example: 2014-03-07 09:05 with prefix "dnia" gives "dnia 7 marca 2014 r. g.09:05".
            // There is no space after "g.".
            return string.Format("{3} {0} {1} {2} r. g.{4}:{5}",
                date.Day,
                monthName,
                date.Year,
                datePrefix,
                date.Hour.ToString().PadLeft(2, '0'),
                date.Minute.ToString().PadLeft(2, '0')
                );
        }

        public static bool DatesInQuarter(DateTime dFrom, DateTime dTo, int quarter)
        {
            int qF = DateTimeExtensions.QuarterOfDate(dFrom);
            int qT = DateTimeExtensions.QuarterOfDate(dTo);

            // Only quarter numbers are compared, so the years of dFrom and dTo play no part.
            // Quarter 2 with dates in February and August gives 1 <= 2 <= 3, so true.
            return (quarter >= qF && quarter <= qT);
        }

        /// <summary>
        /// Returns 1–4. Quarter ends are midnight on the last day, so only the date part is
        /// compared and any time on 31 Mar, 30 Jun, 30 Sep or 31 Dec stays in its quarter.
        /// </summary>
        public static int QuarterOfDate(DateTime dDate)
        {
            int year = dDate.Year;

            for (int i = 1; i <= 4; i++)
            {
                // Quarter starts and ends are midnight values. In year 1 the first start equals
                // DateTime.MinValue, which IsBetween treats as absent, but the upper bound alone
                // still places a first-quarter date in quarter 1.
                if (dDate.Date.IsBetween(GetStartOfQuarter(i, year), GetEndOfQuarter(i, year)))
                {
                    return i;
                }
            }

            return 0;
        }

        public static DateTime GetStartOfQuarter(int quarter, int year)
        {
            switch (quarter)
            {
                case 1:
                    return new DateTime(year, 1, 1);
                case 2:
                    return new DateTime(year, 4, 1);
                case 3:
                    return new DateTime(year, 7, 1);
                case 4:
                    return new DateTime(year, 10, 1);
                default:
                    // A quarter outside 1–4 yields DateTime.MinValue rather than an exception.
                    return DateTime.MinValue;
            }
        }

        public static DateTime GetEndOfQuarter(int quarter, int year)
        {
            // Each end is the last day of the quarter at midnight, not its last moment. A quarter
            // outside 1–4 yields DateTime.MinValue.
            switch (quarter)
            {
                case 1:
                    return new DateTime(year, 3, 31);
                case 2:
                    return new DateTime(year, 6, 30);
                case 3:
                    return new DateTime(year, 9, 30);
                case 4:
                    return new DateTime(year, 12, 31);
                default:
                    return DateTime.MinValue;
            }
        }

        public static bool DatesInMonth(DateTime dFrom, DateTime dTo, int month)
        {
            int mF = dFrom.Month;
            int mT = dTo.Month;

            // As in DatesInQuarter, only month numbers are compared and years are ignored: months
            // 3 to 7 include month 5.
            return (month >= mF && month <= mT);
        }

        public static DateTime GetStartOfMonth(int month, int year)
        {
            // A year outside 1–9999 still makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            if (month >= 1 && month <= 12) return new DateTime(year, month, 1);
            return DateTime.MinValue;
        }

        public static DateTime GetEndOfMonth(int month, int year)
        {
            switch (month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    return new DateTime(year, month, 31);
                case 4:
                case 6:
                case 9:
                case 11:
                    return new DateTime(year, month, 30);
                case 2:
                    // February follows IsLeapYear: 2000 gives the 29th and 1900 the 28th. Months
                    // outside 1–12 fall through to DateTime.MinValue.
                    if (DateTimeExtensions.IsLeapYear(year)) return new DateTime(year, 2, 29);
                    return new DateTime(year, 2, 28);

            }
            return DateTime.MinValue;
        }

        public static bool IsLeapYear(int year)
        {
            // Gregorian rule: a year is leap if divisible by 4 but not by 100, or if divisible by
            // 400. So 2024 and 2000 are leap years and 1900 is not.
            return (year % 4 == 0 && year % 100 != 0) || year % 400 == 0;
        }

        public static string QuartersOfDates(DateTime dF, DateTime dT)
        {
            string qF = DateTimeExtensions.QuarterOfDate(dF).ArabicToRoman();
            string qT = DateTimeExtensions.QuarterOfDate(dT).ArabicToRoman();

            // Equal quarters give a single numeral; different ones are joined by " - ".
            return (qF != qT) ? string.Format("{0} - {1}", qF, qT) : qF;
        }

        public static string MonthsOfDates(DateTime dF, DateTime dT)
        {
            string mF = dF.Month.ArabicToRoman();
            string mT = dT.Month.ArabicToRoman();

            // Months are joined the same way, and years are ignored.
            return (mF != mT) ? string.Format("{0} - {1}", mF, mT) : mF;
        }

        public static string GetPolishMonthGenitiveName(int month)
        {
            // Reads the Month enum's GenetiveNameAttribute and lowercases it. Outside 1–12 the
            // cast is skipped and an empty string is returned.
            if (month >= 1 && month <= 12) return ((Month)month).GetGenetiveName().ToLower();
            return "";
        }

        public static DateTime SQLServerDateTime(DateTime date)
        {
            // 1753-01-01 is the earliest value the SQL Server datetime type accepts. Earlier
            // dates, DateTime.MinValue included, are raised to it, and later dates pass unchanged.
            DateTime dt = new DateTime(1753, 1, 1);
            if (date < dt)
            {
                return dt;
            }
            else
            {
                return date;
            }
        }

        public static String PolishMonthsOfDates(DateTime dFrom, DateTime dTo)
        {
            if (dFrom.Month != dTo.Month)
            {
                // Each name is the Month member's DescriptionAttribute text, or its name when it
                // has none, lowercased. Only month numbers are compared, so the same month in
                // different years gives one name.
                return String.Format("{0} - {1}", ((Month)dFrom.Month).GetDescription().ToLower(), ((Month)dTo.Month).GetDescription().ToLower());
            }
            else
            {
                return ((Month)dFrom.Month).GetDescription().ToLower();
            }
        }
        /// <summary>
        /// Nazwy miesiecy - w mianowniku
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        public static String PolishMonthNameUpperFirst(int month)
        {
            // Outside 1–12 the switch matches nothing and an empty string is returned.
            switch (month)
            {
                case 1:
                    return "Styczeń";
                case 2:
                    return "Luty";
                case 3:
                    return "Marzec";
                case 4:
                    return "Kwiecień";
                case 5:
                    return "Maj";
                case 6:
                    return "Czerwiec";
                case 7:
                    return "Lipiec";
                case 8:
                    return "Sierpień";
                case 9:
                    return "Wrzesień";
                case 10:
                    return "Październik";
                case 11:
                    return "Listopad";
                case 12:
                    return "Grudzień";
            }
            return "";
        }

    }
}
