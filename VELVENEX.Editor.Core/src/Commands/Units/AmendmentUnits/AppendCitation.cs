/*
 * An editor command that puts Polish-style quotation marks around the current selection. With no
 * selection it inserts an empty pair at the caret and moves the caret inside it. In both cases it
 * finishes by calling the base Execute.
 */
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;

namespace VELVENEX.Editor.Core.Commands.Units.AmendmentUnits
{
    /// <summary>
    /// Polecenie dodawania cytatu
    /// </summary>
    public sealed class AppendCitation : EditorCommand
    {
        /// <summary>
        /// The opening and closing quotation marks, each given as a string and as a char.
        /// </summary>
        public const string CITATION_START = "„";
        public const char CITATION_START_CHAR = '„';
        public const string CITATION_END = "”";
        public const char CITATION_END_CHAR = '”';
        public const string END_OF_AMENDMENTS = @"[Zakończenie nowelizacji aktu]";
        #region Konstruktor

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="AppendCitation"/>.
        /// </summary>
        /// <param name="control">Kontrolka edytora dokumentów.</param>
        public AppendCitation(EditorControl control) : base(control) { }

        /// <summary>
        /// Pobiera identyfikator polecenia
        /// </summary>
        /// <value>
        /// Identyfikator polecenia
        /// </value>
        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendCitationCommandId; }
        }

        #endregion

        #region Przesłonięte metody

        /// <summary>
        /// Wykonuje polcenie
        /// </summary>
        /// <param name="parameters">Opcjonalne parametry polecenia</param>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            if (Control.Document.Selection != null && Control.Document.Selection.Length > 0)
            {
                try
                {
                    // The edits are grouped between BeginUpdate and EndUpdate, and the finally
                    // block makes sure EndUpdate runs even if an insert fails.
                    Control.BeginUpdate();
                    // The closing mark goes in first: adding the opening mark first would push the
                    // selection end one character to the right.
                    Control.Document.InsertText(Control.Document.Selection.End, CITATION_END);
                    Control.Document.InsertText(Control.Document.Selection.Start, CITATION_START);
                }
                finally
                {
                    Control.EndUpdate();
                }
            }
            else
            {
                try
                {
                    Control.BeginUpdate();
                    // Inserts the opening mark, a space and the closing mark. Start + 1 places the
                    // caret just after the opening mark; for example, text inserted at 10 fills 10
                    // to 12 and leaves the caret at 11.
                    var range = Control.Document.InsertText(Control.Document.CaretPosition, $"{CITATION_START} {CITATION_END}");
                    if (range != null)
                    {
                        Control.Document.CaretPosition = Control.Document.CreatePosition(range.Start.ToInt() + 1);
                    }
                }
                finally
                {
                    Control.EndUpdate();
                }
            }
            // Runs after either branch.
            base.Execute(parameters);
        }

        #endregion
    }
}
