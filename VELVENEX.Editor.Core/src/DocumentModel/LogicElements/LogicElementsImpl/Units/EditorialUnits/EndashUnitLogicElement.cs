/*
 * Recognises pauza items using the pattern supplied by RedactionalUnit.Pauza. Detection, match
 * text and start text all follow that one shared pattern, so they change together when it changes.
 * The unit number is not parsed from the text.
 */
using System;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class EndashUnitLogicElement : UnitLogicElementBase
    {
        public static bool IsAs(string text)
        {
            return IsAs(text, RedactionalUnit.Pauza.GetNumberPattern());
        }

        public override RedactionalUnit UnitType { get { return RedactionalUnit.Pauza; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return RedactionalUnit.Pauza.GetElementName(); }
        }

        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendEnDashUnitEditorCommandId; }
        }

        public EndashUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public override string GetIsAsText()
        {
            return GetMatchText(Text, RedactionalUnit.Pauza.GetNumberPattern());
        }

        public override string GetUnitNumber()
        {
            // Every pauza item reports this same number whatever its text, because Text is never
            // read here.
            return RedactionalUnit.Pauza.GetNumberFormat().Value;
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RedactionalUnit.Pauza.GetNumberPattern());
        }
    }
}
