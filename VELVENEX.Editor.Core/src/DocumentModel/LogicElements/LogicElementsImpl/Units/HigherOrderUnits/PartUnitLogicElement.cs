/*
 * Recognises headings such as "Część II" or "CZĘŚĆ 3." as czesc units and gives their number in
 * Arabic form. IsAs calls the base match with a ref capture and refuses the result when the
 * captured value is the unit's own description. GetUnitNumber removes both keyword spellings and
 * the dot. It keeps a non-zero integer, else tries Roman conversion, and falls back to the raw
 * text.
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
    internal class PartUnitLogicElement : UnitLogicElementBase, IOrderUnit
    {
        public override RedactionalUnit UnitType { get { return RedactionalUnit.Czesc; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return "czesc"; }
        }
        /// <summary>
        /// Whitespace after the keyword is required. The Roman and digit groups may both be empty,
        /// so "Część " followed by any text still matches.
        /// </summary>
        private const string RE = @"^(Część|CZĘŚĆ)(\s+)(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\.)?";
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendPartUnitEditorCommandId; }
        }
        public static bool IsAs(string text)
        {
            var number = string.Empty;
            // The match is refused when the captured number equals the unit description, ignoring
            // case and surrounding spaces.
            var match = IsAs(text, ref number, RE);
            if (number.IsNotNullOrEmpty() && number.Trim().ToLower() == RedactionalUnit.Czesc.GetDescription().ToLower())
            {
                return false;
            }
            return match;
        }
     
        public PartUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }

        public override string GetUnitNumber()
        {
            // Roman numerals are normalised to Arabic, so "Część II" gives "2".
            var nr = GetUnitNumber(RE, "Część", "CZĘŚĆ", ".");
            // Any value whose ToInt result is 0 goes on to the Roman conversion below.
            if (nr.ToInt() != 0)
            {
                return nr;
            }
            var arabic = nr.RomanToArabic();
            // "Część IV" yields "4". When the conversion gives 0, the stripped text is returned
            // unchanged.
            return arabic != 0 ? arabic.ToString() : nr;
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RE);
        }

    }
}
