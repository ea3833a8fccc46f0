/*
 * Shows a modal dialog that lists legal act collections as check boxes on two tabs: project
 * collections on the first tab and regular collections on the second, each sorted by display name.
 * The constructor builds the layout, fills both tables from the collections service and then
 * switches to the second tab. ChooseLegalActCollections ticks boxes that match the given names,
 * shows the dialog and, on OK, gathers the collections from the ticked boxes. The tab control's
 * height follows the auto-sized table on the selected page and is recalculated after loading and
 * on every page change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solmeren.WindowsForms.Splash;
using CommonShared.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;

namespace VELVENEX.Editor.Sollalor.Forms.Collections
{
    public class ChooseLegalActCollectionsForm: XtraForm
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the project collection check boxes in one auto-sized column on the first tab.
        /// </summary>
        private TableLayoutPanel table;
        private PanelControl pnlBottom;
        private SimpleButton btnCancel;
        private SimpleButton btnApply;
        private XtraTabControl tabs;
        private XtraTabPage tabProjects;
        /// <summary>
        /// The second page, which holds table2.
        /// </summary>
        private XtraTabPage xtraTabPage2;
        /// <summary>
        /// Holds the regular collection check boxes in one auto-sized column on the second tab.
        /// </summary>
        private TableLayoutPanel table2;

        #endregion

        #region Constructor

        public ChooseLegalActCollectionsForm()
        {
            InitializeComponent();
            // The check boxes must exist before ChooseLegalActCollections pre-ticks them. Tab
            // index 1 is the document collections page.
            LoadCollections();
            tabs.SelectedTabPageIndex = 1;
        }

        /// <summary>
        /// Pre-ticks the boxes whose text matches one of displayNames, and returns the Tag of every
        /// ticked box when Apply is pressed, or null when the dialog is cancelled. Project and
        /// document collections come back in one list.
        /// </summary>
        public static IEnumerable<LegalActCollection> ChooseLegalActCollections(params string[] displayNames)
        {
            using (ChooseLegalActCollectionsForm form = new ChooseLegalActCollectionsForm())
            {
                if (displayNames.IsNotNull() && displayNames.Length != 0)
                {
                    // The search starts from the tab control rather than one table, so one display
                    // name can tick boxes on either page.
                    var checks = form.tabs.GetControls<CheckEdit>();
                    if (checks.Count() > 0)
                    {
                        foreach (var check in checks)
                        {
                            if (check.Text.ContainsInTable(true, displayNames))
                                check.Checked = true;
                        }
                    }
                }

                // Hides a splash wait form that may still be showing, so it does not cover the
                // modal dialog.
                WaitForm.Hide();

                if (form.ShowDialog() == DialogResult.OK)
                {
                    List<LegalActCollection> result = new List<LegalActCollection>();
                    var checks = form.tabs.GetControls<CheckEdit>();
                    if (checks.Count() > 0)
                    {
                        foreach (var check in checks)
                        {
                            // Every box made in LoadCollections carries its collection in Tag, so
                            // the cast gives back that collection.
                            if (check.Checked)
                                result.Add(check.Tag as LegalActCollection);
                        }
                    }

                    return result;
                }
            }

            // Cancel, Escape or closing the window ends here with null. Apply with nothing ticked
            // returns an empty list, so callers can tell the two cases apart.
            return null;
        }

        private void LoadCollections()
        {
            var projects = VELVENEX.Editor.Services.ServicesProvider.Instance.LegalActCollectionsService.GetAllBy(LegalActCollectionType.Project).OrderBy(xe => xe.DisplayName);
            if (projects.Count() > 0)
            {
                foreach (var item in projects)
                {
                    CheckEdit elem = new CheckEdit()
                    {
                        Checked = false,
                        Text = item.DisplayName,
                        Tag = item,
                        Anchor = AnchorStyles.Left | AnchorStyles.Right
                    };

                    // The table has one column, so each box gets its own row. For example, three
                    // project collections give three rows in alphabetical order, and the table
                    // grows to fit them.
                    table.Controls.Add(elem);
                }
            }

            var collections = VELVENEX.Editor.Services.ServicesProvider.Instance.LegalActCollectionsService.GetAllBy(LegalActCollectionType.Regular).OrderBy(xe => xe.DisplayName);
            if (collections.Count() > 0)
            {
                foreach (var item in collections)
                {
                    CheckEdit elem = new CheckEdit()
                    {
                        Checked = false,
                        Text = item.DisplayName,
                        Tag = item,
                        Anchor = AnchorStyles.Left | AnchorStyles.Right
                    };

                    table2.Controls.Add(elem);
                }
            }

            // This runs while the designer's selection, the projects page, is still current, so
            // the first height comes from the project table.
            tabs_SetMinHeight();
        }

        #endregion

        #region Controls Methods

        private void tabs_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The two tables can have different row counts, so the height is recomputed for
            // whichever page is now shown.
            tabs_SetMinHeight();
        }

        /// <summary>
        /// Sizes the tab control to the auto-sized table on the selected page plus 30 pixels for
        /// the tab header. For example, a 120-pixel table gives a control 150 pixels high.
        /// </summary>
        private void tabs_SetMinHeight()
        {
            var pages = tabs.SelectedTabPage.GetControls<System.Windows.Forms.TableLayoutPanel>();

            // If a page holds no table, the current height is kept.
            if (pages.Count() > 0)
                tabs.Height = pages.First().Height + 30;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Apply and Cancel are set as AcceptButton and CancelButton with the results OK and
        /// Cancel, so Enter and Escape close the dialog with the result that
        /// ChooseLegalActCollections checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabProjects = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.table2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabProjects.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.AutoSize = true;
            this.table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.table.BackColor = System.Drawing.Color.White;
            this.table.ColumnCount = 1;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.table.Dock = System.Windows.Forms.DockStyle.Top;
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Name = "table";
            this.table.RowCount = 1;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.table.Size = new System.Drawing.Size(373, 0);
            this.table.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnApply);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 303);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(379, 44);
            this.pnlBottom.TabIndex = 15;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(296, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Anuluj";
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnApply.Location = new System.Drawing.Point(215, 10);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "Zastosuj";
            // 
            // tabs
            // 
            this.tabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabs.Location = new System.Drawing.Point(0, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabProjects;
            this.tabs.Size = new System.Drawing.Size(379, 280);
            this.tabs.TabIndex = 16;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabProjects,
            this.xtraTabPage2});
            this.tabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabs_SelectedPageChanged);
            // 
            // tabProjects
            // 
            this.tabProjects.Controls.Add(this.table);
            this.tabProjects.Name = "tabProjects";
            this.tabProjects.Size = new System.Drawing.Size(373, 252);
            this.tabProjects.Text = "Zbiory projektów";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.table2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(373, 252);
            this.xtraTabPage2.Text = "Zbiory dokumentów";
            // 
            // table2
            // 
            this.table2.AutoSize = true;
            this.table2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.table2.BackColor = System.Drawing.Color.White;
            this.table2.ColumnCount = 1;
            this.table2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.table2.Dock = System.Windows.Forms.DockStyle.Top;
            this.table2.Location = new System.Drawing.Point(0, 0);
            this.table2.Name = "table2";
            this.table2.RowCount = 1;
            this.table2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.table2.Size = new System.Drawing.Size(373, 0);
            this.table2.TabIndex = 1;
            // 
            // ChooseLegalActCollectionsForm
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(379, 347);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(385, 150);
            this.Name = "ChooseLegalActCollectionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wybór zbioru dokumentów";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabProjects.ResumeLayout(false);
            this.tabProjects.PerformLayout();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
