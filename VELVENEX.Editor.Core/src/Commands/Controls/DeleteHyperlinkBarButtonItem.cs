using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Solmeren.Common;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using CommonShared;
using DevExpress.Utils.Commands;
using VELVENEX.Editor.Core.Controls;
using Legislator.Editor.Commands;

namespace VELVENEX.Editor.Core.Commands.Controls
{
    /// <summary>
    /// Klasa obsługująca przycisk menu usuwający hiperłącze
    /// </summary>
    internal class DeleteHyperlinkBarButtonItem : BarButtonItem
    {
        /// <summary>
        /// Wiadomość jaka się wyświetla zanim otwarcie z linkiem zostanie usunięte
        /// </summary>
        public string BeforeDeleteMessage { get; set; } = "Czy na pewno usunąć hiperłącze?";
        /// <summary>
        /// Czy usunąć również obszar tekstu, a nie tylko formatownie?
        /// </summary>
        public bool DeleteText { get; set; }
        /// <summary>
        /// Pobiera kontrolę edytora dokumentów.
        /// </summary>
        /// <value>
        /// Kontrolka edytora.
        /// </value>
        public EditorControl Control { get; private set; }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="DeleteHyperlinkBarButtonItem"/>
        /// </summary>
        /// <param name="manager">Menedżer pasków menu.</param>
        /// <param name="caption">Opis przycisku.</param>
        /// <param name="control">Kontrolka edytora.</param>
        public DeleteHyperlinkBarButtonItem(BarManager manager, string caption, EditorControl control) : base(manager, caption)
        {
            // The question below runs on every click, before anything is removed.
            Control = control;
            this.ItemClick += DeleteHyperlinkBarButtonItem_ItemClick;
        }

        /// <summary>
        /// Obsługa zdarzenia kliknięcia na przycisk
        /// </summary>
        /// <param name="sender">Nadawca zdarzenia.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        private void DeleteHyperlinkBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (Control.MessageBoxController.ShowQuestion(BeforeDeleteMessage) == DialogResult.Yes)
                {
                    var caretPosition = Control.Document.CaretPosition.ToInt();
                    // Picks the first hyperlink whose range contains the caret, ends included;
                    // when none does, only the generic removal below runs.
                    var hyperlink = Control.Document
                        .Hyperlinks.Where(x => x.Range.Start.ToInt() <= caretPosition && x.Range.End.ToInt() >= caretPosition)
                        .FirstOrDefault();
                    
                    if (hyperlink.IsNotNull())
                    {
                        var fieldPortion = Regex.Match(hyperlink.NavigateUri, "(?<TYP>(ac|ar|aa))(://)(\\s+)?(?<ID_AKT>[0-9]+)\\.(?<ID>[a-zA-Z0-9-]+)");
                        if (fieldPortion.Success)
                        {
                            var id = fieldPortion.Groups["ID"].Value;
                            var folderId = fieldPortion.Groups["ID_AKT"].Value;
                            var libraryItem = Control.ZipxConf.WorkingFolder.Where(x => x.Id == folderId).FirstOrDefault();
                            if (libraryItem.IsNotNull())
                            {
                                var amendment = libraryItem.Where(x => x.SourceElementId == id).FirstOrDefault();
                                if (amendment.IsNotNull())
                                    libraryItem.Remove(amendment);
                            }
                        }
                    }
                    // The link field is removed even when the URI does not match or no library
                    // entry is found.
                    new LegislatorRemoveHyperlinkFieldCommand(Control).Execute();
                    // Text is deleted only when DeleteText is set and change tracking is off.
                    if (DeleteText && !Control.TrackingChanges) Control.Document.Delete(Control.Document.Selection);
                }
            }
            finally
            {
                // The document is marked modified even if the user answers No or an exception
                // propagates.
                if (!Control.Modified) Control.Modified = true;
            }
        }
    }
}
