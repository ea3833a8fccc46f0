/*
 * A menu button that adds or removes borders on every cell of the table holding the caret. The
 * constructor looks at the top border of the caret's cell and picks the caption, icon and mode,
 * keeping the mode in Tag. A click reads that mode back, gathers four borders from each cell of
 * the current table into the shared borders list, and rewrites each one through the invoker's
 * named-method calls. The work is wrapped in task begin and end notifications, and any exception
 * is written to the trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit.Import.Rtf;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Model.History;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using Solmeren.Common;
using CommonShared;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Plugins.Core.API;
using CommonShared.Extensions;
using VELVENEX.Editor.Core.Properties;
using VELVENEX.Editor.Core.DocumentModel;

namespace VELVENEX.Editor.Core.Commands.Controls
{
	/// <summary>
	/// Klasa obsługująca przycisk menu z farmatowaniem tabel
	/// </summary>
	internal class TableBorderCommandBarButtonItem : BarButtonItem
	{
        /// <summary>
        /// Obiekt invokera
        /// </summary>
        InvokerBase invoker;

        /// <summary>
        /// Lista obrzeży komórek tabel
        /// </summary>
        List<BorderBase> borders;

		/// <summary>
		/// Pobiera kontrolę edytora dokumentów.
		/// </summary>
		/// <value>
		/// Kontrolka edytora.
		/// </value>
		public EditorControl Control { get; private set; }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="TableBorderCommandBarButtonItem"/>
        /// </summary>
        /// <param name="control">Kontrolka edytora.</param>
        /// <param name="manager">Menedżer pasków menu.</param>
        public TableBorderCommandBarButtonItem(EditorControl control, BarManager manager) : base(manager, "Zmiana obramowania")
        {
            Control = control;
            // Outside a table, or if the lookup throws, cell stays null and no click handler is
            // attached, so the button then does nothing.
            DevExpress.XtraRichEdit.API.Native.TableCell cell = null;
            try
            {
                cell = control.Document.Tables.GetTableCell(control.Document.CaretPosition);
            }
            catch { }
            if (cell.IsNotNull())
            {
                // Only the top border of the caret's cell decides the mode for the whole table:
                // any style other than Nil or None counts as bordered.
                var state = cell.Borders.Top.LineStyle != DevExpress.XtraRichEdit.API.Native.TableBorderLineStyle.Nil
                            && cell.Borders.Top.LineStyle != DevExpress.XtraRichEdit.API.Native.TableBorderLineStyle.None;
                if (state)
                {
                    Caption = "Usuń obramowanie komórek";
                    Glyph = Resources.BorderNone_16x16;
                }
                else
                {
                    Caption = "Dodaj obramowanie komórek";
                    Glyph = Resources.BordersAll_16x16;
                }
                // The click handler reads the mode back from e.Item.Tag, so Tag must hold this
                // boolean.
                Tag = state;
                this.ItemClick += TableBorderBarButtonItem_ItemClick;
            }
        }

        /// <summary>
        /// Wykonanie zdarzenia kliknięcia na przycisk
        /// </summary>
        /// <param name="sender">Nadawca zdarzenia.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        private void TableBorderBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Control.RaiseSomeTaskBegin("Ustawianie obramowania komórek tabeli...");

                var state = Convert.ToBoolean(e.Item.Tag);

                var table = ModelDocument.GetCurrentTable(Control);
                // The list is rebuilt on every click, so borders gathered by an earlier click are
                // not rewritten again.
                borders = new List<BorderBase>();
                table.ForEachCell(CollectCellsBordersDelegate);

                // The invoker is created on the first click and reused after that.
                if (invoker.IsNull()) invoker = new InvokerBase();
                if (state)
                    borders.ForEach(ResetTableCellBorder);
                else
                    borders.ForEach(ModifyTableCellBorder);

                Control.Refresh();
            }
            catch(Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
            finally
            {
                // Runs in finally so every task-begin notification gets its end, even after a
                // failure.
                Control.RaiseSomeTaskEnd();
            }
        }

        private void ModifyTableCellBorder(BorderBase border)
        {
            // Borders already Single are skipped; for the rest only the style changes, because
            // width and colour index are copied over.
            if (border.Style != DevExpress.XtraRichEdit.Model.BorderLineStyle.Single)
            {
                var info = BorderInfo.Empty.Clone();
                info.Style = DevExpress.XtraRichEdit.Model.BorderLineStyle.Single;
                info.Width = border.Width;
                info.ColorIndex = border.ColorIndex;
                // The inner call gets the result of GetBatchUpdateChangeActions, which is passed
                // as the second argument to ReplaceInfo.
                invoker.InvokeMethod(border, "ReplaceInfo", info, invoker.InvokeMethod(border, "GetBatchUpdateChangeActions"));
            }
        }

        private void ResetTableCellBorder(BorderBase border)
        {
            // Resetting replaces the border with a fresh copy of BorderInfo.Empty; borders already
            // None are left as they are.
            if(border.Style != DevExpress.XtraRichEdit.Model.BorderLineStyle.None)
            {
                var info = BorderInfo.Empty.Clone();
                invoker.InvokeMethod(border, "ReplaceInfo", info, invoker.InvokeMethod(border, "GetBatchUpdateChangeActions"));
            }
        }

        /// <summary>
        /// Adds four entries per cell, so a table with 2 rows of 3 cells gives 24 borders to
        /// process.
        /// </summary>
        private void CollectCellsBordersDelegate(DevExpress.XtraRichEdit.Model.TableCell cell)
        {
            borders.Add(cell.GetActualBottomCellBorder());
            borders.Add(cell.GetActualLeftCellBorder());
            borders.Add(cell.GetActualRightCellBorder());
            borders.Add(cell.GetActualTopCellBorder());
        }
    }
}
