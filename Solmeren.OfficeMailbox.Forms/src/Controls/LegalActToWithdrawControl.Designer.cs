namespace Solmeren.OfficeMailbox.Forms.Controls
{
    partial class LegalActToWithdrawControl
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.tlcName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riceSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelDown = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxPages = new System.Windows.Forms.ComboBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riceSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDown)).BeginInit();
            this.panelDown.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcName,
            this.tlcDate,
            this.tlcSelect,
            this.tlcObject});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 41);
            this.treeList.Name = "treeList";
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riceSelect});
            this.treeList.Size = new System.Drawing.Size(820, 492);
            this.treeList.TabIndex = 0;
            this.treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList_CustomNodeCellEdit);
            this.treeList.VisibleChanged += new System.EventHandler(this.treeList_VisibleChanged);
            this.treeList.DoubleClick += new System.EventHandler(this.treeList_DoubleClick);
            this.treeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDown);
            // 
            // tlcName
            // 
            this.tlcName.Caption = "Nazwa aktu";
            this.tlcName.FieldName = "tlcName";
            this.tlcName.Name = "tlcName";
            this.tlcName.OptionsColumn.AllowEdit = false;
            this.tlcName.OptionsColumn.AllowMove = false;
            this.tlcName.Visible = true;
            this.tlcName.VisibleIndex = 0;
            this.tlcName.Width = 505;
            // 
            // tlcDate
            // 
            this.tlcDate.Caption = "Data aktu";
            this.tlcDate.FieldName = "tlcDate";
            this.tlcDate.Name = "tlcDate";
            this.tlcDate.OptionsColumn.AllowEdit = false;
            this.tlcDate.OptionsColumn.AllowMove = false;
            this.tlcDate.Visible = true;
            this.tlcDate.VisibleIndex = 1;
            this.tlcDate.Width = 215;
            // 
            // tlcSelect
            // 
            this.tlcSelect.Caption = "Do wycofania";
            this.tlcSelect.ColumnEdit = this.riceSelect;
            this.tlcSelect.FieldName = "tlcSelect";
            this.tlcSelect.MinWidth = 75;
            this.tlcSelect.Name = "tlcSelect";
            this.tlcSelect.OptionsColumn.AllowMove = false;
            this.tlcSelect.Visible = true;
            this.tlcSelect.VisibleIndex = 2;
            this.tlcSelect.Width = 85;
            // 
            // riceSelect
            // 
            this.riceSelect.AutoHeight = false;
            this.riceSelect.Name = "riceSelect";
            this.riceSelect.EditValueChanged += new System.EventHandler(this.riceSelect_EditValueChanged);
            this.riceSelect.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.riceSelect_EditValueChanging);
            // 
            // tlcObject
            // 
            this.tlcObject.Caption = " ";
            this.tlcObject.FieldName = "tlcObject";
            this.tlcObject.Name = "tlcObject";
            // 
            // panelDown
            // 
            this.panelDown.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDown.Controls.Add(this.btnCancel);
            this.panelDown.Controls.Add(this.btnOk);
            this.panelDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDown.Location = new System.Drawing.Point(0, 533);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new System.Drawing.Size(820, 47);
            this.panelDown.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(717, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(614, 10);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(97, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Zastosuj";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.comboBoxPages);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(820, 41);
            this.panelTop.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Numer strony:";
            // 
            // comboBoxPages
            // 
            this.comboBoxPages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPages.FormattingEnabled = true;
            this.comboBoxPages.Location = new System.Drawing.Point(85, 11);
            this.comboBoxPages.MaxDropDownItems = 10;
            this.comboBoxPages.Name = "comboBoxPages";
            this.comboBoxPages.Size = new System.Drawing.Size(40, 21);
            this.comboBoxPages.TabIndex = 0;
            this.comboBoxPages.SelectedIndexChanged += new System.EventHandler(this.comboBoxPages_SelectedIndexChanged);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // LegalActToWithdrawControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelDown);
            this.Name = "LegalActToWithdrawControl";
            this.Size = new System.Drawing.Size(820, 580);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riceSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDown)).EndInit();
            this.panelDown.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcObject;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riceSelect;
        private DevExpress.XtraEditors.PanelControl panelDown;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.ComboBox comboBoxPages;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
    }
}
