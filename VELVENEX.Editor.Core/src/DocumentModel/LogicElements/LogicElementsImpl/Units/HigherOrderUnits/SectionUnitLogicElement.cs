/*
 * Recognises headings such as "Dział V" or "DZIAŁ 2." as dzial units and reports their number in
 * Arabic form. Detection matches the pattern with a ref capture and rejects a capture equal to the
 * Dzial description, ignoring case. Number extraction strips both keyword spellings and the dot,
 * then keeps a non-zero integer. Otherwise it returns the Roman value when that is non-zero, or
 * else the stripped text.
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
    internal class SectionUnitLogicElement : UnitLogicElementBase, IOrderUnit
    {
        public override RedactionalUnit UnitType { get { return RedactionalUnit.Dzial; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return "dzial"; }
        }
        /// <summary>
        /// Only the two spellings of the keyword are accepted, and at least one whitespace must
        /// follow.
        /// </summary>
        private const string RE = @"^(Dział|DZIAŁ)(\s+)(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\.)?";
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendSectionUnitEditorCommandId; }
        }
        public static bool IsAs(string text)
        {
            var number = string.Empty;
            // The same self-name exclusion as for the other higher-order units applies here,
            // comparing against the unit description.
            var match = IsAs(text, ref number, RE);
            if (number.IsNotNullOrEmpty() && number.Trim().ToLower() == RedactionalUnit.Dzial.GetDescription().ToLower())
            {
                return false;
            }
            return match;
        }

        public SectionUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }
        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }
        public override string GetUnitNumber()
        {
            // "Dział V" gives "5". A non-convertible number is returned raw.
            var nr = GetUnitNumber(RE, "Dział", "DZIAŁ", ".");
            // A digit number such as "Dział 7" is returned here without trying the Roman
            // conversion.
            if (nr.ToInt() != 0)
            {
                return nr;
            }
            var arabic = nr.RomanToArabic();
            // A zero from RomanToArabic means the stripped text is returned as it stands.
            return arabic != 0 ? arabic.ToString() : nr;
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RE);
        }

    }
}
