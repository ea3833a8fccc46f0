/*
 * Recognises paragraphs that open with capital-letter numbering as wielka-litera units and reports
 * their number, matched text and start text. Detection matches the shared pattern array through
 * the base IsAs and then applies an exclusion pattern. The other members match the same array on
 * the element's Text, without that exclusion.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class BigLetterUnitLogicElement : UnitLogicElementBase
    {
        public static bool IsAs(string text)
        {
            var matchRe = IsAs(text, RE);
            if (matchRe)
            {
                //Wykluczenia
                var excludeLe3 = @"^Dz\.\s?[0-9]+";
                // The exclusion is tested only after the main pattern has matched. A hit turns the
                // result to false.
                if (IsAs(text, excludeLe3)) { return false; }
            }
            return matchRe;
        }

        public override RedactionalUnit UnitType { get { return RedactionalUnit.WielkaLitera; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            // The element name is a literal here, whereas the dash units read theirs from the
            // enum.
            get { return "wielka-litera"; }
        }

        /// <summary>
        /// One or more capital letters followed by "." or ")" are needed, as in "A." or "B)".
        /// </summary>
        private static readonly string[] RE = new[] {@"(^(?<numer>[A-Z]+)([\.\)]))"};
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendBigLetterUnitEditorCommandId; }
        }
        
        public BigLetterUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        /// <summary>
        /// This uses the same pattern array as detection but skips the exclusion check done in
        /// IsAs.
        /// </summary>
        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }
        public override string GetUnitNumber()
        {
            // Both ")" and "." are removed, so "C." gives "C".
            return GetUnitNumber(RE, ")", ".");
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RE);
        }
    }
}
