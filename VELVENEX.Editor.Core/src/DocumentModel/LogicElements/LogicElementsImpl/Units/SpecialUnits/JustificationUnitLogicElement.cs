/*
 * Recognizes the justification heading, written either as one word or with its letters separated
 * by whitespace, and turns it into an uzasadnienie unit through the base class's XML building.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using System.Xml.Linq;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Common.Commands;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits {

    internal class JustificationUnitLogicElement : UnitLogicElementBase {
        /// <summary>
        /// Both alternatives are anchored at both ends, so the heading must be the whole text. IsAs
        /// and GetStartText apply the pattern ignoring case, while GetMatchText uses no options and
        /// matches lowercase only.
        /// </summary>
        private const string RE = @"(^uzasadnienie$|^u\sz\sa\ss\sa\sd\sn\si\se\sn\si\se$)";

        public static bool IsAs(string text) {
            return UnitLogicElementBase.IsAs(text, true, RE);
        }

        public override RedactionalUnit UnitType {
            get { return RedactionalUnit.Uzasadnienie; }
        }

        public override string UnitName {
            get { return "uzasadnienie"; }
        }

        public override EditorCommandId CommandId {
            get { return EditorCommandId.AppendJustificationUnitEditorCommandId; }
        }

        public JustificationUnitLogicElement(DocumentElement documentElement)
            : base(documentElement) {
        }

        public override string GetIsAsText() {
            return UnitLogicElementBase.GetMatchText(this.Text, RE);
        }

        /// <summary>
        /// Always empty, so the unit never gets an nr attribute.
        /// </summary>
        public override string GetUnitNumber() {
            return string.Empty;
        }

        public override string GetStartText() {
            // The matched heading becomes the start text that the base RemoveStartNumber strips
            // from the emitted content.
            return GetStartText(this.Text.Trim(), true, RE);
        }

        public override XElement GetSimpleXml() {
            return base.GetSimpleXml();
        }
    }
}
