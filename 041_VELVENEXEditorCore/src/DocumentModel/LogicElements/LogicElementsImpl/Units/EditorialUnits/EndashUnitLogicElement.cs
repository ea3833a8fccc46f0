using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.Interfaces;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class EndashUnitLogicElement : UnitLogicElementBase
    {
        public static bool IsAs(string text)
        {
            // Unlike the other dash units, the pattern comes from the enum and is used for
            // detection, matching and the start text alike.
            return IsAs(text, RedactionalUnit.pauza.GetNumberPattern());
        }

        public override RedactionalUnit UnitType { get { return RedactionalUnit.pauza; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return RedactionalUnit.pauza.GetElementName(); }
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
            return GetMatchText(Text, RedactionalUnit.pauza.GetNumberPattern());
        }

        public override string GetUnitNumber()
        {
            // This is a fixed number format and is not read from the text.
            return RedactionalUnit.pauza.GetNumberFormat().Value;
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RedactionalUnit.pauza.GetNumberPattern());
        }
    }
}
