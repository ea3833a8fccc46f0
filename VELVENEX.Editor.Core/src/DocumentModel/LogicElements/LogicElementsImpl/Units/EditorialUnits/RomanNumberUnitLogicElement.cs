/*
 * Describes items numbered with Roman numerals followed by a dot, such as "IV.". IsAs returns
 * false for any text, so only callers of IsAsForce can recognise such items. Match text, start
 * text and the unit number still use the RE pattern through the base-class helpers.
 */
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class RomanNumberUnitLogicElement : UnitLogicElementBase
    {
        public static bool IsAs(string text)
        {
            //zablokowano zeby nozliwosc forcowania Paragraph
            return false;
        }
        public static bool IsAsForce(string text)
        {
            return IsAs(text, RE);
        }

        /// <summary>
        /// Every part of the numeral is optional, so text that starts with a bare "." also matches,
        /// with an empty numer group. "XIV. tekst" gives numer "XIV".
        /// </summary>
        private static readonly string[] RE = new[] { @"(^(?<numer>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))(\.))" };

        public override RedactionalUnit UnitType { get { return RedactionalUnit.CyfraRzymska; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return "cyfra-rzymska"; }
        }

        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendRomanNumberUnitEditorCommandId; }
        }
        
        public RomanNumberUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }

        public override string GetUnitNumber()
        {
            return GetUnitNumber(RE, ")", ".");
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RE);
        }
    }
}
