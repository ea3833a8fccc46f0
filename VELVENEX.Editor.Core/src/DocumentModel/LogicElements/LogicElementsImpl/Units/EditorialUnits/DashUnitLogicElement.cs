/*
 * Recognises tiret items that begin with a hyphen. Detection accepts a lone "-", or a hyphen,
 * optional whitespace, a required whitespace and at least one more character, so "- tekst" matches
 * and "-tekst" does not. The number is never read from the text; it always comes from the Tiret
 * number format.
 */
using System;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class DashUnitLogicElement : UnitLogicElementBase
    {
        public static bool IsAs(string text)
        {
            return text=="-" || IsAs(text, "^(?<numer>((-)(\\s)?){1})\\s(.)+");
        }

        public override RedactionalUnit UnitType { get { return RedactionalUnit.Tiret; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return RedactionalUnit.Tiret.GetElementName(); }
        }

        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendDashUnitEditorCommandId; }
        }

        public DashUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public override string GetIsAsText()
        {
            return GetMatchText(Text, "^(?<numer>((-)(\\s)?){1})\\s(.)+");
        }

        public override string GetUnitNumber()
        {
            return RedactionalUnit.Tiret.GetNumberFormat().Value;
        }

        public override string GetStartText()
        {
            // This shorter pattern has no trailing content, so the start text is only the hyphen
            // plus at most one following whitespace character.
            return this.GetStartText(Text, "^(?<numer>((-)(\\s)?){1})");
        }
   
    }
}
