using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System
{
    /// <summary>
    /// String helpers of the shared library that Solmeren.Common's StringExtensions does not
    /// have. Callers name this class as CommonSharedStringExtensions.
    /// </summary>
    public static class CommonSharedStringExtensions
    {
        /// <summary>
        /// The text's UTF-8 bytes as a base64 string (how a unit comment keeps its RTF text).
        /// </summary>
        public static string ToBase64String(this string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// A new file path in the user's temporary folder with the given extension (with or
        /// without its dot); the file itself is not created.
        /// </summary>
        public static string FileGetTempFilePath(this string extension)
        {
            var ext = (extension ?? string.Empty).TrimStart('.');
            var name = Guid.NewGuid().ToString("N") + (ext.Length > 0 ? "." + ext : string.Empty);
            return Path.Combine(Path.GetTempPath(), name);
        }

        /// <summary>
        /// Drops the characters XML 1.0 does not allow (control characters other than tab, line
        /// feed and carriage return, lone surrogates, U+FFFE and U+FFFF).
        /// </summary>
        public static string StripNonValidXMLCharacters(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? string.Empty;
            var result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    result.Append(c).Append(text[++i]);
                }
                else if (c == '\t' || c == '\n' || c == '\r' || (c >= 0x20 && c <= 0xD7FF) || (c >= 0xE000 && c <= 0xFFFD))
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// One line of text fit for XML: each line break becomes a space and the characters XML 1.0
        /// does not allow are dropped; null stays null.
        /// </summary>
        public static string ReplaceNewLinesAndStripNonValidXMLCharacters(this string text)
        {
            if (text == null)
                return null;
            return StripNonValidXMLCharacters(Regex.Replace(text, "\r\n|\n|\r", " "));
        }

        public static bool IsNullOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        public static bool IsNotNullOrWhiteSpace(this string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// True when the text is null, or empty or white space once trimmed, counting the
        /// non-breaking space as white space.
        /// </summary>
        public static bool IsTrimNullOrWhiteSpace(this string text)
        {
            return text == null || text.Trim().Trim('\u00A0').Trim().Length == 0;
        }

        public static bool StartsWithWhiteSpace(this string text)
        {
            return !string.IsNullOrEmpty(text) && char.IsWhiteSpace(text[0]);
        }

        public static bool EndsWithWhiteSpace(this string text)
        {
            return !string.IsNullOrEmpty(text) && char.IsWhiteSpace(text[text.Length - 1]);
        }

        /// <summary>
        /// True when the text holds a character that a file name may not contain.
        /// </summary>
        public static bool HasInvalidFileNameChars(this string text)
        {
            return !string.IsNullOrEmpty(text) && text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0;
        }

        /// <summary>
        /// Position of the first occurrence of the character, -1 when the text has none.
        /// </summary>
        public static int HasSpaceChar(this string text, char character)
        {
            return string.IsNullOrEmpty(text) ? -1 : text.IndexOf(character);
        }

        /// <summary>
        /// True for a path with the .zipx extension, in any case.
        /// </summary>
        public static bool IsZipxFilePath(this string text)
        {
            return !string.IsNullOrEmpty(text) && string.Equals(Path.GetExtension(text), ".zipx", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the file exists and has no content.
        /// </summary>
        public static bool FileIsEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text) && File.Exists(text) && new FileInfo(text).Length == 0;
        }

        public static bool ContainsInPattern(this string text, string pattern)
        {
            return text != null && Regex.IsMatch(text, pattern);
        }

        /// <summary>
        /// Replaces the given number of characters from the start index with the new text.
        /// </summary>
        public static string ReplaceAt(this string text, int startIndex, int length, string newText)
        {
            return text.Remove(startIndex, length).Insert(startIndex, newText ?? string.Empty);
        }

        /// <summary>
        /// Replaces the last match of the pattern.
        /// </summary>
        public static string ReplaceLastRegex(this string text, string pattern, string replacement)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var match = Regex.Matches(text, pattern).Cast<Match>().LastOrDefault();
            return match == null ? text : text.Remove(match.Index, match.Length).Insert(match.Index, replacement);
        }

        /// <summary>
        /// The first letter of the text, upper-cased (e.g. a user's initial).
        /// </summary>
        public static string GetFirstLetterUpperCase(this string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : text.Substring(0, 1).ToUpper();
        }

        /// <summary>
        /// Value of the named group of the first match of the pattern, empty when nothing matches.
        /// </summary>
        public static string GetPatternGroupValue(this string text, string pattern, string groupName, RegexOptions options)
        {
            if (text == null)
                return string.Empty;
            var match = Regex.Match(text, pattern, options);
            return match.Success ? match.Groups[groupName].Value : string.Empty;
        }
    }
}
