/*
 * Appends an em-dash editorial unit. It reports this unit's command id, left alignment and display
 * name, supplies the dash as the new unit's number, and on execution hands the work to the base
 * ExecuteUnit with two empty strings and false.
 */
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl;
using Solmeren.Common.LegalActXml.Enumerations;
namespace VELVENEX.Editor.Core.Commands.Units.EditorialUnits
{
    public sealed class AppendEmDashUnit : AppendUnit
    {
        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendEmDashUnitEditorCommandId; }
        }
        public override UnitAlignment UnitAlign
        {
            get { return UnitAlignment.Left; }
        }
        public override string UnitName
        {
            get { return "Pauza"; }
        }
        public AppendEmDashUnit(VELVENEX.Editor.Core.Controls.EditorControl control)
            : base(control)
        {
        }
        /// <summary>
        /// The dash returned here is the same literal that EmdashUnitLogicElement matches at the
        /// start of a paragraph and gives as its unit number.
        /// </summary>
        public override string GetNewNumber()
        {
            return "–";
        }
        public
        override void Execute(params EditorCommandParameter[] parameters)
        {
            // Any parameters passed to the command are ignored.
            ExecuteUnit(string.Empty, string.Empty, false);
        }
    }
}
