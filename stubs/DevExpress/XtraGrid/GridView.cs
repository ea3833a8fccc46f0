// Stand-in for DevExpress XtraGrid (written for this project from its callers): the grid view's options,
// appearances and row/cell events, applied to the DataGridView that the GridControl is.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraExport;
using DevExpress.XtraExport.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class GridViewAppearances : BaseAppearanceCollection
    {
        public AppearanceObject Row => Get("Row");
        public AppearanceObject EvenRow => Get("EvenRow");
        public AppearanceObject OddRow => Get("OddRow");
        public AppearanceObject FocusedRow => Get("FocusedRow");
        public AppearanceObject GroupRow => Get("GroupRow");
        public AppearanceObject Preview => Get("Preview");
    }

    public class GridOptionsView
    {
        internal GridView owner;
        bool showColumnHeaders = true, showIndicator = true, columnAutoWidth = true, rowAutoHeight, showPreview;
        DefaultBoolean horz, vert;
        void Changed() => owner?.LayoutChanged();
        public bool ShowColumnHeaders { get => showColumnHeaders; set { showColumnHeaders = value; Changed(); } }
        public bool ShowIndicator { get => showIndicator; set { showIndicator = value; Changed(); } }
        public bool ColumnAutoWidth { get => columnAutoWidth; set { columnAutoWidth = value; Changed(); } }
        public bool RowAutoHeight { get => rowAutoHeight; set { rowAutoHeight = value; Changed(); } }
        public bool ShowPreview { get => showPreview; set { showPreview = value; Changed(); } }
        public DefaultBoolean ShowHorizontalLines { get => horz; set { horz = value; Changed(); } }
        public DefaultBoolean ShowVerticalLines { get => vert; set { vert = value; Changed(); } }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool AllowHtmlDrawHeaders { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        internal GridView owner;
        bool moving = true, resizing = true, rowSizing;
        public bool AllowColumnMoving { get => moving; set { moving = value; owner?.LayoutChanged(); } }
        public bool AllowColumnResizing { get => resizing; set { resizing = value; owner?.LayoutChanged(); } }
        public bool AllowRowSizing { get => rowSizing; set { rowSizing = value; owner?.LayoutChanged(); } }
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridView : ColumnView
    {
        int rowHeight = -1, rowSeparatorHeight, previewLineCount = -1;

        public GridView()
        {
            OptionsView = new GridOptionsView { owner = this };
            OptionsCustomization = new GridOptionsCustomization { owner = this };
            Appearance.Changed += (s, e) => GridControl?.Invalidate();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public GridOptionsView OptionsView { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public GridOptionsCustomization OptionsCustomization { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>Rows are sorted by the first GroupCount sort columns; the stand-in shows no group rows.</summary>
        public int GroupCount { get; set; }
        public string PreviewFieldName { get; set; } = "";
        public int PreviewLineCount { get => previewLineCount; set { previewLineCount = value; LayoutChanged(); } }
        public int RowHeight { get => rowHeight; set { rowHeight = value; LayoutChanged(); } }
        public int RowSeparatorHeight { get => rowSeparatorHeight; set { rowSeparatorHeight = value; LayoutChanged(); } }

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellClickEventHandler RowCellClick;

        bool HasPreview => OptionsView.ShowPreview && !string.IsNullOrEmpty(PreviewFieldName);
        int PreviewHeight => HasPreview ? (GridControl?.Font ?? Control.DefaultFont).Height * (PreviewLineCount > 0 ? PreviewLineCount : 1) + 4 : 0;

        protected override void ApplyViewOptions(GridControl grid)
        {
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            grid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            grid.AllowUserToResizeRows = OptionsCustomization.AllowRowSizing;
            bool h = OptionsView.ShowHorizontalLines != DefaultBoolean.False, v = OptionsView.ShowVerticalLines != DefaultBoolean.False;
            grid.CellBorderStyle = h && v ? DataGridViewCellBorderStyle.Single : h ? DataGridViewCellBorderStyle.SingleHorizontal : v ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            foreach (DataGridViewColumn dc in grid.Columns)
            {
                var c = (GridColumn)dc.Tag;
                if (OptionsView.ColumnAutoWidth && c.MaxWidth <= 0) { dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; dc.FillWeight = Math.Max(1, c.Width); }
            }
            grid.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            if (OptionsView.RowAutoHeight) grid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            int height = (rowHeight > 0 ? rowHeight : grid.Font.Height + 9) + PreviewHeight;
            grid.RowTemplate.Height = height;
            grid.RowTemplate.DividerHeight = Math.Max(0, rowSeparatorHeight);
            if (HasPreview) grid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
        }

        internal void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var c = ColumnOf(GridControl, e.ColumnIndex);
            if (c == null || !IsValidRowHandle(e.RowIndex)) return;
            var baseAppearance = new AppearanceObject();
            baseAppearance.Assign(Appearance.Row);
            if (!Appearance.Row.IsFontSet) baseAppearance.Font = e.CellStyle.Font ?? GridControl.Font;
            var rowParity = e.RowIndex % 2 == 0 ? (OptionsView.EnableAppearanceOddRow ? Appearance.OddRow : null) : (OptionsView.EnableAppearanceEvenRow ? Appearance.EvenRow : null);
            if (rowParity != null) Merge(baseAppearance, rowParity);
            if (RowStyle != null)
            {
                var a = new RowStyleEventArgs(e.RowIndex, new AppearanceObject(baseAppearance));
                RowStyle(this, a);
                Merge(baseAppearance, a.Appearance);
            }
            if (RowCellStyle != null)
            {
                var a = new RowCellStyleEventArgs(e.RowIndex, c, new AppearanceObject(baseAppearance));
                RowCellStyle(this, a);
                Merge(baseAppearance, a.Appearance);
            }
            if (!baseAppearance.GetBackColor().IsEmpty) e.CellStyle.BackColor = baseAppearance.GetBackColor();
            if (baseAppearance.Options.UseForeColor) e.CellStyle.ForeColor = baseAppearance.GetForeColor();
            if (baseAppearance.IsFontSet) e.CellStyle.Font = baseAppearance.Font;
            var f = Appearance.FocusedRow;
            if (OptionsSelection.EnableAppearanceFocusedRow && !f.BackColor.IsEmpty) e.CellStyle.SelectionBackColor = f.BackColor;
            if (OptionsSelection.EnableAppearanceFocusedRow && !f.ForeColor.IsEmpty) e.CellStyle.SelectionForeColor = f.ForeColor;
        }

        static void Merge(AppearanceObject target, AppearanceObject source)
        {
            if (!source.GetBackColor().IsEmpty) target.BackColor = source.GetBackColor();
            if (source.Options.UseForeColor || !source.ForeColor.IsEmpty) target.ForeColor = source.GetForeColor();
            if (source.IsFontSet) target.Font = source.Font;
        }

        internal void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            if (!HasPreview || !IsValidRowHandle(e.RowIndex)) return;
            var text = Convert.ToString(GetRowCellValue(e.RowIndex, PreviewFieldName));
            var b = e.RowBounds;
            int left = GridControl.RowHeadersVisible ? GridControl.RowHeadersWidth : 0;
            var r = new Rectangle(b.Left + left + 12, b.Bottom - PreviewHeight - GridControl.RowTemplate.DividerHeight, b.Width - left - 16, PreviewHeight);
            bool selected = GridControl.Rows[e.RowIndex].Selected;
            Color color = selected ? GridControl.DefaultCellStyle.SelectionForeColor : Appearance.Preview.ForeColor.IsEmpty ? Color.SteelBlue : Appearance.Preview.ForeColor;
            TextRenderer.DrawText(e.Graphics, text, Appearance.Preview.IsFontSet ? Appearance.Preview.Font : GridControl.Font, r, color, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }

        internal void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            var c = ColumnOf(GridControl, e.ColumnIndex);
            if (c == null || !IsValidRowHandle(e.RowIndex)) return;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), e.RowIndex, c, GetRowCellValue(e.RowIndex, c)));
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var hit = GridControl?.HitTest(pt.X, pt.Y);
            if (hit == null) return new GridHitInfo(GridControl.InvalidRowHandle, null);
            return new GridHitInfo(IsValidRowHandle(hit.RowIndex) ? hit.RowIndex : GridControl.InvalidRowHandle, ColumnOf(GridControl, hit.ColumnIndex));
        }

        /// <summary>Writes the visible columns of every row, as displayed, to an Excel 2007 workbook.</summary>
        public void ExportToXlsx(string filePath) => new ExportXlsxProvider(filePath).Write(GridViewExportTable.From(this));
        /// <summary>Writes the visible columns of every row, as displayed, to an Excel 2003 XML spreadsheet.</summary>
        public void ExportToXls(string filePath) => new ExportXlsProvider(filePath).Write(GridViewExportTable.From(this));
    }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; CellValue = cellValue; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public bool InRow => RowHandle != GridControl.InvalidRowHandle;
        public bool InRowCell => InRow && Column != null;
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>A card layout of the same rows; the stand-in shows it as rows and columns.</summary>
    public class LayoutView : ColumnView { }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewHitInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo
    {
        public LayoutViewHitInfo(int rowHandle, GridColumn column) : base(rowHandle, column) { }
    }
}
