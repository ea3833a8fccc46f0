/*
 * Recognises chapter headings that begin with "Rozdział" or "ROZDZIAŁ" and reports the chapter
 * number. Roman numerals are converted to Arabic whenever the number is not already numeric.
 * Detection is a single pattern match with no further filtering.
 */
using System.Text;
using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.LowerOrderUnits
{
    internal class ChapterUnitLogicElement : UnitLogicElementBase, IOrderUnit
    {
        public override RedactionalUnit UnitType { get { return RedactionalUnit.Rozdzial; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return "rozdzial"; }
        }
        /// <summary>
        /// Whitespace after the heading word is optional, and one lowercase letter may follow the
        /// number, so both "Rozdział 3a." and "ROZDZIAŁII" match.
        /// </summary>
        private const string RE = @"^(Rozdział|ROZDZIAŁ)(\s+)?(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?([a-z])?(\.)?";
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendChapterUnitEditorCommandId; }
        }
        public static bool IsAs(string text)
        {
            return IsAs(text, RE);
        }

        public ChapterUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }
        public override string GetUnitNumber()
        {
            var nr = GetUnitNumber(RE, "Rozdział", "ROZDZIAŁ", ".");
            // A number that ToInt reads as nonzero is returned as written. Only otherwise is
            // RomanToArabic tried, and a zero result falls back to the raw text.
            if (nr.ToInt() != 0)
            {
                return nr;
            }
            var arabic = nr.RomanToArabic();
            return arabic != 0 ? arabic.ToString() : nr;
      }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RE);
        }

    }
}
