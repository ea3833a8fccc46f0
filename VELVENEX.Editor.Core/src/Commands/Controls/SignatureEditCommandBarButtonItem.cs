using System;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Core.Commands.Common;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Properties;
using System.Linq;

namespace VELVENEX.Editor.Core.Commands.Controls
{
    /// <summary>
    /// Klasa obsługująca edytcję podpisu.
    /// </summary>
    /// <seealso cref="DevExpress.XtraBars.BarButtonItem" />
    internal class SignatureEditCommandBarButtonItem : BarButtonItem
    {
        /// <summary>
        /// Pobiera kontrolę edytora dokumentów.
        /// </summary>
        /// <value>
        /// Kontrolka edytora.
        /// </value>
        public EditorControl Control { get; private set; }

        /// <summary>
        /// Pobiera dane podpisu.
        /// </summary>
        /// <value>
        /// Dane podpisu.
        /// </value>
        public SignatureFormData Data { get; private set; }

        /// <summary>
        /// Pobiera komórkę tabeli zawierającą podpis.
        /// </summary>
        /// <value>
        /// Komórka tabeli zawierająca podpis.
        /// </value>
        public TableCell Cell { get; private set; }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="SignatureEditCommandBarButtonItem"/>
        /// </summary>
        /// <param name="control">Kontrolka edytora.</param>
        /// <param name="data">Dane podpisu.</param>
        /// <param name="manager">Menedżer pasków menu.</param>
        public SignatureEditCommandBarButtonItem(EditorControl control, SignatureFormData data, TableCell cell, BarManager manager) : base(manager, "Edytuj podpis")
        {
            Control = control;
            Data = data;
            Glyph = Resources.podpis_16;
            Cell = cell;

            this.ItemClick += SignatureEditCommandBarButtonItem_ItemClick;
        }

        void SignatureEditCommandBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowSignatureFormDialog();
        }

        /// <summary>
        /// Wyświetlanie okna dialogowego z informacjami o podpisie.
        /// </summary>
        public void ShowSignatureFormDialog()
        {
            // The dialog gets a copy of Data, so Data itself is not changed when the dialog is
            // cancelled.
            using (var frm = new AddSignatureForm())
            {
                if (Data.IsNotNull())
                {
                    var data = new SignatureFormData()
                    {
                        FirstName = Data.FirstName,
                        LastName = Data.LastName,
                        Title = Data.Title,
                        Function = Data.Function,
                        AuthorityType = Data.AuthorityType,
                        ApprovedBy = Data.ApprovedBy,
                        Alignment = Data.Alignment,
                        Type = Data.Type
                    };
                    frm.LoadData(data);
                }
                // Nothing in the cell changes unless the dialog returns OK.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var fields = this.Cell.GetCellFields(Control.Document).ToArray();
                    // Fields are deleted from last to first so that ranges of earlier fields stay
                    // valid; a failed delete is skipped.
                    for (int i = fields.Length - 1; i >= 0; i--)
                    {
                        try
                        {
                            Control.Document.Delete(fields[i].Range);
                        }
                        catch { }
                    }
                    
                    // Clears the cell text, keeping one character at each end of the cell range,
                    // so the cell itself survives; for a range of length 10 that deletes 8
                    // characters starting at start + 1.
                    var range = Control.Document.CreateRange(Cell.Range.Start.ToInt() + 1, Cell.Range.Length - 2);
                    Control.Document.Delete(range);

                    // The signature is rebuilt in the same cell from the data entered in the
                    // dialog.
                    var c = new InsertSignatureCommand(Control);
                    c.AddSignatureForm(Cell, frm.GetData());
                }
            }
        }
    }
}
