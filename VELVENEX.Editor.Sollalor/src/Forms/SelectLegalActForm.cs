/*
 * Lets the user pick one legal act and hands it back through SelectedItem. Select asks the hosted
 * control to raise ItemSelected. The form's handler for that event stores the act, sets
 * DialogResult.OK and closes. Cancel and Esc close with DialogResult.Cancel and leave SelectedItem
 * unset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using VELVENEX.Editor.Sollalor.Controls;

namespace VELVENEX.Editor.Sollalor.Forms
{
    /// <summary>
    /// Dialog for choosing one legal act of the SOLLALOR server (written from VELVENEX.Editor.ZALNOLIO's calls): it hosts
    /// SelectLegalActControl, which searches the server by number, title, type, status, legislative body,
    /// collection and dates; the chosen act is in SelectedItem after OK.
    /// </summary>
    public class SelectLegalActForm : SollalorXtraFormBase
    {
        private SelectLegalActControl selectLegalActControl;
        private FlowLayoutPanel pnlButtons;
        private SimpleButton btnSelect;
        private SimpleButton btnCancel;

        /// <summary>
        /// Akt wybrany w oknie (null, gdy nic nie wybrano).
        /// </summary>
        public LegalActPreview SelectedItem { get; private set; }

        public SelectLegalActForm(LegalActsSearchMode searchMode, bool includeProjects)
        {
            InitializeComponent(searchMode);
        }

        /// <summary>
        /// The list is added before the bottom panel because WinForms docks the highest-index
        /// control first. The panel therefore takes its 40-pixel strip and the list fills the rest.
        /// With right-to-left flow, the first-added Cancel sits at the right edge and Select sits
        /// to its left.
        /// </summary>
        private void InitializeComponent(LegalActsSearchMode searchMode)
        {
            this.selectLegalActControl = new SelectLegalActControl(searchMode, LegalActRole.Metric);
            this.pnlButtons = new FlowLayoutPanel();
            this.btnSelect = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();

            this.selectLegalActControl.Dock = DockStyle.Fill;
            this.selectLegalActControl.ItemSelected += new EventHandler<Solmeren.CommonClasses.EventArgs<LegalActPreview>>(this.selectLegalActControl_ItemSelected);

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
            this.ClientSize = new Size(760, 520);
            this.Controls.Add(this.selectLegalActControl);
            this.Controls.Add(this.pnlButtons);
            this.ShowInTaskbar = false;
            this.Text = "Wybór aktu prawnego";
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            selectLegalActControl.RaiseItemSelected();
        }

        private void selectLegalActControl_ItemSelected(object sender, Solmeren.CommonClasses.EventArgs<LegalActPreview> e)
        {
            SelectedItem = e.Entity;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
