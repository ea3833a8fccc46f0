using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;

namespace VELVENEX.Editor.Sollalor.Forms
{
    /// <summary>
    /// Dialog for choosing one legal act of the SOLLALOR server: the acts are fetched from the
    /// legal-acts service, narrowed by number and title, and the chosen one is in SelectedItem after OK.
    /// The service's search filter (LegalActSearchFilter, 039) carries no criteria, so the search mode
    /// and the project flag cannot be sent with the request.
    /// </summary>
    public class SelectLegalActForm : SollalorXtraFormBase
    {
        private Panel pnlSearch;
        private LabelControl lblNumber;
        private TextEdit txtNumber;
        private LabelControl lblTitle;
        private TextEdit txtTitle;
        private SimpleButton btnSearch;
        private DataGridView grid;
        private FlowLayoutPanel pnlButtons;
        private SimpleButton btnSelect;
        private SimpleButton btnCancel;

        /// <summary>
        /// Akt wybrany w oknie (null, gdy nic nie wybrano).
        /// </summary>
        public LegalActPreview SelectedItem { get; private set; }

        public SelectLegalActForm(LegalActsSearchMode searchMode, bool includeProjects)
        {
            InitializeComponent();
            ActiveControl = txtNumber;
        }

        private void InitializeComponent()
        {
            this.pnlSearch = new Panel();
            this.lblNumber = new LabelControl();
            this.txtNumber = new TextEdit();
            this.lblTitle = new LabelControl();
            this.txtTitle = new TextEdit();
            this.btnSearch = new SimpleButton();
            this.grid = new DataGridView();
            this.pnlButtons = new FlowLayoutPanel();
            this.btnSelect = new SimpleButton();
            this.btnCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();

            this.lblNumber.Text = "Numer:";
            this.lblNumber.Location = new Point(8, 12);
            this.txtNumber.Location = new Point(60, 9);
            this.txtNumber.Size = new Size(110, 20);
            this.txtNumber.KeyUp += new KeyEventHandler(this.txtSearch_KeyUp);
            this.lblTitle.Text = "Tytuł:";
            this.lblTitle.Location = new Point(185, 12);
            this.txtTitle.Location = new Point(230, 9);
            this.txtTitle.Size = new Size(320, 20);
            this.txtTitle.KeyUp += new KeyEventHandler(this.txtSearch_KeyUp);
            this.btnSearch.Text = "Szukaj";
            this.btnSearch.Location = new Point(565, 7);
            this.btnSearch.Size = new Size(90, 25);
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.Height = 40;
            this.pnlSearch.Controls.Add(this.lblNumber);
            this.pnlSearch.Controls.Add(this.txtNumber);
            this.pnlSearch.Controls.Add(this.lblTitle);
            this.pnlSearch.Controls.Add(this.txtTitle);
            this.pnlSearch.Controls.Add(this.btnSearch);

            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.ReadOnly = true;
            this.grid.MultiSelect = false;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Columns.Add("colNumber", "Numer");
            this.grid.Columns.Add("colDate", "Data");
            this.grid.Columns.Add("colType", "Rodzaj");
            this.grid.Columns.Add("colTitle", "Tytuł");
            this.grid.Columns.Add("colLegislativeBody", "Organ");
            this.grid.Columns["colTitle"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);

            this.btnSelect.Text = "Wybierz";
            this.btnSelect.Size = new Size(90, 25);
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Size = new Size(90, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Height = 40;
            this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.pnlButtons.Padding = new Padding(6);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSelect);

            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(760, 480);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.pnlButtons);
            this.ShowInTaskbar = false;
            this.Text = "Wybór aktu prawnego";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            OnSearch();
        }

        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Return in either text box runs the same search as the button.
            if (e.KeyCode == Keys.Return) { OnSearch(); }
        }

        /// <summary>
        /// Fetches the acts from the server and lists those whose number and title contain the
        /// typed texts (case ignored; an empty box matches every act).
        /// </summary>
        private void OnSearch()
        {
            var cursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                btnSearch.Enabled = false;
                grid.Rows.Clear();

                var result = ServicesProvider.Instance.LegalActsService.Search(new LegalActSearchFilter(), LegalActRole.Metric, true);
                if (result == null)
                {
                    MessageBoxController.ShowWarning("Błąd wyszukiwania!");
                    return;
                }

                string number = (txtNumber.Text ?? string.Empty).Trim();
                string title = (txtTitle.Text ?? string.Empty).Trim();
                IEnumerable<LegalActPreview> acts = result
                    .Where(x => number.Length == 0 || (x.Number ?? string.Empty).IndexOf(number, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    .Where(x => title.Length == 0 || (x.FullTitle ?? x.Title ?? string.Empty).IndexOf(title, StringComparison.CurrentCultureIgnoreCase) >= 0);

                foreach (var act in acts)
                {
                    int row = grid.Rows.Add(act.Number, act.Date.HasValue ? act.Date.Value.ToShortDateString() : string.Empty,
                        act.Type.GetDescription(), act.Title, act.LegislativeBodyName);
                    grid.Rows[row].Tag = act;
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
            finally
            {
                btnSearch.Enabled = true;
                Cursor = cursor;
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                SelectAndClose();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectAndClose();
        }

        private void SelectAndClose()
        {
            var row = grid.CurrentRow;
            if (row == null || !(row.Tag is LegalActPreview))
            {
                MessageBoxController.ShowWarning("Wskaż akt prawny.");
                return;
            }

            SelectedItem = (LegalActPreview)row.Tag;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
