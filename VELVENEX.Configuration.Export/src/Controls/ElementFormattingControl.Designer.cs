using FileDlgExtenders;

namespace VELVENEX.Configuration.Export.Controls
{
	partial class ElementFormattingControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementFormattingControl));
            this.grMain = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblFontSize = new DevExpress.XtraEditors.LabelControl();
            this.cbForceAlign = new DevExpress.XtraEditors.CheckEdit();
            this.lblFontFamily = new DevExpress.XtraEditors.LabelControl();
            this.FirstLineIndentUnit = new DevExpress.XtraEditors.LabelControl();
            this.lblFont = new DevExpress.XtraEditors.LabelControl();
            this.LeftIndentUnit = new DevExpress.XtraEditors.LabelControl();
            this.txtFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtFontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.lblFontSizeUnit = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblGeneral = new DevExpress.XtraEditors.LabelControl();
            this.KeepTogether = new DevExpress.XtraEditors.CheckEdit();
            this.Alignment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAlignment = new DevExpress.XtraEditors.LabelControl();
            this.KeepWithNext = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.LeftIndent = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lblLeftIndent = new DevExpress.XtraEditors.LabelControl();
            this.LeftIndentWithPrior = new DevExpress.XtraEditors.CheckEdit();
            this.RightIndent = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lblFirstLineIndent = new DevExpress.XtraEditors.LabelControl();
            this.IsBold = new DevExpress.XtraEditors.CheckEdit();
            this.FirstLineIndent = new DevExpress.XtraEditors.SpinEdit();
            this.IsCaps = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.SpaceBefore = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.LineSpacing = new DevExpress.XtraEditors.ComboBoxEdit();
            this.SpaceAfter = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.ElementImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).BeginInit();
            this.grMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbForceAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeepTogether.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeepWithNext.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftIndent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftIndentWithPrior.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightIndent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstLineIndent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCaps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSpacing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceAfter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grMain
            // 
            this.grMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grMain.Appearance.Options.UseBackColor = true;
            this.grMain.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grMain.AppearanceCaption.Options.UseFont = true;
            this.grMain.AutoSize = true;
            this.grMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grMain.Controls.Add(this.panelControl1);
            this.grMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grMain.Location = new System.Drawing.Point(0, 0);
            this.grMain.Name = "grMain";
            this.grMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.grMain.Size = new System.Drawing.Size(491, 427);
            this.grMain.TabIndex = 0;
            this.grMain.Text = "Nazwa jednostki";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.AutoSize = true;
            this.panelControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblFontSize);
            this.panelControl1.Controls.Add(this.cbForceAlign);
            this.panelControl1.Controls.Add(this.lblFontFamily);
            this.panelControl1.Controls.Add(this.FirstLineIndentUnit);
            this.panelControl1.Controls.Add(this.lblFont);
            this.panelControl1.Controls.Add(this.LeftIndentUnit);
            this.panelControl1.Controls.Add(this.txtFontSize);
            this.panelControl1.Controls.Add(this.labelControl14);
            this.panelControl1.Controls.Add(this.txtFontFamily);
            this.panelControl1.Controls.Add(this.labelControl13);
            this.panelControl1.Controls.Add(this.lblFontSizeUnit);
            this.panelControl1.Controls.Add(this.labelControl12);
            this.panelControl1.Controls.Add(this.lblGeneral);
            this.panelControl1.Controls.Add(this.KeepTogether);
            this.panelControl1.Controls.Add(this.Alignment);
            this.panelControl1.Controls.Add(this.lblAlignment);
            this.panelControl1.Controls.Add(this.KeepWithNext);
            this.panelControl1.Controls.Add(this.labelControl36);
            this.panelControl1.Controls.Add(this.LeftIndent);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.lblLeftIndent);
            this.panelControl1.Controls.Add(this.LeftIndentWithPrior);
            this.panelControl1.Controls.Add(this.RightIndent);
            this.panelControl1.Controls.Add(this.labelControl34);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.lblFirstLineIndent);
            this.panelControl1.Controls.Add(this.IsBold);
            this.panelControl1.Controls.Add(this.FirstLineIndent);
            this.panelControl1.Controls.Add(this.IsCaps);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.SpaceBefore);
            this.panelControl1.Controls.Add(this.labelControl24);
            this.panelControl1.Controls.Add(this.LineSpacing);
            this.panelControl1.Controls.Add(this.SpaceAfter);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl25);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(2, 20);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(487, 395);
            this.panelControl1.TabIndex = 83;
            // 
            // lblFontSize
            // 
            this.lblFontSize.Location = new System.Drawing.Point(12, 375);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(42, 13);
            this.lblFontSize.TabIndex = 129;
            this.lblFontSize.Text = "Rozmiar:";
            this.lblFontSize.Visible = false;
            // 
            // cbForceAlign
            // 
            this.cbForceAlign.Location = new System.Drawing.Point(117, 25);
            this.cbForceAlign.Name = "cbForceAlign";
            this.cbForceAlign.Properties.Caption = "";
            this.cbForceAlign.Size = new System.Drawing.Size(75, 19);
            this.cbForceAlign.TabIndex = 88;
            this.cbForceAlign.Visible = false;
            this.cbForceAlign.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // lblFontFamily
            // 
            this.lblFontFamily.Location = new System.Drawing.Point(12, 349);
            this.lblFontFamily.Name = "lblFontFamily";
            this.lblFontFamily.Size = new System.Drawing.Size(46, 13);
            this.lblFontFamily.TabIndex = 128;
            this.lblFontFamily.Text = "Czcionka:";
            this.lblFontFamily.Visible = false;
            // 
            // FirstLineIndentUnit
            // 
            this.FirstLineIndentUnit.Location = new System.Drawing.Point(420, 90);
            this.FirstLineIndentUnit.Name = "FirstLineIndentUnit";
            this.FirstLineIndentUnit.Size = new System.Drawing.Size(13, 13);
            this.FirstLineIndentUnit.TabIndex = 87;
            this.FirstLineIndentUnit.Text = "cm";
            // 
            // lblFont
            // 
            this.lblFont.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblFont.Appearance.Options.UseFont = true;
            this.lblFont.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblFont.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.lblFont.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.lblFont.LineVisible = true;
            this.lblFont.Location = new System.Drawing.Point(6, 322);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(378, 13);
            this.lblFont.TabIndex = 127;
            this.lblFont.Text = "Czcionka";
            this.lblFont.Visible = false;
            // 
            // LeftIndentUnit
            // 
            this.LeftIndentUnit.Location = new System.Drawing.Point(198, 90);
            this.LeftIndentUnit.Name = "LeftIndentUnit";
            this.LeftIndentUnit.Size = new System.Drawing.Size(13, 13);
            this.LeftIndentUnit.TabIndex = 86;
            this.LeftIndentUnit.Text = "cm";
            // 
            // txtFontSize
            // 
            this.txtFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.txtFontSize.Location = new System.Drawing.Point(116, 372);
            this.txtFontSize.Name = "txtFontSize";
            this.txtFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtFontSize.Properties.IsFloatValue = false;
            this.txtFontSize.Properties.Mask.EditMask = "N00";
            this.txtFontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
            this.txtFontSize.Size = new System.Drawing.Size(55, 20);
            this.txtFontSize.TabIndex = 125;
            this.txtFontSize.Visible = false;
            this.txtFontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(198, 116);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(13, 13);
            this.labelControl14.TabIndex = 85;
            this.labelControl14.Text = "cm";
            // 
            // txtFontFamily
            // 
            this.txtFontFamily.EditValue = "Arial";
            this.txtFontFamily.Location = new System.Drawing.Point(116, 346);
            this.txtFontFamily.Name = "txtFontFamily";
            this.txtFontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtFontFamily.Size = new System.Drawing.Size(208, 20);
            this.txtFontFamily.TabIndex = 124;
            this.txtFontFamily.Visible = false;
            this.txtFontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(198, 205);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(10, 13);
            this.labelControl13.TabIndex = 84;
            this.labelControl13.Text = "pt";
            // 
            // lblFontSizeUnit
            // 
            this.lblFontSizeUnit.Location = new System.Drawing.Point(180, 375);
            this.lblFontSizeUnit.Name = "lblFontSizeUnit";
            this.lblFontSizeUnit.Size = new System.Drawing.Size(10, 13);
            this.lblFontSizeUnit.TabIndex = 126;
            this.lblFontSizeUnit.Text = "pt";
            this.lblFontSizeUnit.Visible = false;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(198, 179);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(10, 13);
            this.labelControl12.TabIndex = 83;
            this.labelControl12.Text = "pt";
            // 
            // lblGeneral
            // 
            this.lblGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGeneral.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblGeneral.Appearance.Options.UseFont = true;
            this.lblGeneral.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblGeneral.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.lblGeneral.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.lblGeneral.LineVisible = true;
            this.lblGeneral.Location = new System.Drawing.Point(4, 3);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(480, 13);
            this.lblGeneral.TabIndex = 61;
            this.lblGeneral.Text = "Ogólne";
            // 
            // KeepTogether
            // 
            this.KeepTogether.Location = new System.Drawing.Point(240, 294);
            this.KeepTogether.Name = "KeepTogether";
            this.KeepTogether.Properties.Caption = "Zachowaj wiersze razem:";
            this.KeepTogether.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.KeepTogether.Size = new System.Drawing.Size(174, 19);
            this.KeepTogether.TabIndex = 82;
            this.KeepTogether.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // Alignment
            // 
            this.Alignment.Location = new System.Drawing.Point(118, 24);
            this.Alignment.Name = "Alignment";
            this.Alignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Alignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.Alignment.ShowToolTips = false;
            this.Alignment.Size = new System.Drawing.Size(132, 20);
            this.Alignment.TabIndex = 51;
            this.Alignment.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // lblAlignment
            // 
            this.lblAlignment.Location = new System.Drawing.Point(14, 27);
            this.lblAlignment.Name = "lblAlignment";
            this.lblAlignment.Size = new System.Drawing.Size(64, 13);
            this.lblAlignment.TabIndex = 52;
            this.lblAlignment.Text = "Wyrównanie:";
            // 
            // KeepWithNext
            // 
            this.KeepWithNext.Location = new System.Drawing.Point(240, 268);
            this.KeepWithNext.Name = "KeepWithNext";
            this.KeepWithNext.Properties.Caption = "Razem z następnym:";
            this.KeepWithNext.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.KeepWithNext.Size = new System.Drawing.Size(174, 19);
            this.KeepWithNext.TabIndex = 80;
            this.KeepWithNext.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl36
            // 
            this.labelControl36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl36.Appearance.Options.UseFont = true;
            this.labelControl36.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl36.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.labelControl36.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl36.LineVisible = true;
            this.labelControl36.Location = new System.Drawing.Point(4, 60);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(480, 13);
            this.labelControl36.TabIndex = 57;
            this.labelControl36.Text = "Wcięcia";
            // 
            // LeftIndent
            // 
            this.LeftIndent.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.LeftIndent.Location = new System.Drawing.Point(118, 87);
            this.LeftIndent.Name = "LeftIndent";
            this.LeftIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LeftIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
            this.LeftIndent.Size = new System.Drawing.Size(74, 20);
            this.LeftIndent.TabIndex = 56;
            this.LeftIndent.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.labelControl7.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl7.LineVisible = true;
            this.labelControl7.Location = new System.Drawing.Point(240, 242);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(244, 13);
            this.labelControl7.TabIndex = 78;
            this.labelControl7.Text = "Paginacja";
            // 
            // lblLeftIndent
            // 
            this.lblLeftIndent.Location = new System.Drawing.Point(14, 88);
            this.lblLeftIndent.Name = "lblLeftIndent";
            this.lblLeftIndent.Size = new System.Drawing.Size(38, 13);
            this.lblLeftIndent.TabIndex = 58;
            this.lblLeftIndent.Text = "Z lewej:";
            // 
            // LeftIndentWithPrior
            // 
            this.LeftIndentWithPrior.Location = new System.Drawing.Point(238, 113);
            this.LeftIndentWithPrior.Name = "LeftIndentWithPrior";
            this.LeftIndentWithPrior.Properties.Caption = "Względem poprzednika:";
            this.LeftIndentWithPrior.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.LeftIndentWithPrior.Size = new System.Drawing.Size(176, 19);
            this.LeftIndentWithPrior.TabIndex = 77;
            this.LeftIndentWithPrior.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // RightIndent
            // 
            this.RightIndent.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.RightIndent.Location = new System.Drawing.Point(118, 113);
            this.RightIndent.Name = "RightIndent";
            this.RightIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RightIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
            this.RightIndent.Size = new System.Drawing.Size(74, 20);
            this.RightIndent.TabIndex = 59;
            this.RightIndent.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(14, 114);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(46, 13);
            this.labelControl34.TabIndex = 60;
            this.labelControl34.Text = "Z prawej:";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.labelControl5.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl5.LineVisible = true;
            this.labelControl5.Location = new System.Drawing.Point(6, 242);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(186, 13);
            this.labelControl5.TabIndex = 75;
            this.labelControl5.Text = "Formatowanie";
            // 
            // lblFirstLineIndent
            // 
            this.lblFirstLineIndent.Location = new System.Drawing.Point(240, 88);
            this.lblFirstLineIndent.Name = "lblFirstLineIndent";
            this.lblFirstLineIndent.Size = new System.Drawing.Size(79, 13);
            this.lblFirstLineIndent.TabIndex = 62;
            this.lblFirstLineIndent.Text = "Pierwszy wiersz:";
            // 
            // IsBold
            // 
            this.IsBold.Location = new System.Drawing.Point(12, 269);
            this.IsBold.Name = "IsBold";
            this.IsBold.Properties.Caption = "Wytłuszczony:";
            this.IsBold.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IsBold.Size = new System.Drawing.Size(140, 19);
            this.IsBold.TabIndex = 72;
            this.IsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // FirstLineIndent
            // 
            this.FirstLineIndent.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.FirstLineIndent.Location = new System.Drawing.Point(340, 87);
            this.FirstLineIndent.Name = "FirstLineIndent";
            this.FirstLineIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FirstLineIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
            this.FirstLineIndent.Size = new System.Drawing.Size(74, 20);
            this.FirstLineIndent.TabIndex = 63;
            this.FirstLineIndent.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // IsCaps
            // 
            this.IsCaps.Location = new System.Drawing.Point(12, 294);
            this.IsCaps.Name = "IsCaps";
            this.IsCaps.Properties.Caption = "Wszystkie wersaliki:";
            this.IsCaps.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IsCaps.Size = new System.Drawing.Size(140, 19);
            this.IsCaps.TabIndex = 74;
            this.IsCaps.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new System.Drawing.Point(4, 151);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(480, 13);
            this.labelControl3.TabIndex = 64;
            this.labelControl3.Text = "Odstępy";
            // 
            // SpaceBefore
            // 
            this.SpaceBefore.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.SpaceBefore.Location = new System.Drawing.Point(118, 176);
            this.SpaceBefore.Name = "SpaceBefore";
            this.SpaceBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.SpaceBefore.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.SpaceBefore.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
            this.SpaceBefore.Size = new System.Drawing.Size(74, 20);
            this.SpaceBefore.TabIndex = 65;
            this.SpaceBefore.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(14, 177);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(31, 13);
            this.labelControl24.TabIndex = 66;
            this.labelControl24.Text = "Przed:";
            // 
            // LineSpacing
            // 
            this.LineSpacing.Location = new System.Drawing.Point(340, 202);
            this.LineSpacing.Name = "LineSpacing";
            this.LineSpacing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LineSpacing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.LineSpacing.ShowToolTips = false;
            this.LineSpacing.Size = new System.Drawing.Size(132, 20);
            this.LineSpacing.TabIndex = 70;
            this.LineSpacing.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // SpaceAfter
            // 
            this.SpaceAfter.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.SpaceAfter.Location = new System.Drawing.Point(118, 202);
            this.SpaceAfter.Name = "SpaceAfter";
            this.SpaceAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.SpaceAfter.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.SpaceAfter.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
            this.SpaceAfter.Size = new System.Drawing.Size(74, 20);
            this.SpaceAfter.TabIndex = 67;
            this.SpaceAfter.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(240, 203);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(46, 13);
            this.labelControl4.TabIndex = 69;
            this.labelControl4.Text = "Interlinia:";
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(14, 203);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(16, 13);
            this.labelControl25.TabIndex = 68;
            this.labelControl25.Text = "Po:";
            // 
            // ElementImages
            // 
            this.ElementImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ElementImages.ImageStream")));
            this.ElementImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ElementImages.Images.SetKeyName(0, "artykul");
            this.ElementImages.Images.SetKeyName(1, "wielka-litera");
            this.ElementImages.Images.SetKeyName(2, "cyfra-rzymska");
            this.ElementImages.Images.SetKeyName(3, "cytowanie");
            this.ElementImages.Images.SetKeyName(4, "czesc");
            this.ElementImages.Images.SetKeyName(5, "dzial");
            this.ElementImages.Images.SetKeyName(6, "ksiega");
            this.ElementImages.Images.SetKeyName(7, "litera");
            this.ElementImages.Images.SetKeyName(8, "oddzial");
            this.ElementImages.Images.SetKeyName(9, "paragraf");
            this.ElementImages.Images.SetKeyName(10, "pauza");
            this.ElementImages.Images.SetKeyName(11, "podpis");
            this.ElementImages.Images.SetKeyName(12, "Podstawa prawna");
            this.ElementImages.Images.SetKeyName(13, "Preambuła");
            this.ElementImages.Images.SetKeyName(14, "punkt");
            this.ElementImages.Images.SetKeyName(15, "rozdzial");
            this.ElementImages.Images.SetKeyName(16, "srodtytul");
            this.ElementImages.Images.SetKeyName(17, "tabela");
            this.ElementImages.Images.SetKeyName(18, "tiret");
            this.ElementImages.Images.SetKeyName(19, "tyt");
            this.ElementImages.Images.SetKeyName(20, "ustep");
            this.ElementImages.Images.SetKeyName(21, "uzasadnienie");
            this.ElementImages.Images.SetKeyName(22, "zalacznik");
            this.ElementImages.Images.SetKeyName(23, "zalacznik_bin");
            this.ElementImages.Images.SetKeyName(24, "wyspa");
            this.ElementImages.Images.SetKeyName(25, "Treść przypisów");
            this.ElementImages.Images.SetKeyName(26, "akapit");
            this.ElementImages.Images.SetKeyName(27, "blok");
            // 
            // ElementFormattingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.grMain);
            this.Name = "ElementFormattingControl";
            this.Size = new System.Drawing.Size(491, 427);
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).EndInit();
            this.grMain.ResumeLayout(false);
            this.grMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbForceAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontFamily.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeepTogether.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeepWithNext.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftIndent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftIndentWithPrior.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightIndent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsBold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstLineIndent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCaps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSpacing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceAfter.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private DevExpress.XtraEditors.GroupControl grMain;
		private DevExpress.XtraEditors.LabelControl lblAlignment;
		private DevExpress.XtraEditors.ComboBoxEdit Alignment;
		private DevExpress.XtraEditors.LabelControl labelControl34;
		private DevExpress.XtraEditors.SpinEdit RightIndent;
		private DevExpress.XtraEditors.LabelControl lblLeftIndent;
		private DevExpress.XtraEditors.SpinEdit LeftIndent;
		private DevExpress.XtraEditors.LabelControl labelControl36;
		private DevExpress.XtraEditors.LabelControl lblGeneral;
		private DevExpress.XtraEditors.LabelControl lblFirstLineIndent;
		private DevExpress.XtraEditors.SpinEdit FirstLineIndent;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl25;
		private DevExpress.XtraEditors.SpinEdit SpaceAfter;
		private DevExpress.XtraEditors.LabelControl labelControl24;
		private DevExpress.XtraEditors.SpinEdit SpaceBefore;
		private DevExpress.XtraEditors.ComboBoxEdit LineSpacing;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.CheckEdit IsBold;
		private DevExpress.XtraEditors.CheckEdit IsCaps;
		private DevExpress.XtraEditors.CheckEdit LeftIndentWithPrior;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.CheckEdit KeepWithNext;
		private DevExpress.XtraEditors.CheckEdit KeepTogether;
		private System.Windows.Forms.ImageList ElementImages;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LabelControl FirstLineIndentUnit;
		private DevExpress.XtraEditors.LabelControl LeftIndentUnit;
		private DevExpress.XtraEditors.LabelControl labelControl14;
		private DevExpress.XtraEditors.LabelControl labelControl13;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.CheckEdit cbForceAlign;
		private DevExpress.XtraEditors.LabelControl lblFontSize;
		private DevExpress.XtraEditors.LabelControl lblFontFamily;
		private DevExpress.XtraEditors.LabelControl lblFont;
		private DevExpress.XtraEditors.SpinEdit txtFontSize;
		private DevExpress.XtraEditors.FontEdit txtFontFamily;
		private DevExpress.XtraEditors.LabelControl lblFontSizeUnit;
	}
}
