/*
 * Recognises title headings that begin with "Tytuł" or "TYTUŁ" and reports their number in Arabic
 * form. The steps match the book unit. The pattern is matched first, and a match is rejected when
 * its captured number equals the unit description. Digits are kept as written, and other values
 * get a Roman conversion.
 */
using System.Text;
using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.HigherOrderUnits
{
    internal class TitleUnitLogicElement : UnitLogicElementBase, IOrderUnit
    {
        public override RedactionalUnit UnitType { get { return RedactionalUnit.Tytul; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return "tyt"; }
        }
        /// <summary>
        /// Whitespace after the heading word is required, but the numeral, digits and dot are
        /// optional, so "Tytuł ogólny" still matches. The Roman part is captured as numer.
        /// </summary>
        private const string RE = @"^(Tytuł|TYTUŁ)(\s+)(?<numer>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\.)?";
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendTitleUnitEditorCommandId; }
        }
        public static bool IsAs(string text)
        {
            var number = string.Empty;
            var match = IsAs(text, ref number, RE);
            if (number.IsNotNullOrEmpty() && number.Trim().ToLower() == RedactionalUnit.Tytul.GetDescription().ToLower())
            {
                return false;
            }
            return match;
        }

        public TitleUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }
        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }
        public override string GetUnitNumber()
        {
            var nr = GetUnitNumber(RE, "Tytuł", "TYTUŁ", ".");
            if (nr.ToInt() != 0)
            {
                return nr;
            }
            var arabic = nr.RomanToArabic();
            // When RomanToArabic gives zero, the raw text is returned, so a number it cannot
            // convert is passed through instead of becoming "0".
            return arabic != 0 ? arabic.ToString() : nr;
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RE);
        }

    }
}
