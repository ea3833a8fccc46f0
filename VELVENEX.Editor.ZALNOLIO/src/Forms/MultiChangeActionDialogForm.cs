/*
 * Shows a modal grid with one row per given unit and lets the user pick one of three change kinds
 * for each unit. GetActions builds the form. Its constructor fills the drop-down from ActionTypes
 * and adds the rows with Change preselected, and each row keeps its unit in Tag. After OK,
 * GetActions commits any pending cell edit and reads each row's Tag and second cell back into
 * MultiChangeActionItem objects, in the order the units were given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Editor.ZALNOLIO.Documents;

namespace VELVENEX.Editor.ZALNOLIO.Forms
{
    /// <summary>
    /// Lists the units ticked in the multi-change dialog and lets the user pick, for each, the
    /// change made to it (adding after it, changing it or repealing it).
    /// </summary>
    internal class MultiChangeActionDialogForm : XtraForm
    {
        /// <summary>
        /// Sets the order of the drop-down entries; Change, the value every row starts with, must
        /// be among them for the combo cell to accept it.
        /// </summary>
        private static readonly AmendmentsItemType[] ActionTypes = { AmendmentsItemType.Change, AmendmentsItemType.Adding, AmendmentsItemType.Repeal };

        private DataGridView grid;
        private DataGridViewTextBoxColumn colUnit;
        private DataGridViewComboBoxColumn colAction;
        private FlowLayoutPanel panelButtons;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        private MultiChangeActionDialogForm(AmendmentWorkingFolderItem folderItem, IEnumerable<TableOfContentTreeElement> items)
        {
            InitializeComponent();

            // Binding key/description pairs lets the cell store the enum value itself while
            // showing its description, and ValueType keeps the cell value an AmendmentsItemType so
            // the cast in GetActions holds.
            colAction.DataSource = ActionTypes.Select(x => new KeyValuePair<AmendmentsItemType, string>(x, System.EnumExtensions.GetDescription(x))).ToList();
            colAction.ValueMember = "Key";
            colAction.DisplayMember = "Value";
            colAction.ValueType = typeof(AmendmentsItemType);

            foreach (var item in items)
            {
                // The label is the unit's path text computed as for a change, falling back to the
                // element name when no path text is found.
                var upt = AmendmentCommons.GetAmendmentUnitPathText(folderItem, item, AmendmentsItemType.Change);
                int row = grid.Rows.Add(upt != null ? upt.Text : item.Name, AmendmentsItemType.Change);
                // Tag links the row back to its unit; GetActions casts it back.
                grid.Rows[row].Tag = item;
            }
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.colUnit = new DataGridViewTextBoxColumn();
            this.colAction = new DataGridViewComboBoxColumn();
            this.panelButtons = new FlowLayoutPanel();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();

            this.colUnit.HeaderText = "Jednostka";
            this.colUnit.ReadOnly = true;
            this.colUnit.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colAction.HeaderText = "Zmiana";
            this.colAction.Width = 140;

            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.RowHeadersVisible = false;
            this.grid.EditMode = DataGridViewEditMode.EditOnEnter;
            this.grid.Columns.AddRange(new DataGridViewColumn[] { this.colUnit, this.colAction });
            this.grid.Dock = DockStyle.Fill;

            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Size = new Size(90, 25);
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Size = new Size(90, 25);

            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 40;
            this.panelButtons.FlowDirection = FlowDirection.RightToLeft;
            this.panelButtons.Padding = new Padding(6);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOk);

            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(520, 360);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rodzaj zmian";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns one item per listed unit with the change chosen for it, or null when the user
        /// cancels.
        /// </summary>
        public static List<MultiChangeActionItem> GetActions(AmendmentWorkingFolderItem folderItem, IEnumerable<TableOfContentTreeElement> items)
        {
            using (var form = new MultiChangeActionDialogForm(folderItem, items))
            {
                // Cancel yields null rather than an empty list, so callers can tell an abort from
                // an empty input.
                if (form.ShowDialog(new object().MainForm<Form>()) != DialogResult.OK)
                    return null;

                // With EditOnEnter, a drop-down may still be in edit mode when OK is pressed;
                // without EndEdit that choice could be missing from Cells[1].Value.
                form.grid.EndEdit();
                return form.grid.Rows.Cast<DataGridViewRow>()
                    .Select(r => new MultiChangeActionItem { Item = (TableOfContentTreeElement)r.Tag, ActionType = (AmendmentsItemType)r.Cells[1].Value })
                    .ToList();
            }
        }
    }
}
