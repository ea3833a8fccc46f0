/*
 * Writes the character given in "znak" as hex-encoded UTF-8 bytes. Each decoded char goes into its
 * own run, in the font named by "czcionka".
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Aspose.Words;
using CommonShared.Attributes;
using PropCommonShared = CommonShared;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("symbol")]
    public sealed class Symbol : InlineTextElement
    {
        public Symbol(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("symbol", element, builder)
        {
            
        }

        public override DocumentElement Execute()
        {
            string znak = Element.Attribute("znak").Value();
            string czcionka = Element.Attribute("czcionka").Value();

            // Every pair of hex digits anywhere in "znak" becomes one byte, and all other
            // characters are ignored. For example, "C3A9" gives the bytes C3 and A9, which decode
            // to the single char U+00E9.
            Regex hexPattern = new Regex(@"(?<hex>[0-9A-F]{2})", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            byte[] utf8Bytes = hexPattern.Matches(znak)
                .OfType<Match>()
                .Select(m => Convert.ToByte(m.Groups["hex"].Value, 16))
                .ToArray();

            char[] unicodeChars = System.Text.Encoding.UTF8.GetChars(utf8Bytes);

            foreach (char ch in unicodeChars)
            {                
                // Runs are appended directly to the current paragraph, so the builder's current
                // font settings are not carried onto them. A character outside the Basic
                // Multilingual Plane decodes to two surrogate chars, which end up in separate
                // runs.
                Run run = new Run(Builder.Document, ch.ToString());
                run.Font.Name = czcionka;
                Builder.CurrentParagraph.AppendChild(run);
            }

            return this;
        }
    }
}
