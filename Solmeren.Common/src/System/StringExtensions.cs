using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;

namespace System 
{
    /// <summary>
    /// Extensions for string class
    /// </summary>
    public static class StringExtensions
    {
        #region Format

        /// <summary>
        /// Formats the string value by passing parameters into special format
        /// </summary>
        /// <param name="format">The format (ex. {0} {1})</param>
        /// <param name="args">The parameters for format string</param>
        /// <returns></returns>
        public static string FormatString(this string format, params object[] args)
        {
            var result = format;
            // When args is null or empty, the format is returned as it is, so literal braces
            // survive; with arguments, unbalanced braces make string.Format throw.
            if (format.IsNotNullOrEmpty() && args.IsNotNull() && args.Length > 0)
            {
                result = string.Format(format, args);
            }
            return result;
        }

        #endregion

        #region Remove

        /// <summary>
        /// Removes the illegal characters for windows and linux system.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string RemoveIllegalCharacters(this string text)
        {
            if (text.IsNotNullOrEmpty())
            {
                text = text.Remove("/", "?", "<", ">", ":", "*", "|", "\"");
            }
            return text;
        }

        #endregion

        #region Regex

        #region IsMatch

        /// <summary>
        /// Determines whether the specified text is match.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="pattern">The pattern.</param>
        /// <returns>
        ///   <c>true</c> if the specified text is match; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsMatch(this string text, string pattern)
        {
            return (Regex.IsMatch(text, pattern));
        }

        #endregion

        #region ToUrl

        /// <summary>
        /// Converts to url.
        /// </summary>
        /// <param name="urlText">The URL text.</param>
        /// <returns></returns>
        public static Uri ToUrl(this string urlText)
        {
            if (urlText.IsNotNullOrEmpty())
            {
                return new Uri(urlText);
            }
            return null;
        }

        #endregion

        #endregion

        #region Convert

        #region FromHex

        /// <summary>
        /// Converts the hex code to color.
        /// </summary>
        /// <param name="hexColor">Color of the hex.</param>
        /// <returns></returns>
        public static Color FromHex(this string hexColor)
        {
            if (hexColor.IsNotNull())
            {
                // The "#" prefix is added when missing, so "FF0000" and "#FF0000" give the same
                // colour. ColorTranslator.FromHtml also accepts named colours, and those would
                // fail once the "#" is added.
                if (!hexColor.StartsWith("#"))
                {
                    hexColor = "#" + hexColor;
                }
                return ColorTranslator.FromHtml(hexColor);
            }
            else
            {
                // Null gives black. An empty string is not null and goes on to FromHtml as "#".
                return Color.Black;
            }
        }

        #endregion

        #region ToHex
        /// <summary>
        /// Converts the color to hex.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns></returns>
        public static string ToHex(this Color color)
        {
            return ColorTranslator.ToHtml(color);
        }

        #endregion

        #endregion

        #region Trim

        /// <summary>
        /// Trims the specified text to specified length.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="length">The length.</param>
        /// <param name="addDots">if set to <c>true</c> [add dots].</param>
        /// <returns></returns>
        public static string TrimTo(this string text, int length, bool addDots)
        {
            if (text.IsNotNullOrEmpty())
            {
                // Clone returns the same instance for strings; the copy here is only by value of
                // the immutable string.
                var trimmed = text.Clone().ToString();

                if (trimmed.Length > length)
                {
                    trimmed = trimmed.Substring(0, length);

                    if (addDots)
                    {
                        // The ellipsis is added after cutting, so the result is length + 1
                        // characters long.
                        trimmed += "…";
                    }
                }

                return trimmed;
            }
            // Null input returns empty, not null.
            return string.Empty;
        }

        /// <summary>
        /// Trims the start spaces.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string TrimStartSpaces(this string text)
        {
            if (text.IsNotNullOrEmpty())
            {
                // Normal spaces, no-break spaces (160) and tabs (9) are stripped one character at
                // a time until another character is found.
                while (text.StartsWith(" ") ||
                    text.StartsWith(char.ConvertFromUtf32(160)) ||
                    text.StartsWith(char.ConvertFromUtf32(9)))
                {
                    text = text.Substring(1);
                }
            }
            return text;
        }

