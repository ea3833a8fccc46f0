/*
 * Recognises items that open with lowercase letters followed by a closing parenthesis, such as
 * "b)" or "aa)". It extracts their number through the shared RE pattern and the base-class
 * helpers.
 */
using System;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class LetterUnitLogicElement : UnitLogicElementBase
    {
        public override RedactionalUnit UnitType { get { return RedactionalUnit.Litera; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return RedactionalUnit.Litera.GetElementName(); }
        }

        /// <summary>
        /// Only a-z are accepted, so uppercase letters, digits and other characters fail. For "ab)
        /// tekst" the numer group is "ab".
        /// </summary>
        private const string RE = @"(^(?<numer>[a-z]+)(\)))";
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendLetterUnitEditorCommandId; }
        }

        public static bool IsAs(string text)
        {
            return IsAs(text, RE);
        }

        public LetterUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }
        public override string GetUnitNumber()
        {
            // This uses the same RE as IsAs, so any text IsAs accepts has a numer group for this
            // call to read.
            return GetUnitNumber(RE, ")");
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RE);
        }
   }
}
