using DevExpress.XtraBars;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Properties;

namespace VELVENEX.Editor.Core.Commands.Controls
{
    /// <summary>
    /// Przycisk pozwalający na edytcję listy podpisujących
    /// </summary>
    internal class SignatureListEditCommandBarButtonItem : BarButtonItem
    {
        /// <summary>
        /// Pobiera kontrolę edytora dokumentów.
        /// </summary>
        /// <value>
        /// Kontrolka edytora.
        /// </value>
        public EditorControl Control { get; private set; }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="SignatureListEditCommandBarButtonItem"/>
        /// </summary>
        /// <param name="control">Kontrolka edytora.</param>
        /// <param name="manager">Menedżer pasków menu.</param>
        public SignatureListEditCommandBarButtonItem(EditorControl control, BarManager manager) : base(manager, "Edytuj organ kolegialny")
        {
            // The click only delegates to the editor command that edits the legislative body
            // signature list.
            Glyph = Resources.organ_16;
            Control = control;

            this.ItemClick += SignatureListEditCommandBarButtonItem_ItemClick;
        }

        /// <summary>
        /// Wykonanie zdarzenia kliknięcia na przycisk
        /// </summary>
        /// <param name="sender">Nadawca zdarzenia.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        private void SignatureListEditCommandBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The editor command does all the work; this item only triggers it.
            Control.ExecuteCommand(EditorCommandId.AppendLegislativeBodySignatureListEditorCommandId);
        }
    }
}
