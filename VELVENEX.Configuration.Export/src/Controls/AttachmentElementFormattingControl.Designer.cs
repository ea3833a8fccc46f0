namespace VELVENEX.Configuration.Export.Controls
{
    partial class AttachmentElementFormattingControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentElementFormattingControl));
            this.grMain = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.HeaderFontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.HeaderFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl96 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl97 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl95 = new DevExpress.XtraEditors.LabelControl();
            this.FontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl81 = new DevExpress.XtraEditors.LabelControl();
            this.FontSize = new DevExpress.XtraEditors.SpinEdit();
            this.UpperFirstLetterLegalActType = new DevExpress.XtraEditors.CheckEdit();
            this.MinistryAutoHeaderFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.MinistryAutoHeader = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.LineSpacing = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Alignment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.SpaceAfter = new DevExpress.XtraEditors.SpinEdit();
            this.LeftIndent = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.SpaceBefore = new DevExpress.XtraEditors.SpinEdit();
            this.RightIndent = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.StartFromNewPage = new DevExpress.XtraEditors.CheckEdit();
            this.ElementImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).BeginInit();
            this.grMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderFontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpperFirstLetterLegalActType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinistryAutoHeaderFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinistryAutoHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSpacing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftIndent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightIndent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartFromNewPage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grMain
            // 
            this.grMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grMain.Appearance.Options.UseBackColor = true;
            this.grMain.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grMain.AppearanceCaption.Options.UseFont = true;
            this.grMain.Controls.Add(this.panelControl1);
            this.grMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grMain.Location = new System.Drawing.Point(0, 0);
            this.grMain.Name = "grMain";
            this.grMain.Size = new System.Drawing.Size(673, 443);
            this.grMain.TabIndex = 0;
            this.grMain.Text = "Nazwa jednostki";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Controls.Add(this.HeaderFontFamily);
            this.panelControl1.Controls.Add(this.labelControl10);
            this.panelControl1.Controls.Add(this.HeaderFontSize);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl96);
            this.panelControl1.Controls.Add(this.labelControl97);
            this.panelControl1.Controls.Add(this.labelControl95);
            this.panelControl1.Controls.Add(this.FontFamily);
            this.panelControl1.Controls.Add(this.labelControl81);
            this.panelControl1.Controls.Add(this.FontSize);
            this.panelControl1.Controls.Add(this.UpperFirstLetterLegalActType);
            this.panelControl1.Controls.Add(this.MinistryAutoHeaderFontSize);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.labelControl21);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.MinistryAutoHeader);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.LineSpacing);
            this.panelControl1.Controls.Add(this.Alignment);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl33);
            this.panelControl1.Controls.Add(this.labelControl25);
            this.panelControl1.Controls.Add(this.labelControl36);
            this.panelControl1.Controls.Add(this.SpaceAfter);
            this.panelControl1.Controls.Add(this.LeftIndent);
            this.panelControl1.Controls.Add(this.labelControl24);
            this.panelControl1.Controls.Add(this.labelControl35);
            this.panelControl1.Controls.Add(this.SpaceBefore);
            this.panelControl1.Controls.Add(this.RightIndent);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl34);
            this.panelControl1.Controls.Add(this.StartFromNewPage);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(2, 20);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(669, 421);
            this.panelControl1.TabIndex = 79;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(342, 387);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(42, 13);
            this.labelControl5.TabIndex = 130;
            this.labelControl5.Text = "Rozmiar:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(342, 361);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(46, 13);
            this.labelControl6.TabIndex = 129;
            this.labelControl6.Text = "Czcionka:";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl9.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl9.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl9.LineVisible = true;
            this.labelControl9.Location = new System.Drawing.Point(336, 334);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(289, 13);
            this.labelControl9.TabIndex = 128;
            this.labelControl9.Text = "Czcionka nagłówka";
            // 
            // HeaderFontFamily
            // 
            this.HeaderFontFamily.EditValue = "Arial";
            this.HeaderFontFamily.Location = new System.Drawing.Point(446, 358);
            this.HeaderFontFamily.Name = "HeaderFontFamily";
            this.HeaderFontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.HeaderFontFamily.Size = new System.Drawing.Size(177, 20);
            this.HeaderFontFamily.TabIndex = 125;
            this.HeaderFontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(510, 387);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(10, 13);
            this.labelControl10.TabIndex = 127;
            this.labelControl10.Text = "pt";
            // 
            // HeaderFontSize
            // 
            this.HeaderFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.HeaderFontSize.Location = new System.Drawing.Point(446, 384);
            this.HeaderFontSize.Name = "HeaderFontSize";
            this.HeaderFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.HeaderFontSize.Properties.IsFloatValue = false;
            this.HeaderFontSize.Properties.Mask.EditMask = "N00";
            this.HeaderFontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.HeaderFontSize.Size = new System.Drawing.Size(55, 20);
            this.HeaderFontSize.TabIndex = 126;
            this.HeaderFontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl2.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl2.LineVisible = true;
            this.labelControl2.Location = new System.Drawing.Point(7, 101);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(656, 13);
            this.labelControl2.TabIndex = 124;
            this.labelControl2.Text = "Nagłówek automatyczny (jak dla ministerstw)";
            // 
            // labelControl96
            // 
            this.labelControl96.Location = new System.Drawing.Point(13, 387);
            this.labelControl96.Name = "labelControl96";
            this.labelControl96.Size = new System.Drawing.Size(42, 13);
            this.labelControl96.TabIndex = 123;
            this.labelControl96.Text = "Rozmiar:";
            // 
            // labelControl97
            // 
            this.labelControl97.Location = new System.Drawing.Point(13, 361);
            this.labelControl97.Name = "labelControl97";
            this.labelControl97.Size = new System.Drawing.Size(46, 13);
            this.labelControl97.TabIndex = 122;
            this.labelControl97.Text = "Czcionka:";
            // 
            // labelControl95
            // 
            this.labelControl95.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl95.Appearance.Options.UseFont = true;
            this.labelControl95.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl95.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl95.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl95.LineVisible = true;
            this.labelControl95.Location = new System.Drawing.Point(7, 334);
            this.labelControl95.Name = "labelControl95";
            this.labelControl95.Size = new System.Drawing.Size(289, 13);
            this.labelControl95.TabIndex = 121;
            this.labelControl95.Text = "Czcionka treści";
            // 
            // FontFamily
            // 
            this.FontFamily.EditValue = "Arial";
            this.FontFamily.Location = new System.Drawing.Point(117, 358);
            this.FontFamily.Name = "FontFamily";
            this.FontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FontFamily.Size = new System.Drawing.Size(177, 20);
            this.FontFamily.TabIndex = 118;
            this.FontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl81
            // 
            this.labelControl81.Location = new System.Drawing.Point(181, 387);
            this.labelControl81.Name = "labelControl81";
            this.labelControl81.Size = new System.Drawing.Size(10, 13);
            this.labelControl81.TabIndex = 120;
            this.labelControl81.Text = "pt";
            // 
            // FontSize
            // 
            this.FontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.FontSize.Location = new System.Drawing.Point(117, 384);
            this.FontSize.Name = "FontSize";
            this.FontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FontSize.Properties.IsFloatValue = false;
            this.FontSize.Properties.Mask.EditMask = "N00";
            this.FontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.FontSize.Size = new System.Drawing.Size(55, 20);
            this.FontSize.TabIndex = 119;
            this.FontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // UpperFirstLetterLegalActType
            // 
            this.UpperFirstLetterLegalActType.Location = new System.Drawing.Point(13, 48);
            this.UpperFirstLetterLegalActType.Name = "UpperFirstLetterLegalActType";
            this.UpperFirstLetterLegalActType.Properties.Caption = "Typ dokumentu pisany Wielką literą";
            this.UpperFirstLetterLegalActType.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.UpperFirstLetterLegalActType.Size = new System.Drawing.Size(283, 19);
            this.UpperFirstLetterLegalActType.TabIndex = 1;
            this.UpperFirstLetterLegalActType.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // MinistryAutoHeaderFontSize
            // 
            this.MinistryAutoHeaderFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.MinistryAutoHeaderFontSize.Location = new System.Drawing.Point(117, 146);
            this.MinistryAutoHeaderFontSize.Name = "MinistryAutoHeaderFontSize";
            this.MinistryAutoHeaderFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MinistryAutoHeaderFontSize.Properties.IsFloatValue = false;
            this.MinistryAutoHeaderFontSize.Properties.Mask.EditMask = "N00";
            this.MinistryAutoHeaderFontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.MinistryAutoHeaderFontSize.Size = new System.Drawing.Size(74, 20);
            this.MinistryAutoHeaderFontSize.TabIndex = 5;
            this.MinistryAutoHeaderFontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(15, 149);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(81, 13);
            this.labelControl8.TabIndex = 85;
            this.labelControl8.Text = "Rozmiar czcionki:";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(197, 149);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(10, 13);
            this.labelControl21.TabIndex = 86;
            this.labelControl21.Text = "pt";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Enabled = false;
            this.labelControl7.Location = new System.Drawing.Point(302, 114);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(169, 26);
            this.labelControl7.TabIndex = 83;
            this.labelControl7.Text = "np. Załączniki do Uchwały  Rady.... Nr .... z dnia ....\r\nZałacznik nr 1";
            // 
            // MinistryAutoHeader
            // 
            this.MinistryAutoHeader.Location = new System.Drawing.Point(13, 121);
            this.MinistryAutoHeader.Name = "MinistryAutoHeader";
            this.MinistryAutoHeader.Properties.Caption = "Stosuj nagłówki automatyczne:";
            this.MinistryAutoHeader.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.MinistryAutoHeader.Size = new System.Drawing.Size(283, 19);
            this.MinistryAutoHeader.TabIndex = 4;
            this.MinistryAutoHeader.CheckedChanged += new System.EventHandler(this.MinistryAutoHeader_CheckedChanged);
            this.MinistryAutoHeader.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new System.Drawing.Point(7, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(656, 13);
            this.labelControl1.TabIndex = 64;
            this.labelControl1.Text = "Ogólne";
            // 
            // LineSpacing
            // 
            this.LineSpacing.Location = new System.Drawing.Point(336, 305);
            this.LineSpacing.Name = "LineSpacing";
            this.LineSpacing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LineSpacing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.LineSpacing.ShowToolTips = false;
            this.LineSpacing.Size = new System.Drawing.Size(132, 20);
            this.LineSpacing.TabIndex = 10;
            this.LineSpacing.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // Alignment
            // 
            this.Alignment.Location = new System.Drawing.Point(117, 22);
            this.Alignment.Name = "Alignment";
            this.Alignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Alignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.Alignment.ShowToolTips = false;
            this.Alignment.Size = new System.Drawing.Size(177, 20);
            this.Alignment.TabIndex = 0;
            this.Alignment.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(236, 306);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(46, 13);
            this.labelControl4.TabIndex = 77;
            this.labelControl4.Text = "Interlinia:";
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(14, 22);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(64, 13);
            this.labelControl33.TabIndex = 63;
            this.labelControl33.Text = "Wyrównanie:";
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(13, 308);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(16, 13);
            this.labelControl25.TabIndex = 76;
            this.labelControl25.Text = "Po:";
            // 
            // labelControl36
            // 
            this.labelControl36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl36.Appearance.Options.UseFont = true;
            this.labelControl36.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl36.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl36.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl36.LineVisible = true;
            this.labelControl36.Location = new System.Drawing.Point(7, 171);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(656, 13);
            this.labelControl36.TabIndex = 66;
            this.labelControl36.Text = "Wcięcia";
            // 
            // SpaceAfter
            // 
            this.SpaceAfter.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.SpaceAfter.Location = new System.Drawing.Point(117, 305);
            this.SpaceAfter.Name = "SpaceAfter";
            this.SpaceAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.SpaceAfter.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.SpaceAfter.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.SpaceAfter.Size = new System.Drawing.Size(74, 20);
            this.SpaceAfter.TabIndex = 9;
            this.SpaceAfter.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // LeftIndent
            // 
            this.LeftIndent.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.LeftIndent.Location = new System.Drawing.Point(117, 198);
            this.LeftIndent.Name = "LeftIndent";
            this.LeftIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LeftIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.LeftIndent.Size = new System.Drawing.Size(74, 20);
            this.LeftIndent.TabIndex = 6;
            this.LeftIndent.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(13, 280);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(31, 13);
            this.labelControl24.TabIndex = 74;
            this.labelControl24.Text = "Przed:";
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(13, 199);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(38, 13);
            this.labelControl35.TabIndex = 67;
            this.labelControl35.Text = "Z lewej:";
            // 
            // SpaceBefore
            // 
            this.SpaceBefore.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.SpaceBefore.Location = new System.Drawing.Point(117, 279);
            this.SpaceBefore.Name = "SpaceBefore";
            this.SpaceBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.SpaceBefore.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.SpaceBefore.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.SpaceBefore.Size = new System.Drawing.Size(74, 20);
            this.SpaceBefore.TabIndex = 8;
            this.SpaceBefore.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // RightIndent
            // 
            this.RightIndent.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.RightIndent.Location = new System.Drawing.Point(117, 224);
            this.RightIndent.Name = "RightIndent";
            this.RightIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RightIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.RightIndent.Size = new System.Drawing.Size(74, 20);
            this.RightIndent.TabIndex = 7;
            this.RightIndent.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new System.Drawing.Point(7, 254);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(656, 13);
            this.labelControl3.TabIndex = 72;
            this.labelControl3.Text = "Odstępy";
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(13, 225);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(46, 13);
            this.labelControl34.TabIndex = 69;
            this.labelControl34.Text = "Z prawej:";
            // 
            // StartFromNewPage
            // 
            this.StartFromNewPage.Location = new System.Drawing.Point(13, 73);
            this.StartFromNewPage.Name = "StartFromNewPage";
            this.StartFromNewPage.Properties.Caption = "Umieść od nowej strony (nie dot. PDF):";
            this.StartFromNewPage.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.StartFromNewPage.Size = new System.Drawing.Size(283, 19);
            this.StartFromNewPage.TabIndex = 2;
            this.StartFromNewPage.CheckedChanged += new System.EventHandler(this.StartFromNewPage_CheckedChanged);
            this.StartFromNewPage.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // ElementImages
            // 
            this.ElementImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ElementImages.ImageStream")));
            this.ElementImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ElementImages.Images.SetKeyName(0, "zalacznik");
            this.ElementImages.Images.SetKeyName(1, "Załącznik binarny");
            this.ElementImages.Images.SetKeyName(2, "uzasadnienie");
            // 
            // AttachmentElementFormattingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grMain);
            this.Name = "AttachmentElementFormattingControl";
            this.Size = new System.Drawing.Size(673, 443);
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).EndInit();
            this.grMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderFontFamily.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontFamily.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpperFirstLetterLegalActType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinistryAutoHeaderFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinistryAutoHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSpacing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftIndent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightIndent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartFromNewPage.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grMain;
        private System.Windows.Forms.ImageList ElementImages;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.ComboBoxEdit Alignment;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.SpinEdit RightIndent;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.SpinEdit LeftIndent;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.CheckEdit StartFromNewPage;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.SpinEdit SpaceAfter;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.SpinEdit SpaceBefore;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit LineSpacing;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CheckEdit MinistryAutoHeader;
        private DevExpress.XtraEditors.SpinEdit MinistryAutoHeaderFontSize;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.CheckEdit UpperFirstLetterLegalActType;
        private DevExpress.XtraEditors.LabelControl labelControl96;
        private DevExpress.XtraEditors.LabelControl labelControl97;
        private DevExpress.XtraEditors.LabelControl labelControl95;
        private DevExpress.XtraEditors.FontEdit FontFamily;
        private DevExpress.XtraEditors.LabelControl labelControl81;
        private DevExpress.XtraEditors.SpinEdit FontSize;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.FontEdit HeaderFontFamily;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SpinEdit HeaderFontSize;
    }
}
