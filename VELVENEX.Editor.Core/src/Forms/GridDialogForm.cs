/*
 * Shows each item's DataSource read-only in its own grid on its own tab, with an HTML label above
 * them all. Every grid view is wired to the same two handlers, and they read ColorField and the
 * date-time field set only when cells are drawn. So both can be set after construction and before
 * the form is shown, and each then applies to every tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace VELVENEX.Editor.Core.Forms
{
    /// <summary>
    /// A list shown on a tab of GridDialogForm.
    /// </summary>
    public class GridDialogFormDataItem
    {
        public string Caption { get; set; }

        public object DataSource { get; set; }
    }

    /// <summary>
    /// Shows lists read-only, each on its own tab, under an HTML caption.
    /// </summary>
    public class GridDialogForm : XtraForm
    {
        private readonly LabelControl caption = new LabelControl { Dock = DockStyle.Top, AllowHtmlString = true, AutoSizeMode = LabelAutoSizeMode.Vertical, Padding = new Padding(10) };
        private readonly XtraTabControl tabs = new XtraTabControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Shared by all tabs, so a registered field name affects that column in every list that
        /// has it.
        /// </summary>
        private readonly HashSet<string> dateTimeFields = new HashSet<string>();

        public GridDialogForm(string text, params GridDialogFormDataItem[] items)
        {
            Text = text;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(800, 600);

            foreach (var item in items)
            {
                var grid = new GridControl { Dock = DockStyle.Fill };
                var view = new GridView();
                grid.MainView = view;
                // Links the view back to its grid so the view draws the grid's data source.
                view.GridControl = grid;
                view.OptionsBehavior.ReadOnly = true;
                view.RowCellStyle += view_RowCellStyle;
                view.CustomColumnDisplayText += view_CustomColumnDisplayText;
                grid.DataSource = item.DataSource;

                var page = new XtraTabPage { Text = item.Caption };
                page.Controls.Add(grid);
                tabs.TabPages.Add(page);
            }

            // Tabs are added before the caption so the Top-docked caption claims its strip first
            // and the Fill tab control takes the rest.
            Controls.Add(tabs);
            Controls.Add(caption);
        }

        /// <summary>
        /// The HTML text above the lists.
        /// </summary>
        public string CaptionText
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        /// <summary>
        /// The field whose value names the colour its cells are painted in (the text then does not show).
        /// </summary>
        public string ColorField { get; set; }

        /// <summary>
        /// Shows the field's values of every list as date and time.
        /// </summary>
        public void SetDateTimeColumn(string fieldName)
        {
            dateTimeFields.Add(fieldName);
        }

        private void view_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Values that are not DateTime, such as null, keep the grid's default text.
            if (dateTimeFields.Contains(e.Column.FieldName) && e.Value is DateTime)
            {
                // "g" gives the current culture's short date plus short time.
                e.DisplayText = ((DateTime)e.Value).ToString("g");
            }
        }

        private void view_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // With ColorField unset, no cell is restyled.
            if (!String.IsNullOrEmpty(ColorField) && e.Column.FieldName == ColorField)
            {
                // A non-string value yields null here and the cell is left unpainted.
                var colorName = (sender as GridView).GetRowCellValue(e.RowHandle, e.Column) as string;
                if (!String.IsNullOrEmpty(colorName))
                {
                    e.Appearance.BackColor = Solmeren.Zipx.Package.Properties.NotesElements.UserTrackingChange.ParseColor(colorName);
                    // Matching the text colour to the background hides the colour name, leaving
                    // only the fill visible.
                    e.Appearance.ForeColor = e.Appearance.BackColor;
                }
            }
        }
    }
}