        #endregion

        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var knownKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                // HashSet.Add returns false for a key already seen, so only the first element with
                // each key is yielded, in source order. Evaluation is deferred.
                if (knownKeys.Add(keySelector(element)))
                    yield return element;
            }
        }

        #region Simplify

        /// <summary>
        /// Removes white chars (like new line, etc. Leaves one space).
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public static string RemoveWhiteChars(this string source)
        {
            return source.RemoveWhiteChars(false);
        }

        /// <summary>
        /// Removes new lines, multi spaces, etc.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="keepSpaces">In given string just remove new line chars instead of replacing them into empty string.</param>
        /// <returns></returns>
        public static string RemoveWhiteChars(this string source, bool keepSpaces)
        {
            if (source != null)
            {
                source = source.Remove("\t");
                source = source.Remove("\n");

                // The loop repeats until no double spaces remain, because one Replace pass turns
                // four spaces into two.
                while (source.Contains("  "))
                {
                    source = source.Replace("  ", " ");
                }
                if (!keepSpaces)
                {
                    // By default every space is removed. Only tabs and line feeds are removed
                    // before that, so carriage returns stay.
                    source = source.Remove(" ");
                }
            }
            return source;
        }

        class NumberParts
        {
            public int NumberPart { get; set; }

            public string StringPart { get; set; }
        }
        /// <summary>
        /// Gets the NumberParts: NumberPart and StringPart from given string, NumberPart zero if there is no number.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        static NumberParts GetNumberParts(string number)
        {
            // Every character is tested on its own, so digits from anywhere are joined together:
            // "1A2" gives NumberPart 12 and StringPart "A". A non-digit character, including a
            // minus sign or a space, goes to StringPart.
            var numberPart = string.Empty;
            var stringPart = string.Empty;
            foreach (var singleChar in number)
            {
                if (singleChar.ToString().IsInteger())
                {
                    numberPart = string.Concat(numberPart, singleChar);
                }
                else
                {
                    stringPart = string.Concat(stringPart, singleChar);
                }
            }

            // With no digits, numberPart stays empty and NumberPart is whatever ToInt returns for
            // an empty string, which the summary above says is zero.
            return new NumberParts()
            {
                NumberPart = numberPart.ToInt(),
                StringPart = stringPart
            };
        }

        static IEnumerable<NumberParts> GetNumbersParts(IEnumerable<string> numbers)
        {
            var result = new List<NumberParts>();

            foreach (var number in numbers)
            {
                result.Add(GetNumberParts(number));
            }
            return result;
        }
        /// <summary>
        /// Compares the NumberParts.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        static bool CompareNumberParts(NumberParts x, NumberParts y)
        {
            if (x != null && y != null)
            {
                // If both digit parts are positive, the numbers must be equal with letters rising
                // by one ("12A", "12B"), or the numbers must rise by one whatever the letters are
                // ("12A", "13").
                if (x.NumberPart > 0 && y.NumberPart > 0)
                {
                    if (x.NumberPart == y.NumberPart)
                    {
                        if (x.StringPart.IsNotNullOrEmpty() && y.StringPart.IsNotNullOrEmpty())
                        {
                            var dx = x.StringPart.ConvertStringDec();
                            var dy = y.StringPart.ConvertStringDec();

                            // Letters rise by one when ConvertStringDec of the second is one more,
                            // for example "A"=1 and "B"=2. Because multi-letter parts are scored
                            // only by their last letter, "AZ" (52) followed by "BA" (53) also
                            // counts as consecutive.
                            if (dx + 1 == dy)
                            {
                                return true;
                            }
                        }
                    }
                    else if (x.NumberPart + 1 == y.NumberPart)
                    {
                        return true;
                    }
                }
                else if (x.StringPart.IsNotNullOrEmpty() && y.StringPart.IsNotNullOrEmpty())
                {
                    var dx = x.StringPart.ConvertStringDec();
                    var dy = y.StringPart.ConvertStringDec();

                    if (dx + 1 == dy)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Check if its consecutive numbers, but can be with some letters.
        /// </summary>
        /// <param name="numbers">The numbers.</param>
        /// <returns></returns>
        public static bool IsConsecutiveNumbers(this IEnumerable<string> numbers)
        {
            // An empty or null sequence counts as not consecutive. A single item counts as
            // consecutive, because no pair is ever compared.
            if (numbers != null && numbers.Count() > 0)
            {
                // When every entry parses as Int32, the whole sequence goes to the integer
                // overload. Any entry with letters, or any empty entry, sends all of them to the
                // digit/letter split below.
                var correctnumbers = numbers.Where(x => !x.IsInteger()).Count() == 0;
                if (correctnumbers)
                {
                    return numbers.Select(x => x.ToInt()).IsConsecutiveNumbers();
                }
                else
                {
                    // Each entry is split into its digits and its other characters, and neighbours
                    // are compared pairwise in the given order; the list is never sorted.
                    var parts = GetNumbersParts(numbers).ToArray();
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (i > 0)
                        {
                            if (!CompareNumberParts(parts[i - 1], parts[i]))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether the specified text is integer.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        ///   <c>true</c> if the specified text is integer; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInteger(this string text)
        {
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    Convert.ToInt32(text);
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Removes the duplicate characters from the end of the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="character">The character.</param>
        /// <returns></returns>
        public static string RemoveDuplicateCharacters(this string text, char character)
        {
            if (text.IsNotNullOrEmpty() && text.Length > 1)
            {
                var result = string.Copy(text);
                var searchForS = string.Concat(character.ToString(), character.ToString());
                if (result.EndsWith(searchForS))
                {
                    // One trailing character is dropped and the call recurses until the text no
                    // longer ends with two of the same character. "solmeren!!!" becomes
                    // "solmeren!".
                    result = result.Substring(0, result.Length - 1);
                    return result.RemoveDuplicateCharacters(character);
                }
                else
                {
                    return result;
                }
            }
            return text;
        }
        /// <summary>
        /// Removes whitespaces.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string CollapseSpaces(this String value)
        {
            // \s already matches no-break spaces in .NET regex, so the next line usually finds
            // nothing to replace.
            String s = Regex.Replace(value, @"\s+", string.Empty); //remove spaces
            // This Replace puts a NUL character (char 0) in place of each no-break space; it does
            // not delete them.
            s = s.Replace((char)160, (char)0);//remove third type of space (unbreakingspace)
            return s;
        }
        /// <summary>
        /// Counts the specified char or string.
        /// </summary>
        /// <param name="s">The string to search in.</param>
        /// <param name="c">The strin or char to search for.</param>
        /// <returns></returns>
        public static int CountChar(this string s, string c)
        {
            // Only the first character of c is counted; an empty c throws.
            return CountChar(s, c[0]);
        }
        /// <summary>
        /// Counts the specified char or string.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="c">The c.</param>
        /// <returns></returns>
        public static int CountChar(this string s, char c)
        {
            int index = 0;
            int counter = 0;
            // Index moves one past each match, so every occurrence is counted once; a null s
            // throws.
            while ((index = s.IndexOf(c, index)) != -1)
            {
                counter++;
                index++;
            }
            return counter;
        }
        #endregion

        #region Data

        /// <summary>
        /// Gets the date by name.
        /// </summary>
        /// <param name="dateName">Name of the date.</param>
        /// <returns></returns>
        public static DateTime GetDateByName(this string dateName)
        {
            if (!string.IsNullOrEmpty(dateName))
            {
                try
                {
                    // The expected input is "day monthname year", with optional "z dnia" and "r."
                    // around it. After they are removed, a single space must separate the parts,
                    // because Split(' ') would turn a double space into an empty token.
                    string newDateName = dateName.Remove("z dnia", "r.").Trim();
                    // Tokens are used by position: index 0 is the day, 1 the month and 2 the year.
                    // Fewer than three tokens throws, and the catch below turns that into
                    // DateTime.Now.
                    string[] d = newDateName.Split(' ');

                    string dateText = string.Empty;

                    // Year
                    dateText += d[2];
                    dateText += "-";

                    // Month
                    for (int i = 0; i < 12; i++)
                    {
                        // Months are matched against the current culture's genitive month names
                        // and compared exactly, so the text must use that culture's spelling and
                        // case. If no name matches, no month digits are added and the later parse
                        // fails.
                        string month = System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[i];
                        if (d[1].Trim() == month)
                            dateText += (i + 1).ToString().PadLeft(2, '0');
                    }
                    dateText += "-";

                    // Day
                    dateText += d[0].Trim().PadLeft(2, '0');

                    return dateText.ToDateTime();
                }
                catch
                {
                }
            }
            // A failed parse is not reported to the caller; null, empty and unparseable input all
            // come back as the current date and time.
            return DateTime.Now;
        }

        #endregion

        #region Double

        /// <summary>
        /// Returns used in culture data separator.
        /// </summary>
        public static char DecimalSeparator()
        {
            // The first character of the current culture's decimal separator.
            return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
        }
        /// <summary>
        /// Converts the string to a double value.
        /// </summary>
        public static double ToCurrentCultureDouble(this string s)
        {
            try
            {
                // Spaces used as thousands separators are removed, and both "." and "," are mapped
                // to the current culture's decimal separator, so "1 234.5" and "1 234,5" parse the
                // same.
                s = s.Remove(" ");
                char sep = DecimalSeparator();
                if (sep == ',')
                {
                    // With a comma culture, input that already has a thousands comma together with
                    // a decimal point ends up with two separators and comes back as 0 through the
                    // catch.
                    s = s.Replace('.', sep);
                }
                else if (sep == '.')
                {
                    s = s.Replace(',', sep);
                }
                s = s.Trim();

                return Convert.ToDouble(s);
            }
            catch
            {
                // Any failure, including null input, gives 0, which looks the same as a real zero.
                return 0;
            }
        }

        #endregion

        #region ConvertTo

        /// <summary>
        /// To the byte array.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static byte[] ToByteArray(this string text)
        {
            if (text != null)
            {
                return System.Text.Encoding.UTF8.GetBytes(text);
            }
            return null;
        }
        /// <summary>
        /// To the byte array.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static byte[] Base64ToByteArray(this string text)
        {
            if (text != null)
            {
                return System.Convert.FromBase64String(text);
            }
            return null;
        }

        /// <summary>
        /// To the byte array.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="e">The encoding.</param>
        /// <returns></returns>
        public static byte[] ToByteArray(this string text, System.Text.Encoding e)
        {
            if (text != null)
            {
                return e.GetBytes(text);
            }
            return null;
        }

        #endregion

        #region Has data

        /// <summary>
        /// Check if given string has digits.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool HasDigits(this string text)
        {
            var letters = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            
            foreach (char letter in text)
            {
                if (letter.ContainsInTable(letters))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Is bool

        /// <summary>
        /// Check if given string has only given characters
        /// </summary>
        /// <param name="text"></param>
        /// <param name="characters"></param>
        /// <returns></returns>
        public static bool HasOnlyCharacters(this string text, params char[] characters)
        {
            var hasOnlyCharacters = true;

            foreach (char letter in text)
            {
                if (!letter.ContainsInTable(characters))
                {
                    return false;
                }
            }
            return hasOnlyCharacters;
        }

        /// <summary>
        /// Checks if given string is guid.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsGuid(this string text)
        {
            try
            {
                Guid guid = new Guid(text);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// IsRoman.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public static bool IsRoman(this string text)
        {
            if (text.IsNotNullOrEmpty())
            {
                var result = text.Clone().ToString();
                Dictionary<string, int> romanNumerals = new Dictionary<string, int>();

                romanNumerals.Add("M", 1000);
                romanNumerals.Add("CM", 900);
                romanNumerals.Add("D", 500);
                romanNumerals.Add("CD", 400);
                romanNumerals.Add("C", 100);
                romanNumerals.Add("XC", 90);
                romanNumerals.Add("L", 50);
                romanNumerals.Add("XL", 40);
                romanNumerals.Add("X", 10);
                romanNumerals.Add("IX", 9);
                romanNumerals.Add("V", 5);
                romanNumerals.Add("IV", 4);
                romanNumerals.Add("I", 1);

                int romanNumber = 0;

                foreach (var kvp in romanNumerals)
                {
                    // The table relies on Dictionary keeping insertion order when nothing is
                    // removed, so pairs such as "CM" are tried before "C". Parsing stops silently
                    // at the first character that is not matched.
                    while (result.IndexOf(kvp.Key.ToString()) == 0)
                    {
                        romanNumber = romanNumber + int.Parse(kvp.Value.ToString());
                        result = result.Substring(kvp.Key.ToString().Length);
                    }
                }

                // True only if the whole text was read as Roman digits, so "XYZ" returns false,
                // and lowercase input returns false.
                return romanNumber > 0 && result.Length == 0;
            }
            return false;
        }

        #endregion

        #region Is

        /// <summary>
        /// Trims the.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string TryTrim(this string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                return text.Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Determines whether the specified text is empty.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        ///   <c>true</c> if the specified text is empty; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsEmpty(this string text)
        {
            return (text == string.Empty);
        }

        /// <summary>
        /// Determines whether [is null or empty] [the specified text].
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        ///   <c>true</c> if [is null or empty] [the specified text]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Determines whether [is not null or empty] [the specified text].
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        ///   <c>true</c> if [is not null or empty] [the specified text]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNotNullOrEmpty(this string text)
        {
            return !text.IsNullOrEmpty();
        }

        /// <summary>
        /// Files the get name.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string FileGetName(this string text)
        {
            if (text.IsNotNullOrEmpty())
            {
                return Path.GetFileName(text);
            }
            return text;
        }

        /// <summary>
        /// Determines whether [is PDF file path] [the specified text].
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        ///   <c>true</c> if [is PDF file path] [the specified text]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPdfFilePath(this string text)
        {
            // The extension is lower-cased with its dot removed, so ".PDF" matches.
            return (text.FileGetExt() == "pdf");
        }

        /// <summary>
        /// Files the get ext.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string FileGetExt(this string text)
        {
            if (text.IsNotNullOrEmpty())
            {
                // Remove(".") strips every dot from the extension, though GetExtension returns
                // only one.
                return Path.GetExtension(text).ToLower().Remove(".").Trim();
            }
            return text;
        }

        /// <summary>
        /// Files the get ext; removeDot false puts the dot back in front (".pdf").
        /// </summary>
        public static string FileGetExt(this string text, bool removeDot)
        {
            string ext = text.FileGetExt();
            return removeDot || ext.IsNullOrEmpty() ? ext : "." + ext;
        }

        /// <summary>
        /// Files the get short name.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string FileGetShortName(this string text)
        {
            if (text.IsNotNullOrEmpty())
            {
                return Path.GetFileNameWithoutExtension(text);
            }
            return text;
        }

        /// <summary>
        /// Check is file is in given temporary directory.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool FileIsInTemporary(this string fileName, string pathFragment)
        {
            if (fileName.IsNotNullOrEmpty())
            {
                var tempPath = Path.GetTempPath();
                if (pathFragment.IsNotNullOrEmpty())
                {
                    tempPath = Path.Combine(tempPath, pathFragment);
                }
                // The test is a case-insensitive prefix test on the path. With a fragment,
                // "temp\ab" also matches a file under "temp\solmeren".
                if ((fileName.Trim().ToLower().StartsWith(tempPath.ToLower())))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the file bytes.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static byte[] FileGetBytes(this string text)
        {
            if (text.IsNotNullOrEmpty() && text.FileExists())
            {
                return System.IO.File.ReadAllBytes(text);
            }
            return null;
        }

        /// <summary>
        /// Reads the file test.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string FileReadText(this string filePath)
        {
            try
            {
                if (filePath.FileExists())
                {
                    return System.IO.File.ReadAllText(filePath);
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Checks if file exists.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static bool FileExists(this string text)
        {
            return text.IsNotNullOrEmpty() && File.Exists(text);
        }

        /// <summary>
        /// Check if file exists and is not empty
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool FileExistsAndIsNotEmpty(this string text)
        {
            return text.FileExists() && new FileInfo(text).Length > 0;
        }

        /// <summary>
        /// Copies the specified file.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="copyTo">The copy to.</param>
        /// <returns></returns>
        public static bool FileCopy(this string text, string copyTo)
        {
            if (text.FileExists())
            {
                try
                {
                    File.Copy(text, copyTo, true);
                    return true;
                }
                catch
                {
                    // Path Fix
                    try
                    {
                        var path = Path.GetDirectoryName(text);
                        Environment.CurrentDirectory = path;

                        var fromUri = new Uri(text);
                        var toUri = new Uri(copyTo);
                        // MakeRelativeUri returns an escaped string, so special characters in the
                        // target path reach File.Copy in their escaped form.
                        string p = fromUri.MakeRelativeUri(toUri).ToString();

                        File.Copy(text.FileGetName(), p, true);

                        return true;
                    }
                    catch
                    {
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Check if directory exists.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool DirectoryExists(this string text)
        {
            return text.IsNotNullOrEmpty() && Directory.Exists(text);
        }

        /// <summary>
        /// Gets the directory from given path.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string GetDirectory(this string text)
        {
            if (text.IsNotNullOrEmpty())
            {
                return Path.GetDirectoryName(text);
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes all files in directory.
        /// </summary>
        /// <param name="text"></param>
        public static void DirectoryFilesDelete(this string text)
        {
            // Unlike the other helpers, this throws when the directory is missing. Files that
            // cannot be deleted are skipped silently.
            string[] files = Directory.GetFiles(text);
            foreach (string file in files)
            {
                file.FileDelete();
            }
        }

        /// <summary>
        /// Deletes file.
        /// </summary>
        /// <param name="text"></param>
        public static bool FileDelete(this string text)
        {
            if (text.FileExists())
            {
                try
                {
                    // A file that is missing counts as a success; false comes back only when the
                    // delete throws.
                    File.Delete(text);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes directory.
        /// </summary>
        /// <param name="text"></param>
        public static bool DirectoryDelete(this string text)
        {
            if (text.DirectoryExists())
            {
                try
                {
                    // Directory.Delete without recursion fails on a non-empty folder, and that is
                    // reported as false.
                    Directory.Delete(text);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Creates a directory.
        /// </summary>
        /// <param name="text"></param>
        public static void DirectoryCreate(this string text)
        {
            if (!text.DirectoryExists())
            {
                Directory.CreateDirectory(text);
            }
        }

        /// <summary>
        /// Directories the files get.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string[] DirectoryGetFiles(this string text)
        {
            return text.DirectoryGetFiles("*.*");
        }

        /// <summary>
        /// Directories the get files.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="searchPattern">The search pattern.</param>
        /// <returns></returns>
        public static string[] DirectoryGetFiles(this string text, string searchPattern)
        {
            return text.DirectoryGetFiles(searchPattern, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Directories the get files.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string[] DirectoryGetFiles(this string text, string searchPattern, SearchOption searchOption)
        {
            if (text.DirectoryExists())
            {
                return Directory.GetFiles(text, searchPattern, searchOption);
            }
            // A missing directory gives null, not an empty array, so callers must check for null.
            return null;
        }

        /// <summary>
        /// Saves the specified path.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="path">The path.</param>
        public static void Save(this string text, string path)
        {
            File.WriteAllText(path, text);
        }

        #endregion

        #region Parse

        /// <summary>
        /// Converts to guid.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static Guid ToGuid(this string text)
        {
            try
            {
                return new Guid(text);
            }
            catch
            {
            }
            return Guid.Empty;
        }

        #endregion

        #region StarsWith EndsWith

        /// <summary>
        /// Starts the with.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <param name="starts">The starts.</param>
        /// <returns></returns>
        public static bool StartsWith(this string text, bool ignoreCase, params string[] starts)
        {
            if (starts != null)
            {
                foreach (string start in starts)
                {
                    if (text.StartsWith(start, ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Ends the with.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <param name="ends">The ends.</param>
        /// <returns></returns>
        public static bool EndsWith(this string text, bool ignoreCase, params string[] ends)
        {
            if (ends != null)
            {
                foreach (string end in ends)
                {
                    if (text.EndsWith(end, ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Ends the with.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <param name="ends">The ends.</param>
        /// <returns></returns>
        public static bool EndsWith(this string text, bool ignoreCase, params char[] ends)
        {
            if (ends != null)
            {
                foreach (char end in ends)
                {
                    if (text.EndsWith(end.ToString(), ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Id

        /// <summary>
        /// Generates the id.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string GenerateId(this string text)
        {
            return text.GenerateId(0, false);
        }

        /// <summary>
        /// A new unique id, as string.Empty.GenerateId() (the VELVENEX parts call it so).
        /// </summary>
        public static string GenerateId()
        {
            return string.Empty.GenerateId();
        }

        /// <summary>
        /// The user name of a "domain\user" text (the last part after a backslash); any other text as it is.
        /// </summary>
        public static string GetUserName(this string domainAndUser)
        {
            // A null input throws NullReferenceException here.
            if (domainAndUser.Contains("\\"))
            {
                var user = domainAndUser.Split('\\');
                if (user.Length > 1)
                {
                    // The last segment wins, so "a\b\c" gives "c" and a trailing backslash as in "domain\"
                    // gives an empty string.
                    return user[user.Length - 1];
                }
            }
            return domainAndUser;
        }

        /// <summary>
        /// Generates the id.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="length">The length.</param>
        /// <param name="toLower">if set to <c>true</c> [to lower].</param>
        /// <returns></returns>
        public static string GenerateId(this string text, int length, bool toLower)
        {
            // The incoming text is replaced and never read; the result depends only on a new Guid.
            text = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim();
            
            // The hyphens are removed before the length is checked, so the limit is 32 hex
            // characters. A length below 1 or above 32 returns the full hyphenated guid, with 36
            // characters.
            if (length < 1 || length > text.Remove("-").Length)
            {
                if (toLower)
                {
                    return text.ToLower();
                }
                return text;
            }
            // A prefix of the 32 hex digits with the hyphens removed, in upper case unless toLower
            // is set.
            var temp = text.Remove("-").Substring(0, length);

            if (toLower)
            {
                return temp.ToLower();
            }
            return temp;
        }

        #endregion

        #region Remove

        /// <summary>
        /// Removes the specified s.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        public static string Remove(this string text, params string[] s)
        {
            // A null params array throws here, because s.Length is read before any null check.
            // Empty entries are skipped, since Replace rejects an empty old value.
            if (!string.IsNullOrEmpty(text) && s.Length>0)
            {
                foreach (var s1 in s)
                {
                    if (!string.IsNullOrEmpty(s1))
                    {
                        text = text.Replace(s1, string.Empty);
                    }
                }
            }
            return text;
        }

        public static string RemoveEscapes(this string text)
        {
            return text.Remove("\a", "\v", "\t", "\b", "\n", "\r");
        }

        /// <summary>
        /// Removes the specified s.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        public static string RemoveEx(this string text, params string[] s)
        {
            var su=new List<string>();
            foreach(var s1 in s)
            {
                su.Add(s1.ToUpper());
            }
            var sl=new List<string>();
            foreach(var s2 in s)
            {
                sl.Add(s2.ToLower());
            }
            // The same idea applied to removal: exact, upper and lower forms of each string are
            // removed in turn.
            return text.Remove(s).Remove(su.ToArray()).Remove(sl.ToArray());
        }

        /// <summary>
        /// Removes the last word from given string.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string RemoveLastWord(this string text)
        {
            int index = text.LastIndexOfAny(new char[] { ' ', (char)160 }); //32 - a normal space, 160 - a no break space
            var result = text;
            if (index != -1)
            {
                // The text is cut at the last normal or no-break space and the rest is trimmed; "a
                // b c" gives "a b".
                result = text.Remove(index).Trim();
            }
            else
            {
                // With no space at all, the whole text is treated as the last word and an empty
                // string comes back.
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Removes first character which is in given characters table.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        public static string RemoveFirstChar(this string text, params string[] s)
        {
            if (!string.IsNullOrEmpty(text) && s != null && s.Length > 0)
            {
                foreach (var s1 in s)
                {
                    if (text.StartsWith(s1))
                    {
                        // Always removes exactly one character, whatever the length of the
                        // matching s1, and stops at the first match.
                        text = text.Substring(1);
                        break;
                    }
                }
            }
            return text;
        }


        /// <summary>
        /// Removes the last char which is in table.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        public static string RemoveLastChar(this string text, params string[] s)
        {
            if (!string.IsNullOrEmpty(text) && s != null && s.Length > 0)
            {
                foreach (var s1 in s)
                {
                    // Each candidate is tested against the trimmed text, in array order, and the
                    // first one that matches wins.
                    if (text.Trim().EndsWith(s1))
                    {
                        var tempText = text.Trim();
                        int index = tempText.LastIndexOf(s1);
                        // The match is removed only when it starts after index 0. When the whole
                        // trimmed text equals s1, text is left untrimmed and unchanged. When a
                        // match is found, the trimmed text is kept.
                        if ((index != -1) && (index > 0))
                        {
                            text = tempText.Substring(0, index);
                            break;
                        }
                    }
                }
            }
            return text;
        }

        #endregion

        #region Replace

        /// <summary>
        /// Replaces the ex.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns></returns>
        public static string ReplaceEx(this string text, string oldValue, string newValue)
        {
            // Three passes are made: exact case, then all upper case, then all lower case.
            // Mixed-case forms other than the original are not replaced.
            return text.Replace(oldValue, newValue).Replace(oldValue.ToUpper(), newValue).Replace(oldValue.ToLower(), newValue);
        }

        /// <summary>
        /// Cuts the between.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <returns></returns>
        public static string CutBetween(this string text, string from, string to)
        {
            // Equal markers leave the text unchanged.
            if (!string.IsNullOrEmpty(text) && from != to && text.Length > 0)
            {
                // A case-sensitive search comes first, then a retry with the marker in upper case.
                // When "from" is missing, the text is not cut at the start.
                int indexFrom = text.IndexOf(from);
                if (indexFrom == -1)
                {
                    indexFrom = text.IndexOf(from.ToUpper());
                }
                if (indexFrom != -1)
                {
                    text = text.Substring(indexFrom);
                }

                int indexTo = text.IndexOf(to);
                if (indexTo == -1)
                {
                    indexTo = text.IndexOf(to.ToUpper());
                }
                if (indexTo != -1)
                {
                    text = text.Substring(0, indexTo);
                }


                // The markers are removed only when both were found. Remove deletes every
                // occurrence of them, including any inside the kept text.
                if ((indexFrom > -1) && (indexTo > -1))
                {
                    text = text.Remove(from);
                    text = text.Remove(to);
                }
            }
            return text;
        }

        #endregion

        #region Contains

        /// <summary>
        /// Check if given char is in table
        /// </summary>
        /// <param name="text"></param>
        /// <param name="characters"></param>
        /// <returns></returns>
        public static bool ContainsInTable(this char c, params char[] chars)
        {
            foreach (char x in chars)
            {
                if (x == c)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if string contains all strings in table
        /// </summary>
        /// <param name="text"></param>
        /// <param name="strings"></param>
        /// <returns></returns>
        public static bool ContainsAllInTable(this string text, string[] strings)
        {
            if (!string.IsNullOrEmpty(text) && strings != null)
            {
                string temp = text.ToLower().Trim();

                IEnumerable<string> found = strings.Where(s => {
                    // Matching is a case-insensitive substring match against the trimmed text. A
                    // null entry throws, and an empty entry always matches.
                    return temp.Contains(s.ToLower());
                });
                // Duplicate entries are counted separately, so the count still equals the length
                // only when each one matches.
                return found.Count() == strings.Length;
            }
            return false;
        }

        /// <summary>
        /// Returns true if contains ignoring case in string table
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="strings">The strings.</param>
        /// <param name="equals">if set to <c>true</c> [equals].</param>
        /// <returns></returns>
        public static bool ContainsInTable(this string text, bool equals, IEnumerable<string> strings)
        {
            // This overload always ignores case.
            return text.ContainsInTable(true, equals, strings.ToArray());
        }

        /// <summary>
        /// Returns true if contains in string table
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <param name="equals">if set to <c>true</c> [equals].</param>
        /// <param name="strings">The strings.</param>
        /// <returns></returns>
        public static bool ContainsInTable(this string text, bool ignoreCase, bool equals, IEnumerable<string> strings)
        {
            return text.ContainsInTable(ignoreCase, equals, strings.ToArray());
        }

        /// <summary>
        /// Returns true if contains in string table
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="equals">if set to <c>true</c> [equals].</param>
        /// <param name="strings">The strings.</param>
        /// <returns></returns>
        public static bool ContainsInTable(this string text, bool equals, params string[] strings)
        {
            return text.ContainsInTable(true, equals, strings);
        }

        /// <summary>
        /// Returns true if contains in string table
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <param name="equals">if set to <c>true</c> [equals].</param>
        /// <param name="strings">The strings.</param>
        /// <returns></returns>
        public static bool ContainsInTable(this string text, bool ignoreCase, bool equals, params string[] strings)
        {
            if (!string.IsNullOrEmpty(text) && strings != null)
            {
                foreach (var s in strings)
                {
                    if (ignoreCase)
                    {
                        if (equals)
                        {
                            if (s.ToLower() == text.ToLower())
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (text.ToLower().Contains(s.ToLower()))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if (equals)
                        {
                            if (s == text)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (text.Contains(s))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true if contains in character table
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <param name="equals">if set to <c>true</c> [equals].</param>
        /// <param name="chars">The chars.</param>
        /// <returns></returns>
        public static bool ContainsInTable(this string text, bool ignoreCase, bool equals, params char[] chars)
        {
            if (!string.IsNullOrEmpty(text) && chars != null)
            {
                foreach (var c in chars)
                {
                    if (ignoreCase)
                    {
                        if (equals)
                        {
                            // With equals set, the text must be exactly that one character.
                            if (c.ToString().ToLower() == text.ToLower())
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (text.ToLower().Contains(c.ToString().ToLower()))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if (equals)
                        {
                            if (c.ToString() == text)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (text.Contains(c.ToString()))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if string matches any strings in table
        /// </summary>
        /// <param name="text"></param>
        /// <param name="strings"></param>
        /// <returns></returns>
        public static bool ContainsSomethingFromTable(this string text, string[] strings)
        {
            if (!string.IsNullOrEmpty(text) && strings != null)
            {
                string temp = text.ToLower().Trim();

                IEnumerable<string> found = strings.Where(s => {
                    return temp.Contains(s.ToLower());
                });
                return found.Count() > 0;
            }
            return false;
        }

        #endregion

        #region Clean

        /// <summary>
        /// Determines whether the specified source has polish chars.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>
        ///   <c>true</c> if the specified source has polish chars; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasPolishChars(this string source)
        {
            // ContainsInTable with ignoreCase true and equals false, so this is a case-insensitive
            // substring test for any of the letters.
            return source.ContainsInTable(true, false, "ą", "ę", "ź", "ć", "ż", "ń", "ł", "ó", "ś");
        }
        /// <summary>
        /// Replaces the polish chars.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public static string ReplacePolishChars(this string source)
        {
            return source.RemovePolishChars();
        }

        /// <summary>
        /// Removes the polish chars.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public static string RemovePolishChars(this string source)
        {
            // A null input returns an empty string, not null.
            string convertedString = "";
            if (source != null)
            {
                // When none of the listed lowercase letters is found, the input is returned as it
                // is. HasPolishChars compares without case, so uppercase letters also reach the
                // switch.
                if (source.HasPolishChars())
                {
                    foreach (char c in source)
                    {
                        #region Replace
                        switch (c)
                        {
                            case 'ą':
                                convertedString = string.Concat(convertedString, 'a');
                                break;
                            case 'ę':
                                convertedString = string.Concat(convertedString, 'e');
                                break;
                            case 'ć':
                                convertedString = string.Concat(convertedString, 'c');
                                break;
                            case 'ń':
                                convertedString = string.Concat(convertedString, 'n');
                                break;
                            case 'ł':
                                convertedString = string.Concat(convertedString, 'l');
                                break;
                            case 'ó':
                                convertedString = string.Concat(convertedString, 'o');
                                break;
                            case 'Ą':
                                convertedString = string.Concat(convertedString, 'A');
                                break;
                            case 'Ę':
                                convertedString = string.Concat(convertedString, 'E');
                                break;
                            case 'Ć':
                                convertedString = string.Concat(convertedString, 'C');
                                break;
                            case 'Ń':
                                convertedString = string.Concat(convertedString, 'N');
                                break;
                            case 'Ł':
                                convertedString = string.Concat(convertedString, 'L');
                                break;
                            case 'Ó':
                                convertedString = string.Concat(convertedString, 'O');
                                break;
                            case 'ź':
                                convertedString = string.Concat(convertedString, 'z');
                                break;
                            case 'ż':
                                convertedString = string.Concat(convertedString, 'z');
                                break;
                            case 'ś':
                                convertedString = string.Concat(convertedString, 's');
                                break;
                            case 'Ź':
                                convertedString = string.Concat(convertedString, 'Z');
                                break;
                            case 'Ż':
                                convertedString = string.Concat(convertedString, 'Z');
                                break;
                            case 'Ś':
                                convertedString = string.Concat(convertedString, 'S');
                                break;
                            default:
                                convertedString = string.Concat(convertedString, c);
                                break;
                        }
                        #endregion
                    }
                }
                else
                {
                    convertedString = source;
                }
            }
            return convertedString;
        }

        #endregion

        #region Html

        /// <summary>
        /// Replaces the html character.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        public static string ReplaceHtmlCharacter(this string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                // Named entities are rewritten as their decimal numeric forms. The result is still
                // encoded, so "&amp;" becomes "&#38;" and not "&". Each Replace matches exact
                // case, and the result is trimmed.
                s = s.Replace("&quot;", "&#34;")
                    //&quot; -> &#34; -> "
                    .Replace("&amp;", "&#38;")
                    //& -> &#38 -> &#x26;
                    .Replace("&apos;", "&#39;")
                    //' -> &#39; -> &#x27;
                    .Replace("&lt;", "&#60;")
                    //< -> &#60; -> &#x3C;
                    .Replace("&gt;", "&#62;")
                    //> -> &#62; -> &#x3E;
                    .Replace("&nbsp;", "&#160;")
                    //  -> &#160 -> &#xA0;
                    .Replace("&iexcl;", "&#161;")
                    //¡ -> &#161 -> &#xA1;
                    .Replace("&cent;", "&#162;")
                    //¢ -> &#162 -> &#xA2;
                    .Replace("&pound;", "&#163;")
                    //£ -> ? -> &#xA3;
                    .Replace("&curren;", "&#164;")
                    //¤ -> &#164 -> &#xA4;
                    .Replace("&yen;", "&#165;")
                    //¥ -> ? -> &#xA5;
                    .Replace("&brvbar;", "&#166;")
                    //¦ -> ? -> &#xA6;
                    .Replace("&sect;", "&#167;")
                    //§ -> &#167 -> &#xA7;
                    .Replace("&copy;", "&#169;")
                    //© -> ? -> &#xA9;
                    .Replace("&laquo;", "&#171;")
                    //« -> ? -> &#xAB;
                    .Replace("&reg;", "&#174;")
                    //® -> &#174 -> &#xAE;
                    .Replace("&deg;", "&#176;")
                    //° -> ? -> &#xB0;
                    .Replace("&raquo;", "&#187;")
                    //» -> ? -> &#xBB;
                    .Replace("&ldquo;", "&#8220;")
                    .Replace("&rdquo;", "&#8221;")
                    .Replace("&bdquo;", "&#8222;")
                    .Replace("&hellip;", "&#8230;")
                    //… -> ? -> &#x2026;
                    .Replace("&Prime;", "&#8243;")
                    //″ -> ? -> &#x2033;
                    .Replace("&lsaquo;", "&#8249;")
                    //‹ ->  -> &#x2039;
                    .Replace("&rsaquo;", "&#8250;")
                    //› ->  -> &#x203A;
                    .Replace("&trade;", "&#8482;")
                    .Replace("&oacute;", "&#243;")
                    .Trim();
            }
            return s;
        }

        /// <summary>
        /// Replaces the html character.
        /// </summary>
        /// <returns></returns>
        public static string ReplaceHtmlCharacterExtended(this string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                // Runs the base entity table first and then adds the dash entities, so both tables
                // apply.
                s = s.ReplaceHtmlCharacter();
                s = s.Replace("&ndash;", "&#8211;")
                    // - -> &#8211 -> &#x2013;
                    .Replace("&mdash;", "&#8212;")
                    //— -> ? -> &#x2014;
                    .Trim();
            }
            return s;
        }

        #endregion

        /// <summary>
        /// Trims UTF8 BOM at the begining of a string.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string TrimBom(this string s)
        {
            if (s.IsNotNullOrEmpty())
            {
                string bomKey = Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble());

                if (s.StartsWith(bomKey))
                {
                    // Only a leading UTF-8 BOM character is stripped. After stripping, a "<" is
                    // added at the front whenever the text does not already start with one, so any
                    // input with a BOM comes out starting with "<".
                    s = s.Remove(0, bomKey.Length);
                    if (!s.StartsWith("<"))
                    {
                        s = "<" + s;
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Makes from first letter in given string upper case.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string UppercaseFirst(this string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            char[] a = s.ToCharArray();
            // Only the first character changes case, using the current culture.
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }

        /// <summary>
        /// Converts givne letter string (polish "literki") to a decimal number: A=1, B=2, ...Z=26. Only from A to Z!
        /// </summary>
        /// <param name="source">The source string</param>
        /// <returns>The decimal equivalent of the sum of the string characters</returns>
        public static int ConvertStringDec(this string letter)
        {
            if (letter != null)
            {
                if (letter.Length > 0)
                {
                    if (letter.Length == 1)
                    {
                        for (int i = 0; i < "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length; i++)
                        {
                            // Only a single letter A to Z maps to 1..26, compared
                            // case-insensitively after trimming; any other single character falls
                            // through and returns 1, the same value as "A".
                            if ("ABCDEFGHIJKLMNOPQRSTUVWXYZ"[i].ToString().ToLower() == letter.ToLower().Trim())
                            {
                                return i + 1;
                            }
                        }
                    }
                    else
                    {
                        // Multi-letter input ignores every letter but the last and adds 26 for
                        // each earlier one: "AB" gives 26 + 2 = 28, and "ZB" also gives 28.
                        int iPos = 0;
                        for (int j = 0; j < letter.Length - 1; j++)
                        {
                            iPos += "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
                        }
                        for (int i = 0; i < "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length; i++)
                        {
                            if ((Convert.ToChar(letter[letter.Length - 1])).ToString().ToLower() == ("ABCDEFGHIJKLMNOPQRSTUVWXYZ"[i]).ToString().ToLower().Trim())
                            {
                                iPos += i + 1;
                            }
                        }
                        return iPos;
                    }
                }
            }
            // Null, empty or an unmatched single character all return 1, so they compare as equal
            // to "A".
            return 1;
        }
    }

    public class CaseInsensitiveComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            // Ordinal comparison that ignores case, independent of culture.
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }
    }
}
