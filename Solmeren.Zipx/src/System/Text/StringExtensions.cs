using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace System.Text
{
    public static class StringExtensions
    {
        #region Svg Text
        private static string getDateName(string dateString, string datePrefix)
        {
            // Parsing uses the current culture and throws a FormatException on text it cannot read
            // as a date.
            DateTime dtTemp = Convert.ToDateTime(dateString);
            // Month runs 1 to 12 but the array is zero-based, so March (3) reads index 2 and gets
            // its genitive name.
            string monthName = System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[dtTemp.Month - 1];

            // The prefix comes first, then day, month name, year and "r.", for example prefix, 5,
            // month name, 2010, "r.".
            return string.Format("{3} {0} {1} {2} r.", dtTemp.Day, monthName, dtTemp.Year, datePrefix);
        }

        /// <summary>
        /// Konwertuje do postaci 2010-01-10
        /// </summary>
        private static string ToShortDateStringPL(this DateTime date)
        {
            // Padding keeps fixed widths, so 5 January 2010 gives "2010-01-05".
            return string.Format("{0}-{1}-{2}", date.Year.ToString().PadLeft(4, '0'),
                                                date.Month.ToString().PadLeft(2, '0'),
                                                date.Day.ToString().PadLeft(2, '0'));
        }

        /// <summary>
        /// Metoda generuje losowy ciąg znaków dla metody extenson: "text"
        /// </summary>
        /// <param name="text">Tekst, dla którego wywoływana jest metoda (nieużywany)</param>
        /// <param name="size">Określa ilość znaków w wygenerowanym tekście</param>
        /// <param name="stringCase">Określa wielkość generowanego tekstu (enum)</param>
        public static string GetRandomString(this string text, int size, StringCase stringCase)
        {
            return GetRandomString(text, size, stringCase, false, string.Empty, 0);
        }

        /// <summary>
        /// Metoda generuje losowy ciąg znaków dla metody extenson: "text"
        /// </summary>
        /// <param name="text">Tekst, dla którego wywoływana jest metoda (nieużywany)</param>
        /// <param name="size">Określa ilość znaków w wygenerowanym tekście</param>
        /// <param name="stringCase">Określa wielkość generowanego tekstu (enum)</param>
        /// <param name="withDelimiter">Określa czy tekst wynikowy ma mieć znaki dzielenia/podziały tekstu (default: '-')</param>
        /// <param name="delimiter">Znak dzielenia (domyślnie '-')</param>
        /// <param name="delimiterCount">Określa ile znaków ma pojawić sie przed znakami dzielenia</param>
        public static string GetRandomString(this string text, int size, StringCase stringCase, bool withDelimiter, string delimiter, int delimiterCount)
        {
            string final = string.Empty;

            StringBuilder builder = new StringBuilder();
            RandomNumberGenerator random = RandomNumberGenerator.Create();
            byte[] buffer = new byte[1];

            char ch;
            int i;

            //losowanie znaków A-Z
            for (i = 0; i < size; i++)
            {
                do
                {
                    // Bytes 234 to 255 are redrawn because 234 is 9 × 26. Every letter then has
                    // exactly nine source values. Without the loop, A to V would come up more
                    // often.
                    random.GetBytes(buffer);
                } while (buffer[0] >= 234);
                // 65 is 'A', so byte 27 gives 27 % 26 = 1, which is 'B'. The builder only ever
                // holds A to Z.
                ch = Convert.ToChar(buffer[0] % 26 + 65);
                builder.Append(ch);
            }

            switch (stringCase)
            {
                case StringCase.Lower: final = builder.ToString().ToLower(); break;
                // The builder is already uppercase, so Upper and the default case return the same
                // text.
                case StringCase.Upper: final = builder.ToString().ToUpper(); break;
                default: final = builder.ToString(); break;
            }

            //generowanie z znakami dzielenia 
            if (withDelimiter)
            {
                string s = string.Empty;
                // A null or empty delimiter falls back to "-".
                if (string.IsNullOrEmpty(delimiter)) delimiter = "-";

                // The counter puts a delimiter before the next character once it reaches zero.
                // With count 3, "ABCDEFG" becomes "SOLMEREN-DEF-G". A count of 0 puts one
                // delimiter at the front only, and a negative count puts none.
                int tmpValue = delimiterCount;
                foreach (char c in final)
                {
                    if (tmpValue == 0)
                    {
                        tmpValue = delimiterCount;
                        s += delimiter;
                    }
                    s += c;
                    tmpValue--;
                }
                final = s;
            }

            return final;
        }
        #endregion

        #region String extensions
        /// <summary>
        /// Implementacja: Convert.ToInt32(string)
        /// </summary>
        internal static int ToInt(this string value)
        {
            try
            {
                // Any conversion failure, such as bad format or overflow, yields 0. A null value
                // also gives 0.
                return Convert.ToInt32(value);
            }
            catch { return 0; }
        }

        /// <summary>
        /// Implementacja: Convert.ToBoolean(string)
        /// </summary>
        internal static bool ToBoolean(this string value)
        {
            try
            {
                // Only "true" or "false" are accepted, in any letter case. Anything else, and
                // null, gives false.
                return Convert.ToBoolean(value);
            }
            catch { return false; }
        }
        #endregion
    }
}
