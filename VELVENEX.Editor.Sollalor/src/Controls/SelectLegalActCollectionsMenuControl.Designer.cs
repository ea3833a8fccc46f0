namespace VELVENEX.Editor.Sollalor.Controls
{
    partial class SelectLegalActCollectionsMenuControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbxCollections = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCollections.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // cbxCollections
            //
            this.cbxCollections.Anchor = System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right;
            this.cbxCollections.Location = new System.Drawing.Point(62, 15);
            this.cbxCollections.Name = "cbxCollections";
            this.cbxCollections.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxCollections.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Nazwa zbioru")});
            this.cbxCollections.Properties.DisplayMember = "DisplayName";
            this.cbxCollections.Properties.NullText = "";
            this.cbxCollections.Size = new System.Drawing.Size(647, 20);
            this.cbxCollections.TabIndex = 34;
            this.cbxCollections.GetNotInListValue += cbxCollections_GetNotInListValue;
            //
            // labelControl1
            //
            this.labelControl1.AllowHtmlString = true;
            this.labelControl1.Location = new System.Drawing.Point(13, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(28, 14);
            this.labelControl1.TabIndex = 35;
            this.labelControl1.Text = "Zbiór:";
            //
            // btnSearch
            //
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(634, 46);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 21;
            this.btnSearch.Text = "Wyszukaj";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            //
            // SollalorSelectLegalActCollectionsMenuControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbxCollections);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnSearch);
            this.Name = "SollalorSelectLegalActCollectionsMenuControl";
            this.Size = new System.Drawing.Size(720, 81);
            this.Load += new System.EventHandler(this.SollalorSelectLegalActCollectionsMenuControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbxCollections.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.LookUpEdit cbxCollections;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnSearch;

    }
}
