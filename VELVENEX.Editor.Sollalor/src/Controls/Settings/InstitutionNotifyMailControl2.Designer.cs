namespace VELVENEX.Editor.Sollalor.Controls.Settings
{
  partial class InstitutionNotifyMailControl2
  {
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
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      rtxtEmailTemplate = new DevExpress.XtraRichEdit.RichEditControl();
      pnlTop = new DevExpress.XtraEditors.PanelControl();
      tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
      grpTitle = new DevExpress.XtraEditors.GroupControl();
      txtTitle = new DevExpress.XtraEditors.TextEdit();
      tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      chxNotifyUsers = new DevExpress.XtraEditors.CheckEdit();
      labelControl1 = new DevExpress.XtraEditors.LabelControl();
      btnSave = new DevExpress.XtraEditors.SimpleButton();
      btnAddLink = new DevExpress.XtraEditors.SimpleButton();
      tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
      panelControl1 = new DevExpress.XtraEditors.PanelControl();
      tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
      tableLayoutPanelBottomControls = new System.Windows.Forms.TableLayoutPanel();
      btnAddTitle = new DevExpress.XtraEditors.SimpleButton();
      btnAddDate = new DevExpress.XtraEditors.SimpleButton();
      pnlInformOptions = new DevExpress.XtraEditors.PanelControl();
      tableLayoutPanelInformOtions = new System.Windows.Forms.TableLayoutPanel();
      btnSaveInformOptions = new DevExpress.XtraEditors.SimpleButton();
      radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
      ((System.ComponentModel.ISupportInitialize)pnlTop).BeginInit();
      pnlTop.SuspendLayout();
      tableLayoutPanelTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)grpTitle).BeginInit();
      grpTitle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)txtTitle.Properties).BeginInit();
      tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)chxNotifyUsers.Properties).BeginInit();
      tableLayoutPanelAll.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
      panelControl1.SuspendLayout();
      tableLayoutPanelBottom.SuspendLayout();
      tableLayoutPanelBottomControls.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)pnlInformOptions).BeginInit();
      pnlInformOptions.SuspendLayout();
      tableLayoutPanelInformOtions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)radioGroup1.Properties).BeginInit();
      SuspendLayout();
      // 
      // rtxtEmailTemplate
      // 
      rtxtEmailTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
      rtxtEmailTemplate.Location = new System.Drawing.Point(3, 73);
      rtxtEmailTemplate.Name = "rtxtEmailTemplate";
      rtxtEmailTemplate.Options.Behavior.Drag = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
      rtxtEmailTemplate.Options.Behavior.Drop = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
      rtxtEmailTemplate.Options.Fields.UseCurrentCultureDateTimeFormat = false;
      rtxtEmailTemplate.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
      rtxtEmailTemplate.Options.MailMerge.KeepLastParagraph = false;
      rtxtEmailTemplate.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
      rtxtEmailTemplate.Size = new System.Drawing.Size(1155, 718);
      rtxtEmailTemplate.TabIndex = 0;
      rtxtEmailTemplate.Text = "richEditControl1";
      rtxtEmailTemplate.PopupMenuShowing += rtxtEmailTemplate_PopupMenuShowing;
      rtxtEmailTemplate.KeyDown += rtxtEmailTemplate_KeyDown;
      rtxtEmailTemplate.KeyPress += rtxtEmailTemplate_KeyPress;
      rtxtEmailTemplate.KeyUp += rtxtEmailTemplate_KeyUp;
      // 
      // pnlTop
      // 
      pnlTop.Controls.Add(tableLayoutPanelTop);
      pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
      pnlTop.Location = new System.Drawing.Point(3, 3);
      pnlTop.Name = "pnlTop";
      pnlTop.Size = new System.Drawing.Size(1155, 64);
      pnlTop.TabIndex = 1;
      // 
      // tableLayoutPanelTop
      // 
      tableLayoutPanelTop.ColumnCount = 3;
      tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanelTop.Controls.Add(grpTitle, 1, 0);
      tableLayoutPanelTop.Controls.Add(tableLayoutPanel1, 0, 0);
      tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelTop.Location = new System.Drawing.Point(2, 2);
      tableLayoutPanelTop.Name = "tableLayoutPanelTop";
      tableLayoutPanelTop.RowCount = 1;
      tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelTop.Size = new System.Drawing.Size(1151, 60);
      tableLayoutPanelTop.TabIndex = 0;
      // 
      // grpTitle
      // 
      grpTitle.Controls.Add(txtTitle);
      grpTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      grpTitle.Location = new System.Drawing.Point(178, 0);
      grpTitle.Margin = new System.Windows.Forms.Padding(0);
      grpTitle.Name = "grpTitle";
      grpTitle.Size = new System.Drawing.Size(794, 60);
      grpTitle.TabIndex = 0;
      grpTitle.Text = "Tytuł wiadomości:";
      // 
      // txtTitle
      // 
      txtTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      txtTitle.EditValue = "Informacja o dadaniu aktu do SOLLALOR";
      txtTitle.Location = new System.Drawing.Point(2, 21);
      txtTitle.Name = "txtTitle";
      txtTitle.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12.25F);
      txtTitle.Properties.Appearance.Options.UseFont = true;
      txtTitle.Size = new System.Drawing.Size(790, 26);
      txtTitle.TabIndex = 0;
      // 
      // tableLayoutPanel1
      // 
      tableLayoutPanel1.ColumnCount = 2;
      tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanel1.Controls.Add(chxNotifyUsers, 0, 0);
      tableLayoutPanel1.Controls.Add(labelControl1, 1, 0);
      tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
      tableLayoutPanel1.MinimumSize = new System.Drawing.Size(90, 0);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 1;
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanel1.Size = new System.Drawing.Size(172, 54);
      tableLayoutPanel1.TabIndex = 2;
      // 
      // chxNotifyUsers
      // 
      chxNotifyUsers.Dock = System.Windows.Forms.DockStyle.Top;
      chxNotifyUsers.Location = new System.Drawing.Point(3, 3);
      chxNotifyUsers.Name = "chxNotifyUsers";
      chxNotifyUsers.Properties.Appearance.Options.UseTextOptions = true;
      chxNotifyUsers.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
      chxNotifyUsers.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      chxNotifyUsers.Properties.AutoWidth = true;
      chxNotifyUsers.Properties.Caption = "";
      chxNotifyUsers.Size = new System.Drawing.Size(19, 19);
      chxNotifyUsers.TabIndex = 1;
      chxNotifyUsers.CheckedChanged += chxNotifyUsers_CheckedChanged;
      // 
      // labelControl1
      // 
      labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
      labelControl1.Location = new System.Drawing.Point(28, 6);
      labelControl1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
      labelControl1.MinimumSize = new System.Drawing.Size(60, 0);
      labelControl1.Name = "labelControl1";
      labelControl1.Size = new System.Drawing.Size(141, 26);
      labelControl1.TabIndex = 2;
      labelControl1.Text = "Czy informowac użytkowników";
      // 
      // btnSave
      // 
      btnSave.Dock = System.Windows.Forms.DockStyle.Right;
      btnSave.Location = new System.Drawing.Point(722, 3);
      btnSave.Name = "btnSave";
      btnSave.Size = new System.Drawing.Size(75, 54);
      btnSave.TabIndex = 2;
      btnSave.Text = "Zapisz szablon";
      btnSave.Click += simpleButton1_Click;
      // 
      // btnAddLink
      // 
      btnAddLink.Dock = System.Windows.Forms.DockStyle.Right;
      btnAddLink.Location = new System.Drawing.Point(641, 3);
      btnAddLink.Name = "btnAddLink";
      btnAddLink.Size = new System.Drawing.Size(75, 54);
      btnAddLink.TabIndex = 1;
      btnAddLink.Text = "Wstaw link";
      btnAddLink.Click += btnAddLink_Click;
      // 
      // tableLayoutPanelAll
      // 
      tableLayoutPanelAll.ColumnCount = 1;
      tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelAll.Controls.Add(panelControl1, 0, 2);
      tableLayoutPanelAll.Controls.Add(pnlTop, 0, 0);
      tableLayoutPanelAll.Controls.Add(rtxtEmailTemplate, 0, 1);
      tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
      tableLayoutPanelAll.Name = "tableLayoutPanelAll";
      tableLayoutPanelAll.RowCount = 3;
      tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
      tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
      tableLayoutPanelAll.Size = new System.Drawing.Size(1161, 864);
      tableLayoutPanelAll.TabIndex = 2;
      // 
      // panelControl1
      // 
      panelControl1.Controls.Add(tableLayoutPanelBottom);
      panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      panelControl1.Location = new System.Drawing.Point(3, 797);
      panelControl1.Name = "panelControl1";
      panelControl1.Size = new System.Drawing.Size(1155, 64);
      panelControl1.TabIndex = 2;
      // 
      // tableLayoutPanelBottom
      // 
      tableLayoutPanelBottom.ColumnCount = 3;
      tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 800F));
      tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanelBottom.Controls.Add(tableLayoutPanelBottomControls, 1, 0);
      tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelBottom.Location = new System.Drawing.Point(2, 2);
      tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
      tableLayoutPanelBottom.RowCount = 1;
      tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelBottom.Size = new System.Drawing.Size(1151, 60);
      tableLayoutPanelBottom.TabIndex = 0;
      // 
      // tableLayoutPanelBottomControls
      // 
      tableLayoutPanelBottomControls.ColumnCount = 5;
      tableLayoutPanelBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanelBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanelBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanelBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanelBottomControls.Controls.Add(btnAddTitle, 0, 0);
      tableLayoutPanelBottomControls.Controls.Add(btnAddDate, 0, 0);
      tableLayoutPanelBottomControls.Controls.Add(btnAddLink, 1, 0);
      tableLayoutPanelBottomControls.Controls.Add(btnSave, 2, 0);
      tableLayoutPanelBottomControls.Controls.Add(pnlInformOptions, 0, 0);
      tableLayoutPanelBottomControls.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelBottomControls.Location = new System.Drawing.Point(175, 0);
      tableLayoutPanelBottomControls.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanelBottomControls.Name = "tableLayoutPanelBottomControls";
      tableLayoutPanelBottomControls.RowCount = 1;
      tableLayoutPanelBottomControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelBottomControls.Size = new System.Drawing.Size(800, 60);
      tableLayoutPanelBottomControls.TabIndex = 2;
      // 
      // btnAddTitle
      // 
      btnAddTitle.Dock = System.Windows.Forms.DockStyle.Right;
      btnAddTitle.Location = new System.Drawing.Point(560, 3);
      btnAddTitle.Name = "btnAddTitle";
      btnAddTitle.Size = new System.Drawing.Size(75, 54);
      btnAddTitle.TabIndex = 5;
      btnAddTitle.Text = "Wstaw tytuł";
      btnAddTitle.Click += btnAddTitle_Click;
      // 
      // btnAddDate
      // 
      btnAddDate.Dock = System.Windows.Forms.DockStyle.Right;
      btnAddDate.Location = new System.Drawing.Point(479, 3);
      btnAddDate.Name = "btnAddDate";
      btnAddDate.Size = new System.Drawing.Size(75, 54);
      btnAddDate.TabIndex = 4;
      btnAddDate.Text = "Wstaw datę";
      btnAddDate.Click += btnAddDate_Click;
      // 
      // pnlInformOptions
      // 
      pnlInformOptions.Controls.Add(tableLayoutPanelInformOtions);
      pnlInformOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      pnlInformOptions.Location = new System.Drawing.Point(0, 0);
      pnlInformOptions.Margin = new System.Windows.Forms.Padding(0);
      pnlInformOptions.Name = "pnlInformOptions";
      pnlInformOptions.Size = new System.Drawing.Size(476, 60);
      pnlInformOptions.TabIndex = 3;
      // 
      // tableLayoutPanelInformOtions
      // 
      tableLayoutPanelInformOtions.ColumnCount = 2;
      tableLayoutPanelInformOtions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelInformOtions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanelInformOtions.Controls.Add(btnSaveInformOptions, 1, 0);
      tableLayoutPanelInformOtions.Controls.Add(radioGroup1, 0, 0);
      tableLayoutPanelInformOtions.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelInformOtions.Location = new System.Drawing.Point(2, 2);
      tableLayoutPanelInformOtions.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanelInformOtions.Name = "tableLayoutPanelInformOtions";
      tableLayoutPanelInformOtions.RowCount = 1;
      tableLayoutPanelInformOtions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelInformOtions.Size = new System.Drawing.Size(472, 56);
      tableLayoutPanelInformOtions.TabIndex = 0;
      // 
      // btnSaveInformOptions
      // 
      btnSaveInformOptions.Dock = System.Windows.Forms.DockStyle.Right;
      btnSaveInformOptions.Location = new System.Drawing.Point(394, 3);
      btnSaveInformOptions.Name = "btnSaveInformOptions";
      btnSaveInformOptions.Size = new System.Drawing.Size(75, 50);
      btnSaveInformOptions.TabIndex = 8;
      btnSaveInformOptions.Text = "Zapisz\r\nustawienie";
      btnSaveInformOptions.Click += btnSaveInformOptions_Click;
      // 
      // radioGroup1
      // 
      radioGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
      radioGroup1.Location = new System.Drawing.Point(3, 3);
      radioGroup1.Name = "radioGroup1";
      radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Informuj automatycznie wszystkich użytkowników o nowym akcie w SOLLALOR"), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Informuj tylko użytkowników ze specjalnymi uprawnieniami") });
      radioGroup1.Size = new System.Drawing.Size(385, 50);
      radioGroup1.TabIndex = 7;
      // 
      // InstitutionNotifyMailControl2
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(tableLayoutPanelAll);
      Name = "InstitutionNotifyMailControl2";
      Size = new System.Drawing.Size(1161, 864);
      ((System.ComponentModel.ISupportInitialize)pnlTop).EndInit();
      pnlTop.ResumeLayout(false);
      tableLayoutPanelTop.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)grpTitle).EndInit();
      grpTitle.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)txtTitle.Properties).EndInit();
      tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)chxNotifyUsers.Properties).EndInit();
      tableLayoutPanelAll.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
      panelControl1.ResumeLayout(false);
      tableLayoutPanelBottom.ResumeLayout(false);
      tableLayoutPanelBottomControls.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)pnlInformOptions).EndInit();
      pnlInformOptions.ResumeLayout(false);
      tableLayoutPanelInformOtions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)radioGroup1.Properties).EndInit();
      ResumeLayout(false);
    }

    #endregion
    private DevExpress.XtraRichEdit.RichEditControl rtxtEmailTemplate;
    private DevExpress.XtraEditors.PanelControl pnlTop;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
    private DevExpress.XtraEditors.SimpleButton btnAddLink;
    private DevExpress.XtraEditors.SimpleButton btnSave;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottomControls;
    private DevExpress.XtraEditors.PanelControl pnlInformOptions;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInformOtions;
    private DevExpress.XtraEditors.SimpleButton btnSaveInformOptions;
    private DevExpress.XtraEditors.RadioGroup radioGroup1;
    private DevExpress.XtraEditors.SimpleButton btnAddTitle;
    private DevExpress.XtraEditors.SimpleButton btnAddDate;
    private DevExpress.XtraEditors.CheckEdit chxNotifyUsers;
    private DevExpress.XtraEditors.GroupControl grpTitle;
    private DevExpress.XtraEditors.TextEdit txtTitle;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
  }
}
