/*
 * Derives formatting and parsing rules for legal-act redactional units from attributes on the
 * RedactionalUnit enum members. Element-name checks tie XML elements to units: IsHigherOrderUnit
 * tests an element's local name against six structural units, and GetRedactionalUnit maps a name
 * back to a member. Format builds a displayed number from NumberFormatAttribute, which gives
 * either a fixed value or an optional prefix, Roman conversion and postfix. IsAs and GetUnitNumber
 * run the member's NumberPatternAttribute regex over text to recognise a unit and extract its
 * number, stripping the prefix and postfix that Format adds.
 */
namespace Solmeren.Common.LegalActXml.Enumerations
{
    using Solmeren.Common.Attributes;
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;

    /// <summary>
    /// Klasa statyczna obsługująca rozszerzenia typu wyliczeniowego RedactionalUnitNode.
    /// Klasa jest integralną częścia interpretera aktu prawnego przygotowywanego w oparciu o obiektowy model danych, jak również interpretera strony, 
    /// która pobiera dane z aktu zapisanego w postaci pliku xml.
    /// </summary>
    public static class RedactionalUnitExtensions
    {
        /// <summary>
        /// A null element is never a higher-order unit. Otherwise only the element's local name,
        /// without its namespace, is compared.
        /// </summary>
        public static bool IsHigherOrderUnit(this XElement e)
        {
            return e.IsNotNull() && e.Name.LocalName.IsHigherOrderUnit();
        }

        /// <summary>
        /// Returns true for the element names of Czesc, Ksiega, Tytul, Dzial, Oddzial and Rozdzial.
        /// The string comparison is ordinal and case-sensitive.
        /// </summary>
        public static bool IsHigherOrderUnit(this string localName)
        {
            return (localName == RedactionalUnit.Czesc.GetElementName() ||
                    localName == RedactionalUnit.Ksiega.GetElementName() ||
                    localName == RedactionalUnit.Tytul.GetElementName() ||
                    localName == RedactionalUnit.Dzial.GetElementName() ||
                    localName == RedactionalUnit.Oddzial.GetElementName() ||
                    localName == RedactionalUnit.Rozdzial.GetElementName());
        }

        public static RedactionalUnit GetRedactionalUnit(this string localName)
        {
            try
            {
                // Any failure of the attribute-based lookup, such as an unknown name, falls back
                // to Akapit, so callers cannot tell an unknown name from a real Akapit element.
                return (RedactionalUnit)System.TypeExtensions.GetEnumByElementNameAttributeString(typeof(RedactionalUnit), localName);
            }
            catch { }

            return RedactionalUnit.Akapit;
        }

        public static string Format(this RedactionalUnit value, string number)
        {
            // A member without NumberFormatAttribute formats to an empty string. A fixed Value is
            // returned as is, and the number argument is ignored.
            NumberFormatAttribute nf = value.GetNumberFormat();

            if (nf != null)
            {
                if (nf.HasValue)
                {
                    return nf.Value;
                }

                // With Roman conversion, the text 4 becomes IV. If the conversion throws, the
                // original text is kept.
                if (nf.IsRoman)
                {
                    try
                    {
                        number = System.IntExtensions.ArabicToRoman(number.ToInt());
                    }
                    catch { }
                }
                // The result is the prefix, one space, the number and then the postfix with no
                // space; for example, prefix P, number 3 and postfix Q give "P 3Q".
                StringBuilder sb = new StringBuilder();
                if (nf.HasPrefix)
                {
                    sb.Append(value.GetNumberPrefix());
                    sb.Append(" ");
                }
                sb.Append(number);

                if (nf.HasPostfix)
                {
                    sb.Append(nf.Postfix);
                }

                return sb.ToString();
            }

            return string.Empty;
        }

        public static NumberFormatAttribute GetNumberFormat(this RedactionalUnit value)
        {
            // There is no try block here, so an undefined enum value has no field and throws, and
            // callers such as Format and GetNumberPrefix let that exception through.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            NumberFormatAttribute[] attributes = (NumberFormatAttribute[])fi.GetCustomAttributes(typeof(NumberFormatAttribute), false);

            if (attributes.Length > 0)
            {
                return attributes[0];
            }

            return null;
        }

        public static string GetNumberPrefix(this RedactionalUnit value)
        {
            NumberFormatAttribute nf = value.GetNumberFormat();
            if (nf != null && nf.HasPrefix)
            {
                // A default prefix uses the member's description text instead of the attribute's
                // own Prefix.
                if (nf.IsPrefixDefault)
                {
                    return value.GetDescription();
                }
                
                return nf.Prefix;
            }

            return string.Empty;
        }

        public static bool IsAs(this RedactionalUnit value, string text)
        {
            if (text.IsNull()) return false;
            if (text.Trim().IsNullOrEmpty()) return false;

            // Null or whitespace-only text was rejected above, and a member with no pattern never
            // matches. Any non-empty match anywhere in the trimmed text counts, unless the pattern
            // itself is anchored.
            string format = value.GetNumberPattern();

            if (format.IsNotNullOrEmpty())
            {
                Regex re = new Regex(format);
                foreach (Match m in re.Matches(text.Trim()))
                {
                    if (m.Success && !string.IsNullOrEmpty(m.Value))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static string GetNumberPattern(this RedactionalUnit value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            NumberPatternAttribute[] attributes = (NumberPatternAttribute[])fi.GetCustomAttributes(typeof(NumberPatternAttribute), false);

            if (attributes.Length > 0)
            {
                return attributes[0].Format;
            }

            return string.Empty;
        }

        public static string GetUnitNumber(this RedactionalUnit value, string text)
        {
            string format = value.GetNumberPattern();
            string number;


            // Empty text, or a member without a pattern, gives an empty string.
            if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(format))
            {
                text = text.Trim();
                Regex re = new Regex(format);
                number = string.Empty;

                foreach (Match m in re.Matches(text))
                {
                    if (m.Success && !string.IsNullOrEmpty(m.Value))
                    {
                        // A non-empty noway group in any match rejects the whole text and returns
                        // an empty string at once.
                        if (m.Groups["noway"] != null && m.Groups["noway"].Success && !string.IsNullOrEmpty(m.Groups["noway"].Value))
                        {
                            return string.Empty;
                        }

                        // A successful numer group returns its value immediately, so the prefix
                        // and postfix stripping below is skipped.
                        if (m.Groups["numer"] != null && m.Groups["numer"].Success)
                        {
                            return m.Groups["numer"].Value;

                        }

                        // Without named groups, the values of all matches are joined in order
                        // before stripping.
                        number += m.Value;
                    }
                }

                NumberFormatAttribute nf = value.GetNumberFormat();

                if (nf != null)
                {
                    if (nf.HasPrefix)
                    {
                        // The prefix is removed as literal text, case-insensitively, wherever it
                        // appears in the joined matches.
                        number = Regex.Replace(number, Regex.Escape(value.GetNumberPrefix()), string.Empty, RegexOptions.IgnoreCase).Trim();
                    }

                    if (nf.HasPostfix)
                    {
                        number = number.Remove(nf.Postfix).Trim();
                    }
                }
                return number.Trim();
            }

            return string.Empty;
        }
    }
}
