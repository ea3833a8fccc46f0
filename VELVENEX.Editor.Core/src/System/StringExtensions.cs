/*
 * Replaces each character outside the ranges allowed by XML 1.0 with a space, so the output is as
 * long as the input. Null or empty input gives an empty string.
 */
using System.Linq;
using System.Text;
namespace System
{
    internal static class StringExtensions
    {
        public static string StripNonValidXMLCharacters(this string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
                return string.Empty;
            // Capacity and maximum capacity both equal the input length, which suffices because
            // each character yields exactly one character.
            StringBuilder sb = new StringBuilder(inputString.Length, inputString.Length);
            foreach (char currentChar in inputString.ToCharArray())
            {
                // Surrogate code units (D800–DFFF) fall outside every range, so each character
                // stored as a surrogate pair becomes two spaces; FFFE and FFFF are replaced too.
                if ((currentChar == 0x9) || (currentChar == 0xA) || (currentChar == 0xD) || ((currentChar >= 0x20) && (currentChar <= 0xD7FF)) || ((currentChar >= 0xE000) && (currentChar <= 0xFFFD))) 
                    sb.Append(currentChar);
                else
                    sb.Append(" ");
            }
            return sb.ToString();
        }
    }
}
