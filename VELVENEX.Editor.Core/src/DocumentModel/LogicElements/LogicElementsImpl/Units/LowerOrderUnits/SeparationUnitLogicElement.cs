/*
 * Recognises oddział headings that begin with "Oddział" or "ODDZIAŁ" and reports their number.
 * Roman numerals are converted to Arabic whenever the text is not already numeric. Detection is a
 * single pattern match with no further filtering.
 */
using System.Text;
using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.LowerOrderUnits
{
    internal class SeparationUnitLogicElement : UnitLogicElementBase, IOrderUnit
    {
        public override RedactionalUnit UnitType { get { return RedactionalUnit.Oddzial; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return "oddzial"; }
        }

        /// <summary>
        /// Whitespace after the heading word is optional and, unlike the chapter pattern, no letter
        /// may follow the number, so "Oddział IV." and "ODDZIAŁ2" both match.
        /// </summary>
        private const string RE = @"^(Oddział|ODDZIAŁ)(\s+)?(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\.)?";
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendSeparationUnitEditorCommandId; }
        }
        public static bool IsAs(string text)
        {
            return IsAs(text, RE);
        }

        public SeparationUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }
        public override string GetUnitNumber()
        {
            var nr = GetUnitNumber(RE, "Oddział", "ODDZIAŁ", ".");
            // For "12" this branch returns the text unchanged. A Roman number goes on to
            // RomanToArabic, and a zero result leaves the raw text.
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
