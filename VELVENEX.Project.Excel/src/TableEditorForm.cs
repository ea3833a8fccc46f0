/*
 * Provides a ribbon-driven spreadsheet editor built on an Aspose GridDesktop grid, used to edit
 * one table and hand the result back to a caller. The grid starts either as an empty 5 by 5 sheet
 * or with an HTML table, which is converted to a temporary .xls file and imported. The caller gets
 * the result through the form's DialogResult, the Sheet property or the file that SaveTempFile
 * exports to the same temporary path. Most ribbon handlers act on Sheet, the first worksheet, and
 * walk the last selected range cell by cell. The alignment and formatting toggle buttons are reset
 * from the focused cell by two update methods, which run after those handlers and on grid click,
 * key and selection events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Solmeren.WindowsForms.Splash;
using DevExpress.XtraEditors;
using Aspose.Cells.GridDesktop;
using VELVENEX.Project.Excel.Internals;
using DevExpress.XtraBars;
using SD = System.Drawing;
using IO = System.IO;
using VELVENEX.Project.Excel.Properties;

namespace VELVENEX.Project.Excel
{
    /// <summary>
    /// DialogResult is the form's output: the insert button sets OK and the close button sets
    /// Cancel. All editing goes through the private grid field, and the align and formatting button
    /// groups mirror the style of the focused cell.
    /// </summary>
    public class TableEditorForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region properties

        /// <summary>
        /// Pierwszy arkusz edytowanego zestawiu arkuszy.
        /// </summary>
        public Worksheet Sheet
        {
            // Returns null when the grid has no worksheets. The handlers dereference Sheet without
            // checking, so at least one sheet must exist while the form is in use.
            get 
            {
                if (grid.Worksheets.Count > 0)
                {
                    // Only index 0 is exposed. The sheets bar is hidden in InitializeComponent, so
                    // this is the only sheet the user sees and the handlers edit.
                    return grid.Worksheets[0];
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region constructors & initializers

        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        public TableEditorForm()
        {
            // InitializeComponent must run first, because it creates grid and every ribbon button
            // that the following lines and the update methods use.
            InitializeComponent();
            this.Icon = Resources.velvenex;

            // The default constructor always builds a single 5 by 5 sheet. The HTML constructor
            // runs this first and then replaces it with the imported content.
            grid.Worksheets[0].Name = "Arkusz1";
            // With RowsCount 5 the valid row indices are 0 to 4. The insert-after handlers compare
            // the focused index against RowsCount - 1 and ColumnsCount - 1.
            grid.Worksheets[0].RowsCount = 5;
            grid.Worksheets[0].ColumnsCount = 5;
            // Both switches are set so that the Undo and Redo buttons have a history to work on.
            grid.EnableUndo = true;
            grid.UndoManager.Enabled = true;
            // Runs after the sheet exists so the buttons start out matching cell (0, 0).
            updateAlignButtons();
            updateFormattingButtons();
        }


        /// <summary>
        /// Konstruktor; inicjalizuje zawartość arkusza ze znacznika &lt;table&gt; formatu HTML.
        /// </summary>
        /// <param name="htmlTable">Kod HTML zawierający pojedynczy znacznik &lt;table&gt;.</param>
        public TableEditorForm(string htmlTable)
            : this()
        {
            //kopiujemy zaznaczoną tabelę HTML do pliku
            string tempFile = IO.Path.Combine(IO.Path.GetTempPath(), "Temp.xls");
            // Deleting first means the conversion always writes a fresh file and never reads a
            // previous session's content.
            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }
            // The conversion must finish before the import. The grid loads whatever the file holds
            // at that moment.
            Converter.HtmlTableToXls(htmlTable, tempFile);
            //importujemy plik prezentujący zawartość komórki edytora tekstu
            grid.ImportExcelFile(tempFile);
        }
    
        #endregion

        #region save temporary file

        /// <summary>
        /// Exports the grid to the fixed temp path and returns that path, or null after showing the
        /// error. Any earlier file with that name, including the one the HTML constructor wrote, is
        /// deleted first.
        /// </summary>
        public string SaveTempFile()
        {
            // Failures in the delete or the export both land in the catch, so callers learn of an
            // error through a null return, not through an exception.
            try
            {
                string tempFile = IO.Path.Combine(IO.Path.GetTempPath(), "Temp.xls");
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
                // ExcelXP is the same format the Excel 97-2003 save option writes.
                grid.ExportExcelFile(tempFile, FileFormatType.ExcelXP);
                // The path is a fixed name shared with the HTML constructor, so the caller has to
                // read the file before the next call to this method or the constructor writes it
                // again.
                return tempFile;
            }
            catch (Exception ex)
            {
                // The exception is shown to the user here and is not rethrown.
                VelvenexMessageBox.ShowException(ex);
            }
            // Reached only through the catch, because the try block returns on success.
            return null;
        }

        #endregion

        #region ribbon ItemClick()

        //--- Operations on application ---------------------------------------------

        /// <summary>
        /// Obsługa przycisku ładowania pliku Excel.
        /// </summary>
        private void btnLoad_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Load appears both in the application menu and in the File group, and that group is
            // hidden, so the application menu is the visible way to reach it.
            this.OpenFile();
        }

        /// <summary>
        /// Replaces the grid content with the chosen workbook. Errors from the dialog or the import
        /// are shown in the message box helper, and the form stays open.
        /// </summary>
        private void OpenFile()
        {
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    // Both extensions sit in a single filter entry, so either format can be picked
                    // without changing the filter.
                    dialog.Filter = "Arkusz programu Microsoft Excel (*.xls; *.xlsx)|*.xls; *.xlsx";
                    // The wait form is hidden so it cannot cover the file dialog. It is shown
                    // again only when the user confirms; after Cancel it stays hidden.
                    bool wfvisible = WaitForm.IsVisible();
                    WaitForm.Hide();
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (wfvisible) WaitForm.Show();
                        //usuwamy wszystkie obecne arkusze
                        try { for (int s = grid.Worksheets.Count; s >= 0; s--) grid.Worksheets.Remove(s); }
                        catch { }       //bez znaczenia; czasem powoduje błąd, ale usuwa im.
                        // Import replaces the grid content, so the button state is refreshed from
                        // the new focused cell afterwards.
                        grid.ImportExcelFile(dialog.FileName);
                        updateAlignButtons();
                        updateFormattingButtons();
                    }
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Obsługa przycisku zapisywania pliku Excel.
        /// </summary>
        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SaveFile();
        }
        /// <summary>
        /// Writes the grid to a path the user chooses. Unlike SaveTempFile it deletes nothing first
        /// and returns nothing; the SaveFileDialog prompts about overwriting by default.
        /// </summary>
        private void SaveFile()
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    // The order of the entries matters, because the FilterIndex test below treats
                    // entry 1 as .xls.
                    dialog.Filter = "Arkusz programu Microsoft Excel 97-2003 (*.xls)|*.xls;|Arkusz programu Microsoft Excel (*.xlsx)|*.xlsx;";
                    // Same wait-form handling as OpenFile: the form is hidden while the dialog is
                    // open and shown again only after OK.
                    bool wfvisible = WaitForm.IsVisible();
                    WaitForm.Hide();
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (wfvisible) WaitForm.Show();
                        // FilterIndex is 1-based, so 1 is the first filter entry (.xls) and any
                        // other value writes the .xlsx format.
                        grid.ExportExcelFile(dialog.FileName, (dialog.FilterIndex == 1) ? FileFormatType.ExcelXP :            //Excel 97-2003
                                                                                                             FileFormatType.Excel2007);   //Excel 2007
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and swallowed, so a failed save leaves the form open with
                // its edits unchanged.
                VelvenexMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Obsługa przycisku zamykania okna.
        /// </summary>
        private void btnClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Cancel closes the dialog, and the caller is expected to discard the edits.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Obsługa przycisku zatwierdzania okna.
        /// </summary>
        private void btnInsertTable_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Moving focus away ends any in-cell edit, so text still being typed is committed to
            // the sheet before the caller reads the result.
            Sheet.SetFocusedCell(new CellLocation(0, 0));                                                          //zakończenie edycji
            // Setting DialogResult closes the form when it is shown with ShowDialog; the caller
            // then reads the sheet or calls SaveTempFile.
            this.DialogResult = DialogResult.OK;
        }

        //--- Merging cells ---------------------------------------------------------

        private void btnMerge_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The merge acts on the most recent selected range as a single block. Focus and the
            // ribbon buttons are not refreshed afterwards.
            CellRange selection = Sheet.GetLastSelection();
            // GetLastSelection returns null when nothing is selected, and then the click does
            // nothing.
            if (selection != null)
            {
                Sheet.Merge(selection);
            }
        }

        private void btnUnmergeCells_ItemClick(object sender, ItemClickEventArgs e)
        {
            CellRange selection = Sheet.GetLastSelection();
            if (selection != null)
            {
                // Every cell in the selection is passed to Unmerge on its own. A failure on one
                // cell is ignored and the loop goes on with the rest.
                for (int column = selection.StartColumn; column <= selection.EndColumn; column++)
                {
                    for (int row = selection.StartRow; row <= selection.EndRow; row++)
                    {
                        try
                        {
                            // Example: for columns 1 to 2 and rows 0 to 2 Unmerge is called six
                            // times, at (0,1), (1,1), (2,1), (0,2), (1,2) and (2,2).
                            CellLocation location = new CellLocation(row, column);
                            Sheet.Unmerge(location);
                        }
                        catch { /*no meter effect*/ }
                    }
                }
            }
        }

        //--- Rows management -------------------------------------------------------

        private void btnInsertRowBefore_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The new row takes this index, so the focused row and everything below move down by
            // one.
            int row = Sheet.GetFocusedCellLocation().Row;
            Sheet.InsertRow(row);
        }

        private void btnInsertRowAfter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The focused cell, not the selection, decides where the new row goes, so a multi-row
            // selection still adds only one row.
            int row = Sheet.GetFocusedCellLocation().Row;
            // The focused row is the last one. With 5 rows and row 4 focused, the next index would
            // be 5, past the end, so a row is appended instead.
            if (Sheet.RowsCount - 1 == row)
            {
                Sheet.AddRow();
            }
            else
            {
                Sheet.InsertRow(row + 1);
            }
        }

        //--- Columns management ----------------------------------------------------

        private void btnInsertColumnLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Inserting at the focused index puts the new column to its left, and the focused
            // column and all columns after it move right by one.
            int column = Sheet.GetFocusedCellLocation().Column;
            Sheet.InsertColumn(column);
        }

        private void btnInsertColumnRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            int column = Sheet.GetFocusedCellLocation().Column;
            // The focused column is the last one. With 5 columns and column 4 focused, a new
            // column is appended instead of inserting at the past-the-end index 5.
            if (Sheet.ColumnsCount - 1 == column)
            {
                Sheet.AddColumn();
            }
            else
            {
                Sheet.InsertColumn(column + 1);
            }
        }

        //--- Removing --------------------------------------------------------------

        private void btnRemoveColumns_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only the last selected range is removed. With nothing selected the click does
            // nothing.
            CellRange range = Sheet.GetLastSelection();
            if (range != null)
            {
                int startIndex = range.StartColumn;
                int endIndex = range.EndColumn;
                // Example: with columns 2 to 4 selected, removing 4, then 3, then 2 leaves the
                // lower indices unchanged. Going upward, removing 2 would shift 3 into position 2,
                // and one column would be skipped.
                for (int i = endIndex; i >= startIndex; i--)                //w celu uniknięcia przesunięcia indeksów
                {                                                           //idziemy od końca
                    Sheet.RemoveColumn(i);
                }
            }
        }

        private void btnRemoveRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            CellRange range = Sheet.GetLastSelection();
            if (range != null)
            {
                int startIndex = range.StartRow;
                int endIndex = range.EndRow;
                // Same descending order as column removal, so each removal leaves the indices
                // still to be visited unchanged.
                for (int i = endIndex; i >= startIndex; i--)                //w celu uniknięcia przesunięcia indeksów
                {                                                           //idziemy od końca
                    // Example: with rows 7 to 9 selected, rows 9, 8 and 7 are removed in that
                    // order, each at an index the earlier removals did not move.
                    Sheet.RemoveRow(i);
                }
            }
        }

        private void btnRemoveCells_ItemClick(object sender, ItemClickEventArgs e)
        {
            CellRange range = Sheet.GetLastSelection();
            if (range != null)
            {
                // The walk goes column by column and then row by row over the range. Each cell is
                // cleared inside its own try, so one failing cell does not stop the rest.
                for (int column = range.StartColumn; column <= range.EndColumn; column++)
                {
                    for (int row = range.StartRow; row <= range.EndRow; row++)
                    {
                        try
                        {
                            GridCell cell = Sheet.Cells[row, column];
                            // Only the value is cleared. Style, font and merging stay, and the row
                            // and column counts do not change.
                            cell.Value = string.Empty;
                        }
                        catch
                        {
                            //bez znaczenia
                        }
                    }
                }
                // Focus returns to the top-left cell of the cleared range.
                Sheet.SetFocusedCell(range.StartRow, range.StartColumn);
            }
        }

        //--- Ustawienia wiersza/komórek --------------------------------------------

        private void btnAlign_ItemClick(object sender, ItemClickEventArgs e)
        {
            // One handler serves all nine alignment buttons, and the clicked item is told apart
            // only by its Name.
            CellRange range = Sheet.GetLastSelection();
            if (range != null)
            {
                // Each cell gets its own style read and write, so the other style properties of
                // every cell stay as they were.
                for (int column = range.StartColumn; column <= range.EndColumn; column++)
                {
                    for (int row = range.StartRow; row <= range.EndRow; row++)
                    {
                        // Per-cell errors are ignored, so one failing cell does not stop the
                        // remaining cells from being aligned.
                        try
                        {
                            Style style = Sheet.Cells[row, column].GetStyle();
                            // The switch is keyed on the designer Name of the clicked button, so
                            // renaming a button means changing its case label too. An unmatched
                            // name writes the style back unchanged.
                            switch (e.Item.Name)
                            {
                                // Every case sets both axes, so neither the previous horizontal
                                // nor the previous vertical alignment of a cell survives a click.
                                case "btnAlign_Left_Top":
                                {
                                    style.HAlignment = HorizontalAlignmentType.Left;
                                    style.VAlignment = VerticalAlignmentType.Top;
                                    break;
                                }

                                case "btnAlign_Left_Middle":
                                {
                                    style.HAlignment = HorizontalAlignmentType.Left;
                                    style.VAlignment = VerticalAlignmentType.Middle;
                                    break;
                                }

                                case "btnAlign_Left_Bottom":
                                {
                                    style.HAlignment = HorizontalAlignmentType.Left;
                                    style.VAlignment = VerticalAlignmentType.Bottom;
                                    break;
                                }

                                case "btnAlign_Center_Top":
                                {
                                    style.HAlignment = HorizontalAlignmentType.Center;
                                    style.VAlignment = VerticalAlignmentType.Top;
                                    break;
                                }

                                case "btnAlign_Center_Middle":
                                {
                                    style.HAlignment = HorizontalAlignmentType.Center;
                                    style.VAlignment = VerticalAlignmentType.Middle;
                                    break;
                                }

                                case "btnAlign_Center_Bottom":
                                {
                                    style.HAlignment = HorizontalAlignmentType.Center;
                                    style.VAlignment = VerticalAlignmentType.Bottom;
                                    break;
                                }

                                case "btnAlign_Right_Top":
                                {
                                    style.HAlignment = HorizontalAlignmentType.Right;
                                    style.VAlignment = VerticalAlignmentType.Top;
                                    break;
                                }

                                case "btnAlign_Right_Middle":
                                {
                                    style.HAlignment = HorizontalAlignmentType.Right;
                                    style.VAlignment = VerticalAlignmentType.Middle;
                                    break;
                                }

                                case "btnAlign_Right_Bottom":
                                {
                                    style.HAlignment = HorizontalAlignmentType.Right;
                                    style.VAlignment = VerticalAlignmentType.Bottom;
                                    break;
                                }
                            }      
                            Sheet.Cells[row, column].SetStyle(style);
                            // Runs for every cell in the selection, but it always reads the
                            // focused cell, so the buttons end up showing that cell's new
                            // alignment.
                            updateAlignButtons();
                        }
                        catch { /*no meter effect*/ }
                    }
                }
            }
        }

        //wybór przycisków wyrównania dla aktywnej komórki
        //sytuacja uproszczona: traktujemy tylko "Left", "Center", "Right"
        //i pomijamy wszelkie niedostępne tryby
        private void updateAlignButtons()
        {
            // Reads only the focused cell, so a selection with mixed alignments shows the state of
            // that one cell.
            CellLocation focusedCell = Sheet.GetFocusedCellLocation();
            // The two null checks let this run safely before the grid has a focused cell or a
            // style; in that case no button changes.
            if (focusedCell != null)
            {
                Style focusedStyle = Sheet.Cells[focusedCell.Row, focusedCell.Column].GetStyle();
                if (focusedStyle != null)
                {
                    // Every align button is released first, so at most one stays pressed.
                    // Alignments outside the nine combinations leave all of them released.
                    foreach (BarItemLink ilk in rpgAlign.ItemLinks)
                    {
                        (ilk.Item as BarButtonItem).Down = false;
                    }
                    // General alignment is shown as Left, because cells without an explicit
                    // setting render left-aligned.
                    if ((focusedStyle.HAlignment == HorizontalAlignmentType.Left) ||
                        (focusedStyle.HAlignment == HorizontalAlignmentType.General))
                    {
                        // Example: Left with Middle presses only btnAlign_Left_Middle, and General
                        // with Bottom presses btnAlign_Left_Bottom.
                        if (focusedStyle.VAlignment == VerticalAlignmentType.Top) btnAlign_Left_Top.Down = true;
                        if (focusedStyle.VAlignment == VerticalAlignmentType.Middle) btnAlign_Left_Middle.Down = true;
                        if (focusedStyle.VAlignment == VerticalAlignmentType.Bottom) btnAlign_Left_Bottom.Down = true;
                    }
                    if (focusedStyle.HAlignment == HorizontalAlignmentType.Center)
                    {
                        if (focusedStyle.VAlignment == VerticalAlignmentType.Top) btnAlign_Center_Top.Down = true;
                        if (focusedStyle.VAlignment == VerticalAlignmentType.Middle) btnAlign_Center_Middle.Down = true;
                        if (focusedStyle.VAlignment == VerticalAlignmentType.Bottom) btnAlign_Center_Bottom.Down = true;
                    }
                    if (focusedStyle.HAlignment == HorizontalAlignmentType.Right)
                    {
                        if (focusedStyle.VAlignment == VerticalAlignmentType.Top) btnAlign_Right_Top.Down = true;
                        if (focusedStyle.VAlignment == VerticalAlignmentType.Middle) btnAlign_Right_Middle.Down = true;
                        if (focusedStyle.VAlignment == VerticalAlignmentType.Bottom) btnAlign_Right_Bottom.Down = true;
                    }
                }
            }
        }

        //--- Formatowanie znaków ---------------------------------------------------

        private void btnFormatting_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shared by the Bold, Italic and Underline buttons; getNewStyle maps the clicked
            // button to its single FontStyle flag.
            CellRange range = Sheet.GetLastSelection();
            if (range != null)
            {
                for (int column = range.StartColumn; column <= range.EndColumn; column++)
                {
                    for (int row = range.StartRow; row <= range.EndRow; row++)
                    {
                        try
                        {
                            // By the time ItemClick fires, a Check-style button has already toggled,
                            // so Down is the state the user just chose. Only the clicked flag is
                            // added or removed; the cell's other style flags are kept.
                            SD.Font cellFont = Sheet.Cells[row, column].GetFont();
                            SD.FontStyle flag = this.getNewStyle(e.Item);
                            // Example: a Bold|Italic cell clicked with Underline pressed becomes
                            // Bold|Italic|Underline. With Bold released the same cell becomes
                            // Italic, because & ~Bold clears only that bit.
                            SD.FontStyle newStyle = (e.Item as BarButtonItem).Down ? (cellFont.Style | flag) : (cellFont.Style & ~flag);
                            // The Font(Font, FontStyle) constructor keeps the family and size of
                            // the cell's font and replaces only its style.
                            SD.Font font = new SD.Font(cellFont, newStyle);
                            Sheet.Cells[row, column].SetFont(font);
                        }
                        catch { /*no meter effect*/ }
                    }
                }
            }
            // Runs once after the whole range, even when nothing is selected, so the buttons
            // always return to the focused cell's real state.
            updateFormattingButtons();
        }

        /// <summary>
        /// Returns the single style flag that belongs to the clicked button, or Regular for any
        /// other item. The caller adds or removes it from the cell's existing style.
        /// </summary>
        private SD.FontStyle getNewStyle(BarItem item)
        {
            // Matching is by designer Name, as in btnAlign_ItemClick. Regular is zero, so for any
            // other item both | and & ~ in the caller leave the cell's style unchanged.
            if (item.Name == "btnBold") return SD.FontStyle.Bold;
            if (item.Name == "btnItalic") return SD.FontStyle.Italic;
            if (item.Name == "btnUnderline") return SD.FontStyle.Underline;
            return SD.FontStyle.Regular;
        }

        //wybór przycisków formatowania dla aktywnej komórki
        private void updateFormattingButtons()
        {
            // Same pattern as updateAlignButtons: a null focused cell or a null font leaves the
            // buttons as they are.
            CellLocation focusedCell = Sheet.GetFocusedCellLocation();
            if (focusedCell != null)
            {
                SD.Font font = Sheet.Cells[focusedCell.Row, focusedCell.Column].GetFont();
                if (font != null)
                {
                    // Releases the buttons first, then sets each one from the focused cell's font,
                    // so the buttons mirror a single cell even when the selection holds mixed
                    // styles.
                    foreach (BarItemLink ilk in rpgFormatting.ItemLinks)
                    {
                        (ilk.Item as BarButtonItem).Down = false;
                    }
                    // Bold, Italic and Underline each test one bit of the font's Style, so unlike
                    // the align group any combination of these three can be pressed at once.
                    btnBold.Down = font.Bold;
                    btnItalic.Down = font.Italic;
                    btnUnderline.Down = font.Underline;
                }
            }
        }

        //--- Operations on grid ----------------------------------------------------

        private void grid_CellSelectedIndexChanged(object sender, CellComboBoxEventArgs e)
        {
            // Selection changes, key presses and clicks all refresh both button groups, so the
            // ribbon follows the focused cell.
            updateAlignButtons();
            updateFormattingButtons();
        }

        /// <summary>
        /// Covers focus that moves by keyboard, which the click handler alone would miss.
        /// </summary>
        private void grid_CellKeyPressed(object sender, CellKeyEventArgs e)
        {
            updateAlignButtons();
            updateFormattingButtons();
        }

        private void grid_CellClick(object sender, CellEventArgs e)
        {
            updateAlignButtons();
            updateFormattingButtons();
        }

        /// <summary>
        /// Undo and Redo are linked only to the ribbon's quick access toolbar, not to any group on
        /// the main page.
        /// </summary>
        private void btnUndo_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Undo and Redo act only on the history kept by the grid's UndoManager, which the
            // constructor enables.
            grid.UndoManager.Undo();
        }

        private void btnRedo_ItemClick(object sender, ItemClickEventArgs e)
        {
            grid.UndoManager.Redo();
        }

        #endregion

        #region InitializeComponent()
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the two image collections and the application menu, which were
            // created with it. The grid, ribbon and status bar are child controls and are disposed
            // by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem33 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem33 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableEditorForm));
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem34 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem34 = new DevExpress.Utils.ToolTipItem();
            this.btnLoad = new DevExpress.XtraBars.BarButtonItem();
            this.btnMergeCells = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnmergeCells = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.grid = new Aspose.Cells.GridDesktop.GridDesktop();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertTable = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertRowBefore = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertRowAfter = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertColumnLeft = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertColumnRight = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveRowOrColumn = new DevExpress.XtraBars.BarSubItem();
            this.btnRemoveCells = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveColumns = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveRows = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlign_Left_Top = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlign_Left_Middle = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlign_Left_Bottom = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlign_Center_Top = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlign_Center_Middle = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlign_Center_Bottom = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlign_Right_Top = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlign_Right_Middle = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlign_Right_Bottom = new DevExpress.XtraBars.BarButtonItem();
            this.btnBold = new DevExpress.XtraBars.BarButtonItem();
            this.btnItalic = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnderline = new DevExpress.XtraBars.BarButtonItem();
            this.btnUndo = new DevExpress.XtraBars.BarButtonItem();
            this.btnRedo = new DevExpress.XtraBars.BarButtonItem();
            this.largeImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.rpMain = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpMerge = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgColumnsAndRows = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgAlign = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgFormatting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // btnLoad
            // 
            this.btnLoad.Caption = "Wczytaj arkusz";
            this.btnLoad.Description = "Wczytuje arkusz z pliku programu Microsoft Office Excel";
            this.btnLoad.Id = 0;
            this.btnLoad.ImageIndex = 0;
            this.btnLoad.LargeImageIndex = 0;
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLoad_ItemClick);
            // 
            // btnMergeCells
            // 
            this.btnMergeCells.Caption = "Scal komórki";
            toolTipTitleItem33.Text = "Scal komórki";
            superToolTip17.Items.Add(toolTipTitleItem33);
            toolTipItem33.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipItem33.Appearance.Options.UseImage = true;
            toolTipItem33.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem1.Image")));
            toolTipItem33.LeftIndent = 6;
            toolTipItem33.Text = "Scal zaznaczone komórki.";
            superToolTip17.Items.Add(toolTipItem33);
            this.btnMergeCells.SuperTip = superToolTip17;
            this.btnMergeCells.Id = 2;
            this.btnMergeCells.ImageIndex = 1;
            this.btnMergeCells.LargeImageIndex = 1;
            this.btnMergeCells.Name = "btnMergeCells";
            this.btnMergeCells.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMerge_ItemClick);
            // 
            // btnUnmergeCells
            // 
            this.btnUnmergeCells.Caption = "Rozgrupuj komórki";
            this.btnUnmergeCells.Id = 3;
            this.btnUnmergeCells.ImageIndex = 2;
            this.btnUnmergeCells.LargeImageIndex = 2;
            this.btnUnmergeCells.Name = "btnUnmergeCells";
            toolTipTitleItem34.Text = "Rozgrupuj komórki";
            superToolTip18.Items.Add(toolTipTitleItem34);
            toolTipItem34.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            toolTipItem34.Appearance.Options.UseImage = true;
            toolTipItem34.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem2.Image")));
            toolTipItem34.LeftIndent = 6;
            toolTipItem34.Text = "Usuwa scalenie z zaznaczonych komórek.\r\n";
            superToolTip18.Items.Add(toolTipItem34);
            this.btnUnmergeCells.SuperTip = superToolTip18;
            this.btnUnmergeCells.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUnmergeCells_ItemClick);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "Open16.png");
            this.imageCollection.Images.SetKeyName(1, "MergeCellsHorizontally16.png");
            this.imageCollection.Images.SetKeyName(2, "UnMerge16.png");
            this.imageCollection.Images.SetKeyName(3, "table_insert_row_before16.png");
            this.imageCollection.Images.SetKeyName(4, "table_insert_row_after16.png");
            this.imageCollection.Images.SetKeyName(5, "table_insert_col_after16.png");
            this.imageCollection.Images.SetKeyName(6, "table_insert_col_before16.png");
            this.imageCollection.Images.SetKeyName(7, "table_remove16.png");
            this.imageCollection.Images.SetKeyName(8, "table_delete_col16.png");
            this.imageCollection.Images.SetKeyName(9, "table_delete_row16.png");
            this.imageCollection.Images.SetKeyName(10, "Save16.png");
            this.imageCollection.Images.SetKeyName(11, "align_bottomcenter.png");
            this.imageCollection.Images.SetKeyName(12, "align_bottomleft.png");
            this.imageCollection.Images.SetKeyName(13, "align_bottomright.png");
            this.imageCollection.Images.SetKeyName(14, "align_centertop.png");
            this.imageCollection.Images.SetKeyName(15, "align_middlecenter.png");
            this.imageCollection.Images.SetKeyName(16, "align_middleleft.png");
            this.imageCollection.Images.SetKeyName(17, "align_middleright.png");
            this.imageCollection.Images.SetKeyName(18, "align_righttop.png");
            this.imageCollection.Images.SetKeyName(19, "align_topleft.png");
            this.imageCollection.Images.SetKeyName(20, "Bold16.png");
            this.imageCollection.Images.SetKeyName(21, "Italic16.png");
            this.imageCollection.Images.SetKeyName(22, "Underline16.png");
            this.imageCollection.Images.SetKeyName(23, "Edit_RedoHS.png");
            this.imageCollection.Images.SetKeyName(24, "Edit_UndoHS.png");
            this.imageCollection.Images.SetKeyName(25, "InsertTable16.png");
            this.imageCollection.Images.SetKeyName(26, "CloseApplication16.png");
            // 
            // grid
            // 
            this.grid.ActiveSheetIndex = 0;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CommentDisplayingFont = new System.Drawing.Font("Arial", 9F);
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 143);
            this.grid.Name = "grid";
            this.grid.SheetsBarVisible = false;
            this.grid.ShowContextMenu = false;
            this.grid.Size = new System.Drawing.Size(862, 431);
            this.grid.TabIndex = 4;
            this.grid.CellSelectedIndexChanged += new Aspose.Cells.GridDesktop.CellComboBoxEventHandler(this.grid_CellSelectedIndexChanged);
            this.grid.CellKeyPressed += new Aspose.Cells.GridDesktop.CellKeyEventHandler(this.grid_CellKeyPressed);
            this.grid.CellClick += new Aspose.Cells.GridDesktop.CellEventHandler(this.grid_CellClick);
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbonControl.ApplicationButtonText = null;
            this.ribbonControl.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("ribbonControl.ApplicationIcon")));
            this.ribbonControl.Images = this.imageCollection;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnLoad,
            this.btnMergeCells,
            this.btnUnmergeCells,
            this.btnInsertRowBefore,
            this.btnInsertRowAfter,
            this.btnInsertColumnLeft,
            this.btnInsertColumnRight,
            this.btnRemoveRowOrColumn,
            this.btnRemoveColumns,
            this.btnRemoveRows,
            this.btnRemoveCells,
            this.btnSave,
            this.btnAlign_Left_Top,
            this.btnAlign_Left_Middle,
            this.btnAlign_Left_Bottom,
            this.btnAlign_Center_Top,
            this.btnAlign_Center_Middle,
            this.btnAlign_Center_Bottom,
            this.btnAlign_Right_Top,
            this.btnAlign_Right_Middle,
            this.btnAlign_Right_Bottom,
            this.btnBold,
            this.btnItalic,
            this.btnUnderline,
            this.btnUndo,
            this.btnRedo,
            this.btnInsertTable,
            this.btnClose});
            this.ribbonControl.LargeImages = this.largeImageCollection;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 25;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpMain});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl.SelectedPage = this.rpMain;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(862, 143);
            this.ribbonControl.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl.Toolbar.ItemLinks.Add(this.btnUndo);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.btnRedo);
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.BottomPaneControlContainer = null;
            this.applicationMenu1.ItemLinks.Add(this.btnLoad);
            this.applicationMenu1.ItemLinks.Add(this.btnSave);
            this.applicationMenu1.ItemLinks.Add(this.btnInsertTable, true);
            this.applicationMenu1.ItemLinks.Add(this.btnClose, true);
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbonControl;
            this.applicationMenu1.RightPaneControlContainer = null;
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Zapisz arkusz jako...";
            this.btnSave.Description = "Zapisuje arkusz jako plik programu Microsoft Office Excel";
            this.btnSave.Id = 8;
            this.btnSave.ImageIndex = 10;
            this.btnSave.LargeImageIndex = 10;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnInsertTable
            // 
            this.btnInsertTable.Caption = "Wstaw arkusz do Edytora";
            this.btnInsertTable.Description = "Wstawia arkusz do Edytora i zamyka to okno";
            this.btnInsertTable.Id = 23;
            this.btnInsertTable.ImageIndex = 25;
            this.btnInsertTable.LargeImageIndex = 15;
            this.btnInsertTable.Name = "btnInsertTable";
            this.btnInsertTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertTable_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "Zamknij edytor tabel";
            this.btnClose.Description = "Zamknij edytor tabel i porzuć wszystkie zmiany";
            this.btnClose.Id = 24;
            this.btnClose.ImageIndex = 26;
            this.btnClose.LargeImageIndex = 14;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // btnInsertRowBefore
            // 
            this.btnInsertRowBefore.Caption = "Wstaw powyżej";
            this.btnInsertRowBefore.Id = 0;
            this.btnInsertRowBefore.ImageIndex = 3;
            this.btnInsertRowBefore.LargeImageIndex = 3;
            this.btnInsertRowBefore.Name = "btnInsertRowBefore";
            this.btnInsertRowBefore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertRowBefore_ItemClick);
            // 
            // btnInsertRowAfter
            // 
            this.btnInsertRowAfter.Caption = "Wstaw poniżej";
            this.btnInsertRowAfter.Id = 1;
            this.btnInsertRowAfter.ImageIndex = 4;
            this.btnInsertRowAfter.LargeImageIndex = 4;
            this.btnInsertRowAfter.Name = "btnInsertRowAfter";
            this.btnInsertRowAfter.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnInsertRowAfter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertRowAfter_ItemClick);
            // 
            // btnInsertColumnLeft
            // 
            this.btnInsertColumnLeft.Caption = "Wstaw z lewej";
            this.btnInsertColumnLeft.Id = 2;
            this.btnInsertColumnLeft.ImageIndex = 6;
            this.btnInsertColumnLeft.LargeImageIndex = 6;
            this.btnInsertColumnLeft.Name = "btnInsertColumnLeft";
            this.btnInsertColumnLeft.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnInsertColumnLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertColumnLeft_ItemClick);
            // 
            // btnInsertColumnRight
            // 
            this.btnInsertColumnRight.Caption = "Wstaw z prawej";
            this.btnInsertColumnRight.Id = 3;
            this.btnInsertColumnRight.ImageIndex = 5;
            this.btnInsertColumnRight.LargeImageIndex = 5;
            this.btnInsertColumnRight.Name = "btnInsertColumnRight";
            this.btnInsertColumnRight.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnInsertColumnRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertColumnRight_ItemClick);
            // 
            // btnRemoveRowOrColumn
            // 
            this.btnRemoveRowOrColumn.Caption = "Usuń";
            this.btnRemoveRowOrColumn.Id = 4;
            this.btnRemoveRowOrColumn.ImageIndex = 7;
            this.btnRemoveRowOrColumn.LargeImageIndex = 7;
            this.btnRemoveRowOrColumn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveCells),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveRows)});
            this.btnRemoveRowOrColumn.Name = "btnRemoveRowOrColumn";
            // 
            // btnRemoveCells
            // 
            this.btnRemoveCells.Caption = "Usuń komórki";
            this.btnRemoveCells.Id = 7;
            this.btnRemoveCells.ImageIndex = 7;
            this.btnRemoveCells.Name = "btnRemoveCells";
            this.btnRemoveCells.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveCells_ItemClick);
            // 
            // btnRemoveColumns
            // 
            this.btnRemoveColumns.Caption = "Usuń kolumny";
            this.btnRemoveColumns.Id = 5;
            this.btnRemoveColumns.ImageIndex = 8;
            this.btnRemoveColumns.Name = "btnRemoveColumns";
            this.btnRemoveColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveColumns_ItemClick);
            // 
            // btnRemoveRows
            // 
            this.btnRemoveRows.Caption = "Usuń wiersze";
            this.btnRemoveRows.Id = 6;
            this.btnRemoveRows.ImageIndex = 9;
            this.btnRemoveRows.Name = "btnRemoveRows";
            this.btnRemoveRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveRows_ItemClick);
            // 
            // btnAlign_Left_Top
            // 
            this.btnAlign_Left_Top.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAlign_Left_Top.Id = 9;
            this.btnAlign_Left_Top.ImageIndex = 19;
            this.btnAlign_Left_Top.Name = "btnAlign_Left_Top";
            this.btnAlign_Left_Top.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_ItemClick);
            // 
            // btnAlign_Left_Middle
            // 
            this.btnAlign_Left_Middle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAlign_Left_Middle.Id = 10;
            this.btnAlign_Left_Middle.ImageIndex = 16;
            this.btnAlign_Left_Middle.Name = "btnAlign_Left_Middle";
            this.btnAlign_Left_Middle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_ItemClick);
            // 
            // btnAlign_Left_Bottom
            // 
            this.btnAlign_Left_Bottom.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAlign_Left_Bottom.Id = 11;
            this.btnAlign_Left_Bottom.ImageIndex = 12;
            this.btnAlign_Left_Bottom.Name = "btnAlign_Left_Bottom";
            this.btnAlign_Left_Bottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_ItemClick);
            // 
            // btnAlign_Center_Top
            // 
            this.btnAlign_Center_Top.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAlign_Center_Top.Id = 12;
            this.btnAlign_Center_Top.ImageIndex = 14;
            this.btnAlign_Center_Top.Name = "btnAlign_Center_Top";
            this.btnAlign_Center_Top.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_ItemClick);
            // 
            // btnAlign_Center_Middle
            // 
            this.btnAlign_Center_Middle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAlign_Center_Middle.Id = 13;
            this.btnAlign_Center_Middle.ImageIndex = 15;
            this.btnAlign_Center_Middle.Name = "btnAlign_Center_Middle";
            this.btnAlign_Center_Middle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_ItemClick);
            // 
            // btnAlign_Center_Bottom
            // 
            this.btnAlign_Center_Bottom.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAlign_Center_Bottom.Id = 14;
            this.btnAlign_Center_Bottom.ImageIndex = 11;
            this.btnAlign_Center_Bottom.Name = "btnAlign_Center_Bottom";
            this.btnAlign_Center_Bottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_ItemClick);
            // 
            // btnAlign_Right_Top
            // 
            this.btnAlign_Right_Top.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAlign_Right_Top.Id = 15;
            this.btnAlign_Right_Top.ImageIndex = 18;
            this.btnAlign_Right_Top.Name = "btnAlign_Right_Top";
            this.btnAlign_Right_Top.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_ItemClick);
            // 
            // btnAlign_Right_Middle
            // 
            this.btnAlign_Right_Middle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAlign_Right_Middle.Id = 16;
            this.btnAlign_Right_Middle.ImageIndex = 17;
            this.btnAlign_Right_Middle.Name = "btnAlign_Right_Middle";
            this.btnAlign_Right_Middle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_ItemClick);
            // 
            // btnAlign_Right_Bottom
            // 
            this.btnAlign_Right_Bottom.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAlign_Right_Bottom.Id = 17;
            this.btnAlign_Right_Bottom.ImageIndex = 13;
            this.btnAlign_Right_Bottom.Name = "btnAlign_Right_Bottom";
            this.btnAlign_Right_Bottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_ItemClick);
            // 
            // btnBold
            // 
            this.btnBold.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnBold.Caption = "Wytłuszczenie";
            this.btnBold.Id = 18;
            this.btnBold.ImageIndex = 20;
            this.btnBold.LargeImageIndex = 11;
            this.btnBold.Name = "btnBold";
            this.btnBold.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnBold.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFormatting_ItemClick);
            // 
            // btnItalic
            // 
            this.btnItalic.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnItalic.Caption = "Kursywa";
            this.btnItalic.Id = 19;
            this.btnItalic.ImageIndex = 21;
            this.btnItalic.LargeImageIndex = 12;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnItalic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFormatting_ItemClick);
            // 
            // btnUnderline
            // 
            this.btnUnderline.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnUnderline.Caption = "Podkreślenie";
            this.btnUnderline.Id = 20;
            this.btnUnderline.ImageIndex = 22;
            this.btnUnderline.LargeImageIndex = 13;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnUnderline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFormatting_ItemClick);
            // 
            // btnUndo
            // 
            this.btnUndo.Caption = "Cofnij";
            this.btnUndo.Id = 21;
            this.btnUndo.ImageIndex = 24;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUndo_ItemClick);
            // 
            // btnRedo
            // 
            this.btnRedo.Caption = "Powtórz";
            this.btnRedo.Id = 22;
            this.btnRedo.ImageIndex = 23;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRedo_ItemClick);
            // 
            // largeImageCollection
            // 
            this.largeImageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.largeImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeImageCollection.ImageStream")));
            this.largeImageCollection.Images.SetKeyName(0, "Open.png");
            this.largeImageCollection.Images.SetKeyName(1, "MergeCellsHorizontally.png");
            this.largeImageCollection.Images.SetKeyName(2, "UnMerge.png");
            this.largeImageCollection.Images.SetKeyName(3, "table_insert_row_before.png");
            this.largeImageCollection.Images.SetKeyName(4, "table_insert_row_after.png");
            this.largeImageCollection.Images.SetKeyName(5, "table_insert_col_after.png");
            this.largeImageCollection.Images.SetKeyName(6, "table_insert_col_before.png");
            this.largeImageCollection.Images.SetKeyName(7, "table_remove.png");
            this.largeImageCollection.Images.SetKeyName(8, "table_delete_col.png");
            this.largeImageCollection.Images.SetKeyName(9, "table_delete_row.png");
            this.largeImageCollection.Images.SetKeyName(10, "Save32.png");
            this.largeImageCollection.Images.SetKeyName(11, "Bold.png");
            this.largeImageCollection.Images.SetKeyName(12, "Italic.png");
            this.largeImageCollection.Images.SetKeyName(13, "Underline.png");
            this.largeImageCollection.Images.SetKeyName(14, "CloseApplication.png");
            this.largeImageCollection.Images.SetKeyName(15, "InsertTable.png");
            // 
            // rpMain
            // 
            this.rpMain.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgFile,
            this.rpMerge,
            this.rpgColumnsAndRows,
            this.rpgAlign,
            this.rpgFormatting});
            this.rpMain.Name = "rpMain";
            this.rpMain.Text = "Narzędzia tabel";
            // 
            // rpgFile
            // 
            this.rpgFile.ItemLinks.Add(this.btnLoad);
            this.rpgFile.ItemLinks.Add(this.btnSave);
            this.rpgFile.Name = "rpgFile";
            this.rpgFile.ShowCaptionButton = false;
            this.rpgFile.Text = "Plik";
            this.rpgFile.Visible = false;
            // 
            // rpMerge
            // 
            this.rpMerge.ItemLinks.Add(this.btnMergeCells, true);
            this.rpMerge.ItemLinks.Add(this.btnUnmergeCells);
            this.rpMerge.Name = "rpMerge";
            this.rpMerge.ShowCaptionButton = false;
            this.rpMerge.Text = "Scalanie";
            // 
            // rpgColumnsAndRows
            // 
            this.rpgColumnsAndRows.ItemLinks.Add(this.btnRemoveRowOrColumn);
            this.rpgColumnsAndRows.ItemLinks.Add(this.btnInsertRowBefore);
            this.rpgColumnsAndRows.ItemLinks.Add(this.btnInsertRowAfter);
            this.rpgColumnsAndRows.ItemLinks.Add(this.btnInsertColumnLeft);
            this.rpgColumnsAndRows.ItemLinks.Add(this.btnInsertColumnRight);
            this.rpgColumnsAndRows.Name = "rpgColumnsAndRows";
            this.rpgColumnsAndRows.ShowCaptionButton = false;
            this.rpgColumnsAndRows.Text = "Wiersze i komórki";
            // 
            // rpgAlign
            // 
            this.rpgAlign.ItemLinks.Add(this.btnAlign_Left_Top);
            this.rpgAlign.ItemLinks.Add(this.btnAlign_Left_Middle);
            this.rpgAlign.ItemLinks.Add(this.btnAlign_Left_Bottom);
            this.rpgAlign.ItemLinks.Add(this.btnAlign_Center_Top);
            this.rpgAlign.ItemLinks.Add(this.btnAlign_Center_Middle);
            this.rpgAlign.ItemLinks.Add(this.btnAlign_Center_Bottom);
            this.rpgAlign.ItemLinks.Add(this.btnAlign_Right_Top);
            this.rpgAlign.ItemLinks.Add(this.btnAlign_Right_Middle);
            this.rpgAlign.ItemLinks.Add(this.btnAlign_Right_Bottom);
            this.rpgAlign.Name = "rpgAlign";
            this.rpgAlign.ShowCaptionButton = false;
            this.rpgAlign.Text = "Wyrównanie";
            // 
            // rpgFormatting
            // 
            this.rpgFormatting.ItemLinks.Add(this.btnBold);
            this.rpgFormatting.ItemLinks.Add(this.btnItalic);
            this.rpgFormatting.ItemLinks.Add(this.btnUnderline);
            this.rpgFormatting.Name = "rpgFormatting";
            this.rpgFormatting.ShowCaptionButton = false;
            this.rpgFormatting.Text = "Formatowanie";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 574);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(862, 25);
            // 
            // TableEditorForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 599);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.ribbonControl);
            this.Controls.Add(this.ribbonStatusBar1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "TableEditorForm";
            this.Ribbon = this.ribbonControl;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "Edytor tabel";
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImageCollection)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The only grid on the form; Sheet, both constructors, SaveTempFile and every handler
        /// reach the spreadsheet through it.
        /// </summary>
        private Aspose.Cells.GridDesktop.GridDesktop grid;
        /// <summary>
        /// Linked both into applicationMenu1 and into the hidden rpgFile group.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnLoad;
        /// <summary>
        /// The 16-pixel images; each button's ImageIndex points into this list by position, so
        /// reordering the list changes which icon each button shows.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraBars.BarButtonItem btnMergeCells;
        private DevExpress.XtraBars.BarButtonItem btnUnmergeCells;
        /// <summary>
        /// Owns every bar item. Its Images and LargeImages lists are the two image collections, and
        /// its quick access toolbar holds Undo and Redo.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpMain;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpMerge;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        /// <summary>
        /// Set not visible in InitializeComponent, so load and save are reached only through the
        /// application menu.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFile;
        /// <summary>
        /// The 32 by 32 images, indexed by each button's LargeImageIndex.
        /// </summary>
        private DevExpress.Utils.ImageCollection largeImageCollection;
        private DevExpress.XtraBars.BarButtonItem btnInsertRowBefore;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgColumnsAndRows;
        private DevExpress.XtraBars.BarButtonItem btnInsertRowAfter;
        private DevExpress.XtraBars.BarButtonItem btnInsertColumnLeft;
        private DevExpress.XtraBars.BarButtonItem btnInsertColumnRight;
        /// <summary>
        /// A drop-down holding the remove-cells, remove-columns and remove-rows buttons; it has no
        /// click handler of its own.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem btnRemoveRowOrColumn;
        private DevExpress.XtraBars.BarButtonItem btnRemoveCells;
        private DevExpress.XtraBars.BarButtonItem btnRemoveColumns;
        private DevExpress.XtraBars.BarButtonItem btnRemoveRows;
        /// <summary>
        /// updateAlignButtons walks this group's ItemLinks and casts each item to BarButtonItem, so
        /// the group must hold only button items.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAlign;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        /// <summary>
        /// updateFormattingButtons casts every item in this group to BarButtonItem in the same way,
        /// so only buttons may be added here.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFormatting;
        /// <summary>
        /// Each of the nine Check-style align buttons must keep a Name that matches a case label in
        /// btnAlign_ItemClick, or its click only rewrites the cells' styles unchanged.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnAlign_Left_Top;
        private DevExpress.XtraBars.BarButtonItem btnAlign_Left_Middle;
        private DevExpress.XtraBars.BarButtonItem btnAlign_Left_Bottom;
        private DevExpress.XtraBars.BarButtonItem btnAlign_Center_Top;
        private DevExpress.XtraBars.BarButtonItem btnAlign_Center_Middle;
        private DevExpress.XtraBars.BarButtonItem btnAlign_Center_Bottom;
        private DevExpress.XtraBars.BarButtonItem btnAlign_Right_Top;
        private DevExpress.XtraBars.BarButtonItem btnAlign_Right_Middle;
        private DevExpress.XtraBars.BarButtonItem btnAlign_Right_Bottom;
        /// <summary>
        /// The Names of these three buttons must match the strings in getNewStyle; otherwise the
        /// click maps to Regular and changes no cell.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnBold;
        private DevExpress.XtraBars.BarButtonItem btnItalic;
        private DevExpress.XtraBars.BarButtonItem btnUnderline;
        private DevExpress.XtraBars.BarButtonItem btnUndo;
        private DevExpress.XtraBars.BarButtonItem btnRedo;
        /// <summary>
        /// Holds load and save, then insert and close, each of the last two after a separator.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        /// <summary>
        /// Sets DialogResult to OK after moving focus to cell (0, 0).
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnInsertTable;
        /// <summary>
        /// Sets DialogResult to Cancel without touching the grid.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnClose;

        #endregion
    }
}
