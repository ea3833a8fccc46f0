/*
 * Extension methods for a DevExpress GridView that read the data objects behind the selected rows
 * as a chosen type, and export the view to an Excel file. The export asks for a target file, picks
 * XLS or XLSX from its extension, checks that the file exists and then opens it with the shell,
 * reporting failures through SolmerenMessageBox.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using Solmeren.Common;
using System.Linq;

namespace DevExpress.XtraGrid
{
    public static class XtraGridExtension
    {
        /// <summary>
        /// Uses the first index returned by GetSelectedRows: with rows {4, 1} the object of row 4
        /// is returned. Returns default(T) when nothing is selected or the row object is null. A
        /// row object that is not a T throws InvalidCastException.
        /// </summary>
        public static T GetSelectedItem<T>(this GridView view)
        {
            int[] rows = view.GetSelectedRows();
            if (rows == null || rows.Count() == 0)
            {
                return default(T);
            }

            object item = view.GetRow(rows[0]);
            if (item != null)
            {
                return (T)item;
            }

            return default(T);
        }

        /// <summary>
        /// The list follows GetSelectedRows order and is empty, not null, when nothing is selected.
        /// </summary>
        public static List<T> GetSelectedItems<T>(this GridView view)
        {
            List<T> items = new List<T>();
            int[] rows = view.GetSelectedRows();
            if (rows == null || rows.Count() == 0)
            {
                return items;
            }

            object item;
            foreach (var row in rows)
            {
                item = view.GetRow(row);
                items.Add((T)item);
            }

            return items;
        }

        public static void ToExcel(this GridView gridView, string fileName)
        {
            string filters = "Arkusz kalkulacyjny programu Microsoft Excel 97-2003 (*.xls)|*.xls" +
                "|" +
                "Arkusz kalkulacyjny programu Microsoft Excel 2007 (*.xlsx)|*.xlsx";
            SaveFileDialog sfd = new SaveFileDialog();
            if (!string.IsNullOrEmpty(filters))
            {
                sfd.Filter = filters;
            }
            sfd.FileName = "Raport";
            sfd.Title = "Zapisz jako arkusz kalkulacyjny programu Microsoft Office Excel";
            if (sfd.ShowDialog() == DialogResult.OK && sfd.FileName != string.Empty)
            {
                // "Raport.xlsx" gives ".xlsx" and is exported as XLSX; any other extension, such
                // as ".xls", goes to ExportToXls.
                if (System.IO.Path.GetExtension(sfd.FileName).Contains(".xlsx"))
                {
                    gridView.ExportToXlsx(sfd.FileName);
                }
                else
                {
                    gridView.ExportToXls(sfd.FileName);
                }
                // A missing file after export is reported separately from a file that exists but
                // cannot be opened.
                var fi = new System.IO.FileInfo(sfd.FileName);
                if (fi.Exists)
                {
                    try
                    {
                        // Opens the file with the application associated with its extension; on
                        // failure the error is logged and shown, and the file is kept.
                        System.Diagnostics.Process.Start(sfd.FileName);
                    }
                    catch (System.Exception ex)
                    {
                        SolmerenLogger.Log(ErrorLevels.Error, ex);
                        SolmerenMessageBox.ShowError("Plik został wygenerowany, jednak nie można go otworzyć. Komunikat błędu: " + ex.Message);
                    }
                }
                else
                {
                    SolmerenMessageBox.ShowError("Nie udało sie utworzyć pliku. Prawdopodobnie w globalnym repozytorium bibliotek brakuje biblioteki DevExpress.\n Aby zainstalować biblioteki skontaktuj sie z dostawcą aplikacji.");
                }
            }
        }
    }
}
