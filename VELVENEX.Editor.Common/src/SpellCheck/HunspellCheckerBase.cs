/*
 * Builds, once, a shared list of separator characters. The list covers whitespace variants,
 * brackets, operators and punctuation, and optionally the dot and quotation marks.
 */
using System.Collections.Generic;

namespace VELVENEX.Editor.Common.SpellCheck
{
    public abstract class HunspellCheckerBase
    {

        #region Fields

        /// <summary>
        /// The list is static, so one list is shared by every caller and every subclass, and a
        /// caller that modifies it changes it for all.
        /// </summary>
        protected static List<char> _separators;
        #endregion

        public static List<char> GetSeparators(bool withDot, bool withQuotationMarks)
        {
            // The flags only matter on the first call. For example, GetSeparators(true, false)
            // followed by GetSeparators(false, true) returns the same list both times, containing
            // '.' and no quotes.
            if (_separators == null)
            {
                _separators = new List<char>();
                _separators.Add('\u00A0');
                _separators.Add(' ');
                _separators.Add('\t');
                _separators.Add('\n');
                _separators.Add('\r');
                _separators.Add('(');
                _separators.Add(')');
                _separators.Add('[');
                _separators.Add(']');
                _separators.Add('{');
                _separators.Add('}');
                _separators.Add('<');
                _separators.Add('>');
                _separators.Add('*');
                _separators.Add('/');
                _separators.Add('\\');
                _separators.Add('=');
                _separators.Add(',');
                if (withDot) _separators.Add('.');
                _separators.Add(':');
                _separators.Add(';');
                if (withQuotationMarks) {
                    _separators.Add('"');
                    _separators.Add('”');
                    _separators.Add('„');
                }
                // U+FFFC, the object replacement character.
                _separators.Add('￼');
                //strange - don't look like ' '
                _separators.Add('\u00A0');
                _separators.Add('\u2002');
                _separators.Add('\u2003');
                _separators.Add('\u2005');
                _separators.Add('\u000B');
                _separators.Add('\u000E');
                _separators.Add('\u001D');
                _separators.Add('\u000C');
            }
            return _separators;
        }

    }
}
