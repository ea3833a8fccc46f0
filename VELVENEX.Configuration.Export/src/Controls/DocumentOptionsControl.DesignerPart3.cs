namespace VELVENEX.Configuration.Export.Controls {
	partial class DocumentOptionsControl {

		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentOptionsControl));
			this.LegalActTitleFontFamily.Name = "LegalActTitleFontFamily";
			this.LegalActTitleFontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActTitleFontFamily.Size = new System.Drawing.Size(208, 20);
			this.LegalActTitleFontFamily.TabIndex = 104;
			this.LegalActTitleFontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl86
			// 
			this.labelControl86.Location = new System.Drawing.Point(182, 243);
			this.labelControl86.Name = "labelControl86";
			this.labelControl86.Size = new System.Drawing.Size(10, 13);
			this.labelControl86.TabIndex = 106;
			this.labelControl86.Text = "pt";
			// 
			// LegalActTitleFontSize
			// 
			this.LegalActTitleFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.LegalActTitleFontSize.Location = new System.Drawing.Point(118, 240);
			this.LegalActTitleFontSize.Name = "LegalActTitleFontSize";
			this.LegalActTitleFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegalActTitleFontSize.Properties.IsFloatValue = false;
			this.LegalActTitleFontSize.Properties.Mask.EditMask = "N00";
			this.LegalActTitleFontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.LegalActTitleFontSize.Size = new System.Drawing.Size(55, 20);
			this.LegalActTitleFontSize.TabIndex = 105;
			this.LegalActTitleFontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl55
			// 
			this.labelControl55.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl55.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl55.Appearance.Options.UseFont = true;
			this.labelControl55.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl55.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
			this.labelControl55.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl55.LineVisible = true;
			this.labelControl55.Location = new System.Drawing.Point(5, 119);
			this.labelControl55.Name = "labelControl55";
			this.labelControl55.Size = new System.Drawing.Size(543, 13);
			this.labelControl55.TabIndex = 78;
			this.labelControl55.Text = "Odstępy";
			// 
			// Title_SpaceBefore
			// 
			this.Title_SpaceBefore.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.Title_SpaceBefore.Location = new System.Drawing.Point(118, 138);
			this.Title_SpaceBefore.Name = "Title_SpaceBefore";
			this.Title_SpaceBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.Title_SpaceBefore.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.Title_SpaceBefore.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.Title_SpaceBefore.Size = new System.Drawing.Size(74, 20);
			this.Title_SpaceBefore.TabIndex = 79;
			this.Title_SpaceBefore.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl56
			// 
			this.labelControl56.Location = new System.Drawing.Point(16, 141);
			this.labelControl56.Name = "labelControl56";
			this.labelControl56.Size = new System.Drawing.Size(31, 13);
			this.labelControl56.TabIndex = 80;
			this.labelControl56.Text = "Przed:";
			// 
			// Title_LineSpacing
			// 
			this.Title_LineSpacing.Location = new System.Drawing.Point(293, 166);
			this.Title_LineSpacing.Name = "Title_LineSpacing";
			this.Title_LineSpacing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.Title_LineSpacing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.Title_LineSpacing.ShowToolTips = false;
			this.Title_LineSpacing.Size = new System.Drawing.Size(132, 20);
			this.Title_LineSpacing.TabIndex = 84;
			this.Title_LineSpacing.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// Title_SpaceAfter
			// 
			this.Title_SpaceAfter.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.Title_SpaceAfter.Location = new System.Drawing.Point(118, 164);
			this.Title_SpaceAfter.Name = "Title_SpaceAfter";
			this.Title_SpaceAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.Title_SpaceAfter.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.Title_SpaceAfter.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.Title_SpaceAfter.Size = new System.Drawing.Size(74, 20);
			this.Title_SpaceAfter.TabIndex = 81;
			this.Title_SpaceAfter.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl57
			// 
			this.labelControl57.Location = new System.Drawing.Point(241, 169);
			this.labelControl57.Name = "labelControl57";
			this.labelControl57.Size = new System.Drawing.Size(46, 13);
			this.labelControl57.TabIndex = 83;
			this.labelControl57.Text = "Interlinia:";
			// 
			// labelControl58
			// 
			this.labelControl58.Location = new System.Drawing.Point(16, 167);
			this.labelControl58.Name = "labelControl58";
			this.labelControl58.Size = new System.Drawing.Size(16, 13);
			this.labelControl58.TabIndex = 82;
			this.labelControl58.Text = "Po:";
			// 
			// labelControl47
			// 
			this.labelControl47.Location = new System.Drawing.Point(16, 89);
			this.labelControl47.Name = "labelControl47";
			this.labelControl47.Size = new System.Drawing.Size(64, 13);
			this.labelControl47.TabIndex = 38;
			this.labelControl47.Text = "Wyrównanie:";
			// 
			// Title_Alignment
			// 
			this.Title_Alignment.Location = new System.Drawing.Point(118, 86);
			this.Title_Alignment.Name = "Title_Alignment";
			this.Title_Alignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.Title_Alignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.Title_Alignment.ShowToolTips = false;
			this.Title_Alignment.Size = new System.Drawing.Size(132, 20);
			this.Title_Alignment.TabIndex = 37;
			this.Title_Alignment.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// Title_IsCaps
			// 
			this.Title_IsCaps.Location = new System.Drawing.Point(116, 60);
			this.Title_IsCaps.Name = "Title_IsCaps";
			this.Title_IsCaps.Properties.Caption = "";
			this.Title_IsCaps.Size = new System.Drawing.Size(25, 19);
			this.Title_IsCaps.TabIndex = 36;
			this.Title_IsCaps.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// Title_IsBold
			// 
			this.Title_IsBold.Location = new System.Drawing.Point(116, 35);
			this.Title_IsBold.Name = "Title_IsBold";
			this.Title_IsBold.Properties.Caption = "";
			this.Title_IsBold.Size = new System.Drawing.Size(25, 19);
			this.Title_IsBold.TabIndex = 34;
			this.Title_IsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl45
			// 
			this.labelControl45.Location = new System.Drawing.Point(16, 62);
			this.labelControl45.Name = "labelControl45";
			this.labelControl45.Size = new System.Drawing.Size(95, 13);
			this.labelControl45.TabIndex = 35;
			this.labelControl45.Text = "Wszystkie wersaliki:";
			// 
			// labelControl46
			// 
			this.labelControl46.Location = new System.Drawing.Point(17, 37);
			this.labelControl46.Name = "labelControl46";
			this.labelControl46.Size = new System.Drawing.Size(71, 13);
			this.labelControl46.TabIndex = 33;
			this.labelControl46.Text = "Wytłuszczony:";
			// 
			// grDateOptions
			// 
			this.grDateOptions.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.grDateOptions.AppearanceCaption.Options.UseFont = true;
			this.grDateOptions.CaptionImage = ((global::System.Drawing.Image)(resources.GetObject("grDateOptions.CaptionImage")));
			this.grDateOptions.Controls.Add(this.labelControl89);
			this.grDateOptions.Controls.Add(this.labelControl90);
			this.grDateOptions.Controls.Add(this.labelControl84);
			this.grDateOptions.Controls.Add(this.LegalActDateFontFamily);
			this.grDateOptions.Controls.Add(this.labelControl83);
			this.grDateOptions.Controls.Add(this.LegalActDateFontSize);
			this.grDateOptions.Controls.Add(this.DateOptions_WithoutYearWhenDateIsEmpty);
			this.grDateOptions.Controls.Add(this.DateOptions_YearShortcut);
			this.grDateOptions.Controls.Add(this.labelControl25);
			this.grDateOptions.Controls.Add(this.DateOptions_SpaceAfter);
			this.grDateOptions.Controls.Add(this.labelControl24);
			this.grDateOptions.Controls.Add(this.DateOptions_SpaceBefore);
			this.grDateOptions.Controls.Add(this.labelControl23);
			this.grDateOptions.Controls.Add(this.DateOptions_ShowAlways);
			this.grDateOptions.Controls.Add(this.labelControl18);
			this.grDateOptions.Controls.Add(this.DateOptions_IsCaps);
			this.grDateOptions.Controls.Add(this.DateOptions_IsBold);
			this.grDateOptions.Controls.Add(this.labelControl19);
			this.grDateOptions.Controls.Add(this.labelControl20);
			this.grDateOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.grDateOptions.Location = new System.Drawing.Point(0, 575);
			this.grDateOptions.Margin = new System.Windows.Forms.Padding(0);
			this.grDateOptions.Name = "grDateOptions";
			this.grDateOptions.Size = new System.Drawing.Size(561, 192);
			this.grDateOptions.TabIndex = 30;
			this.grDateOptions.Text = "Data aktu";
			// 
			// labelControl89
			// 
			this.labelControl89.Location = new System.Drawing.Point(16, 163);
			this.labelControl89.Name = "labelControl89";
			this.labelControl89.Size = new System.Drawing.Size(42, 13);
			this.labelControl89.TabIndex = 111;
			this.labelControl89.Text = "Rozmiar:";
			// 
			// labelControl90
			// 
			this.labelControl90.Location = new System.Drawing.Point(16, 137);
			this.labelControl90.Name = "labelControl90";
			this.labelControl90.Size = new System.Drawing.Size(46, 13);
			this.labelControl90.TabIndex = 110;
			this.labelControl90.Text = "Czcionka:";
			// 
			// labelControl84
			// 
			this.labelControl84.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl84.Appearance.Options.UseFont = true;
			this.labelControl84.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl84.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
			this.labelControl84.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl84.LineVisible = true;
			this.labelControl84.Location = new System.Drawing.Point(5, 115);
			this.labelControl84.Name = "labelControl84";
			this.labelControl84.Size = new System.Drawing.Size(526, 13);
			this.labelControl84.TabIndex = 103;
			this.labelControl84.Text = "Czcionka";
			// 
			// LegalActDateFontFamily
			// 
			this.LegalActDateFontFamily.EditValue = "Arial";
			this.LegalActDateFontFamily.Location = new System.Drawing.Point(118, 134);
			this.LegalActDateFontFamily.Name = "LegalActDateFontFamily";
			this.LegalActDateFontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActDateFontFamily.Size = new System.Drawing.Size(208, 20);
			this.LegalActDateFontFamily.TabIndex = 100;
			this.LegalActDateFontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl83
			// 
			this.labelControl83.Location = new System.Drawing.Point(182, 163);
			this.labelControl83.Name = "labelControl83";
			this.labelControl83.Size = new System.Drawing.Size(10, 13);
			this.labelControl83.TabIndex = 102;
			this.labelControl83.Text = "pt";
			// 
			// LegalActDateFontSize
			// 
			this.LegalActDateFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.LegalActDateFontSize.Location = new System.Drawing.Point(118, 160);
			this.LegalActDateFontSize.Name = "LegalActDateFontSize";
			this.LegalActDateFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegalActDateFontSize.Properties.IsFloatValue = false;
			this.LegalActDateFontSize.Properties.Mask.EditMask = "N00";
			this.LegalActDateFontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.LegalActDateFontSize.Size = new System.Drawing.Size(55, 20);
			this.LegalActDateFontSize.TabIndex = 101;
			this.LegalActDateFontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// DateOptions_WithoutYearWhenDateIsEmpty
			// 
			this.DateOptions_WithoutYearWhenDateIsEmpty.Location = new System.Drawing.Point(310, 79);
			this.DateOptions_WithoutYearWhenDateIsEmpty.MenuManager = this.barManager;
			this.DateOptions_WithoutYearWhenDateIsEmpty.Name = "DateOptions_WithoutYearWhenDateIsEmpty";
			this.DateOptions_WithoutYearWhenDateIsEmpty.Properties.Appearance.Options.UseTextOptions = true;
			this.DateOptions_WithoutYearWhenDateIsEmpty.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.DateOptions_WithoutYearWhenDateIsEmpty.Properties.Caption = "Nie pokazuj roku jeżeli data jest pusta";
			this.DateOptions_WithoutYearWhenDateIsEmpty.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.DateOptions_WithoutYearWhenDateIsEmpty.Size = new System.Drawing.Size(142, 30);
			this.DateOptions_WithoutYearWhenDateIsEmpty.TabIndex = 43;
			this.DateOptions_WithoutYearWhenDateIsEmpty.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// DateOptions_YearShortcut
			// 
			this.DateOptions_YearShortcut.Location = new System.Drawing.Point(312, 54);
			this.DateOptions_YearShortcut.Name = "DateOptions_YearShortcut";
			this.DateOptions_YearShortcut.Properties.Caption = "'rok' zamiast 'r.':";
			this.DateOptions_YearShortcut.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.DateOptions_YearShortcut.Size = new System.Drawing.Size(140, 19);
			this.DateOptions_YearShortcut.TabIndex = 42;
			this.DateOptions_YearShortcut.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl25
			// 
			this.labelControl25.Location = new System.Drawing.Point(175, 83);
			this.labelControl25.Name = "labelControl25";
			this.labelControl25.Size = new System.Drawing.Size(16, 13);
			this.labelControl25.TabIndex = 40;
			this.labelControl25.Text = "Po:";
			// 
			// DateOptions_SpaceAfter
			// 
			this.DateOptions_SpaceAfter.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.DateOptions_SpaceAfter.Location = new System.Drawing.Point(237, 78);
			this.DateOptions_SpaceAfter.Name = "DateOptions_SpaceAfter";
			this.DateOptions_SpaceAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.DateOptions_SpaceAfter.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.DateOptions_SpaceAfter.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.DateOptions_SpaceAfter.Size = new System.Drawing.Size(55, 20);
			this.DateOptions_SpaceAfter.TabIndex = 39;
			this.DateOptions_SpaceAfter.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl24
			// 
			this.labelControl24.Location = new System.Drawing.Point(175, 57);
			this.labelControl24.Name = "labelControl24";
			this.labelControl24.Size = new System.Drawing.Size(31, 13);
			this.labelControl24.TabIndex = 38;
			this.labelControl24.Text = "Przed:";
			// 
			// DateOptions_SpaceBefore
			// 
			this.DateOptions_SpaceBefore.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.DateOptions_SpaceBefore.Location = new System.Drawing.Point(237, 52);
			this.DateOptions_SpaceBefore.Name = "DateOptions_SpaceBefore";
			this.DateOptions_SpaceBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.DateOptions_SpaceBefore.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.DateOptions_SpaceBefore.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.DateOptions_SpaceBefore.Size = new System.Drawing.Size(55, 20);
			this.DateOptions_SpaceBefore.TabIndex = 35;
			this.DateOptions_SpaceBefore.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl23
			// 
			this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl23.Appearance.Options.UseFont = true;
			this.labelControl23.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl23.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
			this.labelControl23.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl23.LineVisible = true;
			this.labelControl23.Location = new System.Drawing.Point(170, 32);
			this.labelControl23.Name = "labelControl23";
			this.labelControl23.Size = new System.Drawing.Size(266, 13);
			this.labelControl23.TabIndex = 36;
			this.labelControl23.Text = "Odstępy";
			// 
			// DateOptions_ShowAlways
			// 
			this.DateOptions_ShowAlways.Location = new System.Drawing.Point(115, 79);
			this.DateOptions_ShowAlways.Name = "DateOptions_ShowAlways";
			this.DateOptions_ShowAlways.Properties.Caption = "";
			this.DateOptions_ShowAlways.Size = new System.Drawing.Size(35, 19);
			this.DateOptions_ShowAlways.TabIndex = 34;
			this.DateOptions_ShowAlways.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl18
			// 
			this.labelControl18.Location = new System.Drawing.Point(16, 84);
			this.labelControl18.Name = "labelControl18";
			this.labelControl18.Size = new System.Drawing.Size(80, 13);
			this.labelControl18.TabIndex = 33;
			this.labelControl18.Text = "Zawsze pokazuj:";
			// 
			// DateOptions_IsCaps
			// 
			this.DateOptions_IsCaps.Location = new System.Drawing.Point(115, 54);
			this.DateOptions_IsCaps.Name = "DateOptions_IsCaps";
			this.DateOptions_IsCaps.Properties.Caption = "";
			this.DateOptions_IsCaps.Size = new System.Drawing.Size(35, 19);
			this.DateOptions_IsCaps.TabIndex = 32;
			this.DateOptions_IsCaps.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// DateOptions_IsBold
			// 
			this.DateOptions_IsBold.Location = new System.Drawing.Point(115, 29);
			this.DateOptions_IsBold.Name = "DateOptions_IsBold";
			this.DateOptions_IsBold.Properties.Caption = "";
			this.DateOptions_IsBold.Size = new System.Drawing.Size(35, 19);
			this.DateOptions_IsBold.TabIndex = 30;
			this.DateOptions_IsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl19
			// 
			this.labelControl19.Location = new System.Drawing.Point(16, 59);
			this.labelControl19.Name = "labelControl19";
			this.labelControl19.Size = new System.Drawing.Size(95, 13);
			this.labelControl19.TabIndex = 31;
			this.labelControl19.Text = "Wszystkie wersaliki:";
			// 
			// labelControl20
			// 
			this.labelControl20.Location = new System.Drawing.Point(16, 34);
			this.labelControl20.Name = "labelControl20";
			this.labelControl20.Size = new System.Drawing.Size(71, 13);
			this.labelControl20.TabIndex = 29;
			this.labelControl20.Text = "Wytłuszczony:";
			// 
			// grNumberOptions
			// 
			this.grNumberOptions.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.grNumberOptions.AppearanceCaption.Options.UseFont = true;
			this.grNumberOptions.CaptionImage = ((global::System.Drawing.Image)(resources.GetObject("grNumberOptions.CaptionImage")));
			this.grNumberOptions.Controls.Add(this.labelControl91);
			this.grNumberOptions.Controls.Add(this.labelControl92);
			this.grNumberOptions.Controls.Add(this.labelControl66);
			this.grNumberOptions.Controls.Add(this.LegalActNumberFontFamily);
			this.grNumberOptions.Controls.Add(this.labelControl67);
			this.grNumberOptions.Controls.Add(this.LegalActNumberFontSize);
			this.grNumberOptions.Controls.Add(this.NumberOptions_DontShowPrefix);
			this.grNumberOptions.Controls.Add(this.labelControl8);
			this.grNumberOptions.Controls.Add(this.NumberOptions_NumberPosition);
			this.grNumberOptions.Controls.Add(this.NumberOptions_ShowAlways);
			this.grNumberOptions.Controls.Add(this.labelControl15);
			this.grNumberOptions.Controls.Add(this.NumberOptions_IsCaps);
			this.grNumberOptions.Controls.Add(this.NumberOptions_IsBold);
			this.grNumberOptions.Controls.Add(this.labelControl16);
			this.grNumberOptions.Controls.Add(this.labelControl17);
			this.grNumberOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.grNumberOptions.Location = new System.Drawing.Point(0, 361);
			this.grNumberOptions.Name = "grNumberOptions";
			this.grNumberOptions.Size = new System.Drawing.Size(561, 214);
			this.grNumberOptions.TabIndex = 29;
			this.grNumberOptions.Text = "Numer aktu";
			// 
			// labelControl91
			// 
			this.labelControl91.Location = new System.Drawing.Point(17, 183);
			this.labelControl91.Name = "labelControl91";
			this.labelControl91.Size = new System.Drawing.Size(42, 13);
			this.labelControl91.TabIndex = 113;
			this.labelControl91.Text = "Rozmiar:";
			// 
			// labelControl92
			// 
			this.labelControl92.Location = new System.Drawing.Point(17, 157);
			this.labelControl92.Name = "labelControl92";
			this.labelControl92.Size = new System.Drawing.Size(46, 13);
			this.labelControl92.TabIndex = 112;
			this.labelControl92.Text = "Czcionka:";
			// 
			// labelControl66
			// 
			this.labelControl66.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl66.Appearance.Options.UseFont = true;
			this.labelControl66.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl66.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
			this.labelControl66.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl66.LineVisible = true;
			this.labelControl66.Location = new System.Drawing.Point(5, 135);
			this.labelControl66.Name = "labelControl66";
			this.labelControl66.Size = new System.Drawing.Size(526, 13);
			this.labelControl66.TabIndex = 104;
			this.labelControl66.Text = "Czcionka";
			// 
			// LegalActNumberFontFamily
			// 
			this.LegalActNumberFontFamily.EditValue = "Arial";
			this.LegalActNumberFontFamily.Location = new System.Drawing.Point(118, 154);
			this.LegalActNumberFontFamily.Name = "LegalActNumberFontFamily";
			this.LegalActNumberFontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActNumberFontFamily.Size = new System.Drawing.Size(208, 20);
			this.LegalActNumberFontFamily.TabIndex = 97;
			this.LegalActNumberFontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl67
			// 
			this.labelControl67.Location = new System.Drawing.Point(182, 183);
			this.labelControl67.Name = "labelControl67";
			this.labelControl67.Size = new System.Drawing.Size(10, 13);
			this.labelControl67.TabIndex = 99;
			this.labelControl67.Text = "pt";
			// 
			// LegalActNumberFontSize
			// 
			this.LegalActNumberFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.LegalActNumberFontSize.Location = new System.Drawing.Point(118, 180);
			this.LegalActNumberFontSize.Name = "LegalActNumberFontSize";
			this.LegalActNumberFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegalActNumberFontSize.Properties.IsFloatValue = false;
			this.LegalActNumberFontSize.Properties.Mask.EditMask = "N00";
			this.LegalActNumberFontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.LegalActNumberFontSize.Size = new System.Drawing.Size(55, 20);
			this.LegalActNumberFontSize.TabIndex = 98;
			this.LegalActNumberFontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// NumberOptions_DontShowPrefix
			// 
			this.NumberOptions_DontShowPrefix.Location = new System.Drawing.Point(115, 104);
			this.NumberOptions_DontShowPrefix.Name = "NumberOptions_DontShowPrefix";
			this.NumberOptions_DontShowPrefix.Properties.Caption = "";
			this.NumberOptions_DontShowPrefix.Size = new System.Drawing.Size(25, 19);
			this.NumberOptions_DontShowPrefix.TabIndex = 96;
			this.NumberOptions_DontShowPrefix.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl8
			// 
			this.labelControl8.Location = new System.Drawing.Point(16, 106);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(81, 13);
			this.labelControl8.TabIndex = 95;
			this.labelControl8.Text = "Nie pokazuj \"Nr\":";
			// 
			// NumberOptions_NumberPosition
			// 
			this.NumberOptions_NumberPosition.Location = new System.Drawing.Point(159, 32);
			this.NumberOptions_NumberPosition.Name = "NumberOptions_NumberPosition";
			this.NumberOptions_NumberPosition.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.NumberOptions_NumberPosition.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.NumberOptions_NumberPosition.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Pokazuj pomiędzy typem aktu a datą aktu (domyślne):"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Pokazuj nad metryką po lewej stronie:"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Pokazuj pomiędzy datą a tytułem aktu:")});
			this.NumberOptions_NumberPosition.Size = new System.Drawing.Size(293, 79);
			this.NumberOptions_NumberPosition.TabIndex = 94;
			this.NumberOptions_NumberPosition.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// NumberOptions_ShowAlways
			// 
			this.NumberOptions_ShowAlways.Location = new System.Drawing.Point(115, 79);
			this.NumberOptions_ShowAlways.Name = "NumberOptions_ShowAlways";
			this.NumberOptions_ShowAlways.Properties.Caption = "";
			this.NumberOptions_ShowAlways.Size = new System.Drawing.Size(25, 19);
			this.NumberOptions_ShowAlways.TabIndex = 34;
			this.NumberOptions_ShowAlways.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl15
			// 
			this.labelControl15.Location = new System.Drawing.Point(16, 81);
			this.labelControl15.Name = "labelControl15";
			this.labelControl15.Size = new System.Drawing.Size(80, 13);
			this.labelControl15.TabIndex = 33;
			this.labelControl15.Text = "Zawsze pokazuj:";
			// 
			// NumberOptions_IsCaps
			// 
			this.NumberOptions_IsCaps.Location = new System.Drawing.Point(115, 54);
			this.NumberOptions_IsCaps.Name = "NumberOptions_IsCaps";
			this.NumberOptions_IsCaps.Properties.Caption = "";
			this.NumberOptions_IsCaps.Size = new System.Drawing.Size(25, 19);
			this.NumberOptions_IsCaps.TabIndex = 32;
			this.NumberOptions_IsCaps.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// NumberOptions_IsBold
			// 
			this.NumberOptions_IsBold.Location = new System.Drawing.Point(115, 29);
			this.NumberOptions_IsBold.Name = "NumberOptions_IsBold";
			this.NumberOptions_IsBold.Properties.Caption = "";
			this.NumberOptions_IsBold.Size = new System.Drawing.Size(25, 19);
			this.NumberOptions_IsBold.TabIndex = 30;
			this.NumberOptions_IsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl16
			// 
			this.labelControl16.Location = new System.Drawing.Point(16, 57);
			this.labelControl16.Name = "labelControl16";
			this.labelControl16.Size = new System.Drawing.Size(95, 13);
			this.labelControl16.TabIndex = 31;
			this.labelControl16.Text = "Wszystkie wersaliki:";
			// 
			// labelControl17
			// 
			this.labelControl17.Location = new System.Drawing.Point(16, 32);
			this.labelControl17.Name = "labelControl17";
			this.labelControl17.Size = new System.Drawing.Size(71, 13);
			this.labelControl17.TabIndex = 29;
			this.labelControl17.Text = "Wytłuszczony:";
			// 
			// grLegislativeBodyOptions
			// 
			this.grLegislativeBodyOptions.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.grLegislativeBodyOptions.AppearanceCaption.Options.UseFont = true;
			this.grLegislativeBodyOptions.CaptionImage = ((global::System.Drawing.Image)(resources.GetObject("grLegislativeBodyOptions.CaptionImage")));
			this.grLegislativeBodyOptions.Controls.Add(this.labelControl93);
			this.grLegislativeBodyOptions.Controls.Add(this.labelControl94);
			this.grLegislativeBodyOptions.Controls.Add(this.labelControl76);
			this.grLegislativeBodyOptions.Controls.Add(this.LegislativeBodyFontFamily);
			this.grLegislativeBodyOptions.Controls.Add(this.labelControl82);
			this.grLegislativeBodyOptions.Controls.Add(this.LegislativeBodyFontSize);
			this.grLegislativeBodyOptions.Controls.Add(this.LegislativeBodyOptions_AdditionalBreakLine);
			this.grLegislativeBodyOptions.Controls.Add(this.LegislativeBodyOptions_Visible);
			this.grLegislativeBodyOptions.Controls.Add(this.labelControl14);
			this.grLegislativeBodyOptions.Controls.Add(this.LegislativeBodyOptions_IsCaps);
			this.grLegislativeBodyOptions.Controls.Add(this.LegislativeBodyOptions_IsBold);
			this.grLegislativeBodyOptions.Controls.Add(this.labelControl12);
			this.grLegislativeBodyOptions.Controls.Add(this.labelControl13);
			this.grLegislativeBodyOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.grLegislativeBodyOptions.Location = new System.Drawing.Point(0, 160);
			this.grLegislativeBodyOptions.Name = "grLegislativeBodyOptions";
			this.grLegislativeBodyOptions.Size = new System.Drawing.Size(561, 201);
			this.grLegislativeBodyOptions.TabIndex = 28;
			this.grLegislativeBodyOptions.Text = "Organ wydający";
			// 
			// labelControl93
			// 
			this.labelControl93.Location = new System.Drawing.Point(15, 165);
			this.labelControl93.Name = "labelControl93";
			this.labelControl93.Size = new System.Drawing.Size(42, 13);
			this.labelControl93.TabIndex = 115;
			this.labelControl93.Text = "Rozmiar:";
			// 
			// labelControl94
			// 
			this.labelControl94.Location = new System.Drawing.Point(15, 139);
			this.labelControl94.Name = "labelControl94";
			this.labelControl94.Size = new System.Drawing.Size(46, 13);
			this.labelControl94.TabIndex = 114;
			this.labelControl94.Text = "Czcionka:";
			// 
			// labelControl76
			// 
			this.labelControl76.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl76.Appearance.Options.UseFont = true;
			this.labelControl76.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl76.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
			this.labelControl76.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl76.LineVisible = true;
			this.labelControl76.Location = new System.Drawing.Point(5, 117);
			this.labelControl76.Name = "labelControl76";
			this.labelControl76.Size = new System.Drawing.Size(526, 13);
			this.labelControl76.TabIndex = 105;
			this.labelControl76.Text = "Czcionka";
			// 
			// LegislativeBodyFontFamily
			// 
			this.LegislativeBodyFontFamily.EditValue = "Arial";
			this.LegislativeBodyFontFamily.Location = new System.Drawing.Point(118, 136);
			this.LegislativeBodyFontFamily.Name = "LegislativeBodyFontFamily";
			this.LegislativeBodyFontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegislativeBodyFontFamily.Size = new System.Drawing.Size(208, 20);
			this.LegislativeBodyFontFamily.TabIndex = 37;
			this.LegislativeBodyFontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl82
			// 
			this.labelControl82.Location = new System.Drawing.Point(182, 165);
			this.labelControl82.Name = "labelControl82";
			this.labelControl82.Size = new System.Drawing.Size(10, 13);
			this.labelControl82.TabIndex = 39;
			this.labelControl82.Text = "pt";
			// 
			// LegislativeBodyFontSize
			// 
			this.LegislativeBodyFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.LegislativeBodyFontSize.Location = new System.Drawing.Point(118, 162);
			this.LegislativeBodyFontSize.Name = "LegislativeBodyFontSize";
			this.LegislativeBodyFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegislativeBodyFontSize.Properties.IsFloatValue = false;
			this.LegislativeBodyFontSize.Properties.Mask.EditMask = "N00";
			this.LegislativeBodyFontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.LegislativeBodyFontSize.Size = new System.Drawing.Size(55, 20);
			this.LegislativeBodyFontSize.TabIndex = 38;
			this.LegislativeBodyFontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegislativeBodyOptions_AdditionalBreakLine
			// 
			this.LegislativeBodyOptions_AdditionalBreakLine.Location = new System.Drawing.Point(183, 29);
			this.LegislativeBodyOptions_AdditionalBreakLine.Name = "LegislativeBodyOptions_AdditionalBreakLine";
			this.LegislativeBodyOptions_AdditionalBreakLine.Properties.Appearance.Options.UseTextOptions = true;
			this.LegislativeBodyOptions_AdditionalBreakLine.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.LegislativeBodyOptions_AdditionalBreakLine.Properties.Caption = "Zwiększ odstęp pomiędzy typem aktu a organem wydającym:";
			this.LegislativeBodyOptions_AdditionalBreakLine.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.LegislativeBodyOptions_AdditionalBreakLine.Size = new System.Drawing.Size(208, 30);
			this.LegislativeBodyOptions_AdditionalBreakLine.TabIndex = 36;
			this.LegislativeBodyOptions_AdditionalBreakLine.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegislativeBodyOptions_Visible
			// 
			this.LegislativeBodyOptions_Visible.Location = new System.Drawing.Point(115, 79);
			this.LegislativeBodyOptions_Visible.Name = "LegislativeBodyOptions_Visible";
			this.LegislativeBodyOptions_Visible.Properties.Caption = "";
			this.LegislativeBodyOptions_Visible.Size = new System.Drawing.Size(32, 19);
			this.LegislativeBodyOptions_Visible.TabIndex = 34;
			this.LegislativeBodyOptions_Visible.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl14
			// 
			this.labelControl14.Location = new System.Drawing.Point(16, 84);
			this.labelControl14.Name = "labelControl14";
			this.labelControl14.Size = new System.Drawing.Size(50, 13);
			this.labelControl14.TabIndex = 33;
			this.labelControl14.Text = "Widoczny:";
			// 
			// LegislativeBodyOptions_IsCaps
			// 
			this.LegislativeBodyOptions_IsCaps.Location = new System.Drawing.Point(115, 54);
			this.LegislativeBodyOptions_IsCaps.Name = "LegislativeBodyOptions_IsCaps";
			this.LegislativeBodyOptions_IsCaps.Properties.Caption = "";
			this.LegislativeBodyOptions_IsCaps.Size = new System.Drawing.Size(32, 19);
			this.LegislativeBodyOptions_IsCaps.TabIndex = 32;
			this.LegislativeBodyOptions_IsCaps.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegislativeBodyOptions_IsBold
			// 
			this.LegislativeBodyOptions_IsBold.Location = new System.Drawing.Point(115, 29);
			this.LegislativeBodyOptions_IsBold.Name = "LegislativeBodyOptions_IsBold";
			this.LegislativeBodyOptions_IsBold.Properties.Caption = "";
			this.LegislativeBodyOptions_IsBold.Size = new System.Drawing.Size(32, 19);
			this.LegislativeBodyOptions_IsBold.TabIndex = 30;
			this.LegislativeBodyOptions_IsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl12
			// 
			this.labelControl12.Location = new System.Drawing.Point(16, 59);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(95, 13);
			this.labelControl12.TabIndex = 31;
			this.labelControl12.Text = "Wszystkie wersaliki:";
			// 
			// labelControl13
			// 
			this.labelControl13.Location = new System.Drawing.Point(16, 34);
			this.labelControl13.Name = "labelControl13";
			this.labelControl13.Size = new System.Drawing.Size(71, 13);
			this.labelControl13.TabIndex = 29;
			this.labelControl13.Text = "Wytłuszczony:";
			// 
			// grLegalActTypeOptions
			// 
			this.grLegalActTypeOptions.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.grLegalActTypeOptions.AppearanceCaption.Options.UseFont = true;
			this.grLegalActTypeOptions.CaptionImage = ((global::System.Drawing.Image)(resources.GetObject("grLegalActTypeOptions.CaptionImage")));
			this.grLegalActTypeOptions.Controls.Add(this.labelControl96);
			this.grLegalActTypeOptions.Controls.Add(this.labelControl97);
			this.grLegalActTypeOptions.Controls.Add(this.labelControl95);
			this.grLegalActTypeOptions.Controls.Add(this.LegalActTypeFontFamily);
			this.grLegalActTypeOptions.Controls.Add(this.labelControl81);
			this.grLegalActTypeOptions.Controls.Add(this.LegalActTypeFontSize);
			this.grLegalActTypeOptions.Controls.Add(this.LegalActTypeOptions_IsBold);
			this.grLegalActTypeOptions.Controls.Add(this.LegalActTypeOptions_IsCaps);
			this.grLegalActTypeOptions.Controls.Add(this.labelControl11);
			this.grLegalActTypeOptions.Controls.Add(this.labelControl10);
			this.grLegalActTypeOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.grLegalActTypeOptions.Location = new System.Drawing.Point(0, 0);
			this.grLegalActTypeOptions.Name = "grLegalActTypeOptions";
			this.grLegalActTypeOptions.Size = new System.Drawing.Size(561, 160);
			this.grLegalActTypeOptions.TabIndex = 27;
			this.grLegalActTypeOptions.Text = "Typ aktu";
			// 
			// labelControl96
			// 
			this.labelControl96.Location = new System.Drawing.Point(17, 129);
			this.labelControl96.Name = "labelControl96";
			this.labelControl96.Size = new System.Drawing.Size(42, 13);
			this.labelControl96.TabIndex = 117;
			this.labelControl96.Text = "Rozmiar:";
			// 
			// labelControl97
			// 
			this.labelControl97.Location = new System.Drawing.Point(17, 103);
			this.labelControl97.Name = "labelControl97";
			this.labelControl97.Size = new System.Drawing.Size(46, 13);
			this.labelControl97.TabIndex = 116;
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
			this.labelControl95.Location = new System.Drawing.Point(5, 81);
			this.labelControl95.Name = "labelControl95";
			this.labelControl95.Size = new System.Drawing.Size(526, 13);
			this.labelControl95.TabIndex = 106;
			this.labelControl95.Text = "Czcionka";
			// 
			// LegalActTypeFontFamily
			// 
			this.LegalActTypeFontFamily.EditValue = "Arial";
			this.LegalActTypeFontFamily.Location = new System.Drawing.Point(118, 100);
			this.LegalActTypeFontFamily.Name = "LegalActTypeFontFamily";
			this.LegalActTypeFontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActTypeFontFamily.Size = new System.Drawing.Size(208, 20);
			this.LegalActTypeFontFamily.TabIndex = 29;
			this.LegalActTypeFontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl81
			// 
			this.labelControl81.Location = new System.Drawing.Point(182, 129);
			this.labelControl81.Name = "labelControl81";
			this.labelControl81.Size = new System.Drawing.Size(10, 13);
			this.labelControl81.TabIndex = 31;
			this.labelControl81.Text = "pt";
			// 
			// LegalActTypeFontSize
			// 
			this.LegalActTypeFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.LegalActTypeFontSize.Location = new System.Drawing.Point(118, 126);
			this.LegalActTypeFontSize.Name = "LegalActTypeFontSize";
			this.LegalActTypeFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegalActTypeFontSize.Properties.IsFloatValue = false;
			this.LegalActTypeFontSize.Properties.Mask.EditMask = "N00";
			this.LegalActTypeFontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.LegalActTypeFontSize.Size = new System.Drawing.Size(55, 20);
			this.LegalActTypeFontSize.TabIndex = 30;
			this.LegalActTypeFontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegalActTypeOptions_IsBold
			// 
			this.LegalActTypeOptions_IsBold.Location = new System.Drawing.Point(116, 29);
			this.LegalActTypeOptions_IsBold.Name = "LegalActTypeOptions_IsBold";
			this.LegalActTypeOptions_IsBold.Properties.Caption = "";
		}

	}

}
