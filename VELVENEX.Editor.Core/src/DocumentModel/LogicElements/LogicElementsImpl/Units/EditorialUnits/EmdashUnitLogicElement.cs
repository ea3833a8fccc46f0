/*
 * Recognizes text beginning with a dash as the Pauza editorial unit and ties it to the
 * append-em-dash command. Matching, the matched text and the start text all go through the base
 * class helpers with the same pattern. The unit number is always the dash itself.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl;
namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class EmdashUnitLogicElement : UnitLogicElementBase
    {
        /// <summary>
        /// Static, so raw text can be tested without creating an element.
        /// </summary>
        public static bool IsAs(string text)
        {
            return IsAs(text, RE);
        }
        /// <summary>
        /// Anchored at the start of the text and capturing only the dash, so whatever follows it
        /// does not affect the match.
        /// </summary>
        private const string RE = @"(^–)";
        public override RedactionalUnit UnitType
        {
            get { return RedactionalUnit.Pauza; }
        }
        public override string UnitName
        {
            get
            {
                return "pauza";
            }
        }
        public
        override EditorCommandId CommandId
        {
            get
            {
                return EditorCommandId.AppendEmDashUnitEditorCommandId;
            }
        }
        public EmdashUnitLogicElement(VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElement documentElement)
            : base(documentElement)
        {
        }
        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }
        public override string GetUnitNumber()
        {
            return "–";
        }
        public override string GetStartText()
        {
            return GetStartText(Text, RE);
        }
    }
}
