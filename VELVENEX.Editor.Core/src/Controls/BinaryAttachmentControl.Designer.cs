namespace VELVENEX.Editor.Core.Controls
{
	partial class BinaryAttachmentControl
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BinaryAttachmentControl));
			this.lblFileName = new DevExpress.XtraEditors.LabelControl();
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.lblTitle = new DevExpress.XtraEditors.LabelControl();
			this.acceptPopupMenu = new DevExpress.XtraBars.PopupMenu();
			this.barManager = new DevExpress.XtraBars.BarManager();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.rejectPopupMenu = new DevExpress.XtraBars.PopupMenu();
			this.pb = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnConvertToPdf = new DevExpress.XtraEditors.SimpleButton();
			this.btnRejectChanges = new DevExpress.XtraEditors.DropDownButton();
			this.btnAcceptChanges = new DevExpress.XtraEditors.DropDownButton();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnSaveAs = new DevExpress.XtraEditors.SimpleButton();
			this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
			this.panelTrackingChanges = new System.Windows.Forms.Panel();
			this.xmlViewer = new XmlViewer();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.acceptPopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rejectPopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.panelTrackingChanges.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFileName
			// 
			this.lblFileName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblFileName.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblFileName.Appearance.Options.UseFont = true;
			this.lblFileName.Location = new System.Drawing.Point(43, 3);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(69, 13);
			this.lblFileName.TabIndex = 1;
			this.lblFileName.Text = "Nazwa pliku";
			// 
			// pnlHeader
			// 
			this.pnlHeader.BackColor = System.Drawing.SystemColors.Control;
			this.pnlHeader.Controls.Add(this.tableLayoutPanel3);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlHeader.Location = new System.Drawing.Point(10, 10);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(750, 464);
			this.pnlHeader.TabIndex = 4;
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblTitle.Location = new System.Drawing.Point(43, 22);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(15, 13);
			this.lblTitle.TabIndex = 3;
			this.lblTitle.Text = "???";
			// 
			// acceptPopupMenu
			// 
			this.acceptPopupMenu.Manager = this.barManager;
			this.acceptPopupMenu.Name = "acceptPopupMenu";
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.MaxItemId = 8;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(10, 10);
			this.barDockControlTop.Size = new System.Drawing.Size(750, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(10, 474);
			this.barDockControlBottom.Size = new System.Drawing.Size(750, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(10, 10);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 464);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(760, 10);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 464);
			// 
			// rejectPopupMenu
			// 
			this.rejectPopupMenu.Manager = this.barManager;
			this.rejectPopupMenu.Name = "rejectPopupMenu";
			// 
			// pb
			// 
			this.pb.Location = new System.Drawing.Point(3, 3);
			this.pb.Name = "pb";
			this.tableLayoutPanel3.SetRowSpan(this.pb, 2);
			this.pb.Size = new System.Drawing.Size(32, 32);
			this.pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pb.TabIndex = 0;
			this.pb.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.ColumnCount = 7;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 129F));
			this.tableLayoutPanel2.Controls.Add(this.btnOpen, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnSaveAs, 4, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnDelete, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnAcceptChanges, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnRejectChanges, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnConvertToPdf, 5, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(704, 29);
			this.tableLayoutPanel2.TabIndex = 10;
			// 
			// btnConvertToPdf
			// 
			this.btnConvertToPdf.Image = ((System.Drawing.Image)(resources.GetObject("btnConvertToPdf.Image")));
			this.btnConvertToPdf.Location = new System.Drawing.Point(438, 3);
			this.btnConvertToPdf.Name = "btnConvertToPdf";
			this.btnConvertToPdf.Size = new System.Drawing.Size(130, 23);
			this.btnConvertToPdf.TabIndex = 10;
			this.btnConvertToPdf.Text = "Konwertuj na PDF";
			this.btnConvertToPdf.Visible = false;
			this.btnConvertToPdf.Click += new System.EventHandler(this.btnConvertToPdf_Click);
			// 
			// btnRejectChanges
			// 
			this.btnRejectChanges.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnRejectChanges.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
			this.btnRejectChanges.DropDownControl = this.rejectPopupMenu;
			this.btnRejectChanges.Image = ((System.Drawing.Image)(resources.GetObject("btnRejectChanges.Image")));
			this.btnRejectChanges.Location = new System.Drawing.Point(251, 3);
			this.btnRejectChanges.Name = "btnRejectChanges";
			this.btnRejectChanges.Size = new System.Drawing.Size(91, 23);
			this.btnRejectChanges.TabIndex = 7;
			this.btnRejectChanges.Text = "Odrzuć";
			this.btnRejectChanges.Visible = false;
			// 
			// btnAcceptChanges
			// 
			this.btnAcceptChanges.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnAcceptChanges.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
			this.btnAcceptChanges.DropDownControl = this.acceptPopupMenu;
			this.btnAcceptChanges.Image = ((System.Drawing.Image)(resources.GetObject("btnAcceptChanges.Image")));
			this.btnAcceptChanges.Location = new System.Drawing.Point(143, 3);
			this.btnAcceptChanges.Name = "btnAcceptChanges";
			this.btnAcceptChanges.Size = new System.Drawing.Size(102, 23);
			this.btnAcceptChanges.TabIndex = 6;
			this.btnAcceptChanges.Text = "Zaakceptuj ";
			this.btnAcceptChanges.Visible = false;
			// 
			// btnDelete
			// 
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnDelete.Image = global::VELVENEX.Editor.Core.Properties.Resources.delete16;
			this.btnDelete.Location = new System.Drawing.Point(77, 3);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(60, 23);
			this.btnDelete.TabIndex = 5;
			this.btnDelete.Text = "Usuń";
			this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.Image = global::VELVENEX.Editor.Core.Properties.Resources.saveas_16x16;
			this.btnSaveAs.Location = new System.Drawing.Point(348, 3);
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Size = new System.Drawing.Size(84, 23);
			this.btnSaveAs.TabIndex = 9;
			this.btnSaveAs.Text = "Zapisz jako";
			this.btnSaveAs.Click += new System.EventHandler(this.BtnSaveAs_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.Image = global::VELVENEX.Editor.Core.Properties.Resources.open_16x16;
			this.btnOpen.Location = new System.Drawing.Point(3, 3);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(68, 23);
			this.btnOpen.TabIndex = 8;
			this.btnOpen.Text = "Otwórz";
			this.btnOpen.Click += new System.EventHandler(this.BtnOpen_Click);
			// 
			// panelTrackingChanges
			// 
			this.panelTrackingChanges.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelTrackingChanges.Controls.Add(this.tableLayoutPanel2);
			this.panelTrackingChanges.Location = new System.Drawing.Point(43, 41);
			this.panelTrackingChanges.Name = "panelTrackingChanges";
			this.panelTrackingChanges.Size = new System.Drawing.Size(704, 37);
			this.panelTrackingChanges.TabIndex = 4;
			// 
			// xmlViewer
			// 
			this.xmlViewer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.xmlViewer.Location = new System.Drawing.Point(43, 84);
			this.xmlViewer.Name = "xmlViewer";
			this.xmlViewer.Size = new System.Drawing.Size(704, 377);
			this.xmlViewer.TabIndex = 11;
			this.xmlViewer.Visible = false;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.xmlViewer, 1, 3);
			this.tableLayoutPanel3.Controls.Add(this.lblTitle, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.lblFileName, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.panelTrackingChanges, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.pb, 0, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 4;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(750, 464);
			this.tableLayoutPanel3.TabIndex = 5;
			// 
			// BinaryAttachmentControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlHeader);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "BinaryAttachmentControl";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Size = new System.Drawing.Size(770, 484);
			this.pnlHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.acceptPopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rejectPopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.panelTrackingChanges.ResumeLayout(false);
			this.panelTrackingChanges.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.PictureBox pb;
		private DevExpress.XtraEditors.LabelControl lblFileName;
		private System.Windows.Forms.Panel pnlHeader;
		private DevExpress.XtraEditors.LabelControl lblTitle;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.PopupMenu acceptPopupMenu;
		private DevExpress.XtraBars.PopupMenu rejectPopupMenu;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private XmlViewer xmlViewer;
		private System.Windows.Forms.Panel panelTrackingChanges;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private DevExpress.XtraEditors.SimpleButton btnOpen;
		private DevExpress.XtraEditors.SimpleButton btnSaveAs;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.DropDownButton btnAcceptChanges;
		private DevExpress.XtraEditors.DropDownButton btnRejectChanges;
		private DevExpress.XtraEditors.SimpleButton btnConvertToPdf;
	}
}
