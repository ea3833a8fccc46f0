/*
 * Extension methods on strings, plus one on Stream. They cover tolerant conversions that swallow
 * failures and return 0, false or DateTime.MinValue, and text helpers for padding, cutting,
 * counting and cleaning paths. They also convert Roman numerals in both directions, compute a
 * SHA-1 hash of a file named by the string, and convert between strings and streams in a chosen
 * encoding. Several helpers return an empty string for null or empty input instead of throwing.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace System.Text {
    /// <summary>
    /// Metody rozszerzające na typie string
    /// </summary>
    public static class StringExtensions {

        //hash
        /// <summary>
        /// Pobiera hash.
        /// </summary>
        public static string GetHash(this string fileName) {
            // Returns "" when the file does not exist. Otherwise it hashes the bytes from FromFile
            // with SHA-1, and BitConverter formats the 20 hash bytes as hyphen-separated uppercase
            // hex pairs, 59 characters in all.
            string result = "";
            if (File.Exists(fileName)) {
                using (HashAlgorithm algoritm = new SHA1CryptoServiceProvider()) {
                    byte[] plik = fileName.FromFile();
                    byte[] code = algoritm.ComputeHash(plik);
                    result = BitConverter.ToString(code);

                    //zwolnienie zasobów
                    plik = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Metoda określa, czy ciąg jest równy jakiejkolwiek, z tablicy stringów 
        /// </summary>
        public static bool Equals(this string text, bool ignoreCase, params string[] values) {
            bool result = false;
            // A null text, or a null or empty values list, gives false without any comparison.
            if (text != null && values != null && values.Length > 0) {
                foreach (string str in values) {
                    if (ignoreCase == true) {
                        // Case is ignored by lowercasing both sides in the current culture. A null
                        // entry in values throws here, whereas the case-sensitive branch just
                        // treats it as unequal.
                        string s1 = str.ToLower();
                        string s2 = text.ToLower();
                        if (s1.Equals(s2)) return true;
                    }
                    else {
                        if (text.Equals(str)) return true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Liczy ilość wystąpień znaku w stringu
        /// </summary>
        public static int CharCount(this string text, char c) {
            int result = 0;
            // Counts exact character matches, so "banana".CharCount('a') is 3. A null text throws.
            foreach (char t in text) {
                if (t == c) result++;
            }
            return result;
        }

        /// <summary>
        /// Dopełnienia na lewo o zadaną ilość i string
        /// </summary>
        public static string PadLeft(this string text, string paddingString, int count) {
            string prefix = string.Empty;
            // Builds the prefix by repeating paddingString count times, so ("7", "0", 2) gives
            // "007". A count of 0 or less returns text unchanged.
            for (int i = 0; i < count; i++) {
                prefix += paddingString;
            }
            return prefix + text;
        }


        /// <summary>
        /// Jeżeli sting jest pusty zwraca pusty string
        /// </summary>
        public static string GetString(this string text) {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            return text;
        }

        /// <summary>
        /// Jeżeli sting jest pusty zwraca pusty string
        /// </summary>
        public static string GetFileName(this string text) {
            // Null or empty input gives "" and is never passed to Path.GetFileName.
            if (string.IsNullOrEmpty(text)) return string.Empty;
            return Path.GetFileName(text);
        }

        /// <summary>
        /// Jeżeli sting jest pusty zwraca pusty string
        /// </summary>
        public static string GetFileNameWithoutExtension(this string text) {
            if (text.IsNullOrEmpty()) return string.Empty;
            return Path.GetFileNameWithoutExtension(text);
        }



        /// <summary>
        /// Ustawienie długości
        /// </summary>
        public static string TrimLenghtTo(this string text, int lenght)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(text))
            {
                // Keeps the first lenght characters, so ("abcdef", 3) gives "abc". Shorter text is
                // returned whole, and null or empty text gives "".
                if (text.Length > lenght)
                {
                    result = text.Substring(0, lenght);
                }
                else
                {
                    result = text;
                }
            }
            else
            {
                return string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Zamienia adres uri na ścieżkę lokalną
        /// </summary>
        public static string UriToLocalPath(this string uri) {
            return uri.Remove(@"file:///").Replace("/", @"\").Replace("%20", " ");
        }


        /// <summary>
        /// Liczy powtórzenia szukanego ciągu w tekśćie
        /// </summary>
        /// <param name="text">Analizowany tekst</param>
        /// <param name="value">Szukany tekst</param>
        public static int ContainsCount(this string text, string value)
        {
            int count = 0;
            // Overlapping matches are counted, because each search restarts one character after
            // the last hit: "aaaa" with "aa" gives 3. An empty value matches at every index, so
            // the count equals the text length.
            if (text.Contains(value))
            {
                int startIndex = 0;
                while (startIndex < text.Length)
                {
                    int pos = text.IndexOf(value, startIndex);
                    if (pos == -1) break;
                    count++;
                    startIndex = pos + 1;
                }
            }

            return count;
        }

        /// <summary>
        /// Zamienia ukośniki na znak .
        /// </summary>
        public static string RemoveSlashes(this string text)
        {
            return text.RemoveSlashes(null);
        }

        /// <summary>
        /// Zamienia ukośniki na wskazany znak.
        /// </summary>
        public static string RemoveSlashes(this string text, string replaceWith)
        {
            if (!string.IsNullOrEmpty(text))
            {
                if (string.IsNullOrEmpty(replaceWith))
                {
                    // A null or empty replacement falls back to ".", so "a/b\c" becomes "a.b.c".
                    replaceWith = ".";
                }
                return text.Replace("/", replaceWith).Replace("\\", replaceWith);
            }
            else
            {
                return text;
            }
        }

        /// <summary>
        /// Zamienia liczbe arabską na rzymską.
        /// </summary>
        public static string ArabicToRoman(this string number)
        {
            try
            {
                // Parses the text as an integer and delegates to the int ArabicToRoman overload.
                // If parsing fails, the input comes back trimmed and uppercased, so text already
                // in Roman form passes through.
                int arabic = Convert.ToInt32(number.Trim());
                return arabic.ArabicToRoman();
            }
            catch
            {
                return number.Trim().ToUpper();
            }
        }

        /// <summary>
        /// Zamiana liczby rzymskiej na liczbę arabską
        /// </summary>
        public static int RomanToArabic(this string nr)
        {
            // A single left-to-right pass keeps a running total per decimal place. A smaller
            // numeral written before a larger one is subtracted when the larger one arrives.
            int M = 0, C = 0, X = 0, I = 0;
            for (int i = 0; i < nr.Length; i++)
            {
                switch (nr[i])
                {
                    case 'I': I++; break;
                    case 'V': I = 5 - I; break;
                    case 'X': X += 10 - I; I = 0; break;
                    case 'L': X = 50 - X - I; I = 0; break;
                    case 'C': C += 100 - X - I; X = I = 0; break;
                    case 'D': C = 500 - C - X - I; X = I = 0; break;
                    case 'M': M += 1000 - C - X - I; I = X = C = 0; break;
                    // Any other character, including lowercase numerals and spaces, makes the
                    // whole result 0.
                    default: return 0;
                }
            }
            // Example "MCMXC": M sets M=1000, C sets C=100, and the second M adds 1000−100, giving
            // M=1900 and resetting C. X sets X=10, and the last C adds 100−10, giving C=90, for a
            // sum of 1990. For "XIV", V turns I=1 into 4, so the sum is 14. An empty string gives
            // 0.
            return M + C + X + I;
        }


        /// <summary>
        /// Konwertuje string na int.
        /// </summary>
        public static int ToInt(this string value)
        {
            try
            {
                // Convert.ToInt32 gives 0 for null. Text that is not a whole number in the current
                // culture throws, and that is also mapped to 0.
                return Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Konwertuje string na decimal.
        /// Za znak dziesiętny uznawany jest . (kropka)
        /// </summary>
        public static decimal ToDecimal(this string value)
        {
            try
            {
                // Commas become dots before parsing with the invariant culture, so "1,5" and "1.5"
                // both give 1.5. "1.234,5" becomes "1.234.5", which fails and gives 0.
                return Decimal.Parse(value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return new decimal(0);
            }
        }

        /// <summary>
        /// Konwertuje string na double.
        /// </summary>
        public static double ToDouble(this string value)
        {
            try
            {
                // Uses the same comma handling as ToDecimal, and any failure gives 0.
                return double.Parse(value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0d;
            }
        }

        /// <summary>
        /// Konwertuje string na bool.
        /// </summary>
        public static bool ToBoolean(this string value)
        {
            try
            {
                // Accepts "true" or "false" in any case, with surrounding spaces. Null gives
                // false, and text such as "1" or "yes" throws and also ends as false.
                return Convert.ToBoolean(value);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Konwertuje string na DateTime.
        /// </summary>
        public static DateTime ToDateTime(this string value)
        {
            // DateTime.MinValue stands for both null input and text that Convert.ToDateTime cannot
            // parse in the current culture.
            DateTime dt = DateTime.MinValue;
            try
            {
                dt = Convert.ToDateTime(value);
            }
            catch { }

            return dt;
        }

        /// <summary>
        /// Pobiera napis ze strumienia.
        /// </summary>
        public static string ToString(this Stream stream, Encoding e) {
            string result = string.Empty;
            // Reads stream.Length bytes from the current position. Disposing the BinaryReader also
            // closes the stream, so the stream cannot be used afterwards.
            using (BinaryReader reader = new BinaryReader(stream)) {
                byte[] temp = reader.ReadBytes(stream.Length.ToInt());
                if (temp != null && temp.Length > 0) {
                    result = e.GetString(temp);
                }
            }
            return result;
        }


        /// <summary>
        /// Konertuje tekst na stream.
        /// </summary>
        public static Stream ToStream(this string text) {
            return text.ToStream(Encoding.UTF8);
        }

        /// <summary>
        /// Konertuje tekst na stream.
        /// </summary>
        public static Stream ToStream(this string text, Encoding e) {
            // The MemoryStream starts at position 0 and holds the encoded bytes without a byte
            // order mark.
            return new MemoryStream(e.GetBytes(text));
        }

        /// <summary>
        /// Pobiera wyliczenie.
        /// </summary>
        public static Enum GetEnumByNameString(this string value, Type type)
        {
            // Only swaps the receiver and the argument before calling the Type overload.
            return type.GetEnumByNameString(value);
        }

        /// <summary>
        /// Zamienia znaki niedozwolone w komponentach ścieżki na wskazany znak.
        /// </summary>
        public static string RepleacePathIllegalCharacter(this string text, string replaceTo)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Each listed character is replaced in turn, and a null replaceTo removes them
                // instead. Null or empty text gives "".
                text = text.Replace(":", replaceTo);
                text = text.Replace("/", replaceTo);
                text = text.Replace("\\", replaceTo);
                text = text.Replace("?", replaceTo);
                text = text.Replace("*", replaceTo);
                text = text.Replace("|", replaceTo);
                text = text.Replace("\"", replaceTo);
                text = text.Replace(">", replaceTo);
                text = text.Replace("<", replaceTo);
                text = text.Replace("[", replaceTo);
                text = text.Replace("]", replaceTo);
                text = text.Replace("!", replaceTo);
                text = text.Replace("$", replaceTo);
                text = text.Replace("%", replaceTo);
                text = text.Replace("&", replaceTo);
                text = text.Replace("(", replaceTo);
                text = text.Replace(")", replaceTo);
                text = text.Replace("+", replaceTo);
                text = text.Replace("-", replaceTo);

                return text;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Konwersja komunikatów związanych z błędami w operacjach na m-biekcie xpobiektu
        /// </summary>
        public static string XpoErrorToPolish(this string text)
        {
            return text.Replace("", "Obiekt został zmieniony przez innego użytkownika lub aplikację");
        }

    }
}
