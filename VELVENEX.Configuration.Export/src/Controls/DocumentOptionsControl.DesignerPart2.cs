/*
 * Sets the layout, default values and limits of the document option editors, and wires their edits
 * to OnEditValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace VELVENEX.Configuration.Export.Controls
{
    public partial class DocumentOptionsControl : ElementFormatingControlBase
    {
		#region InitializeComponentPart2

		/// <summary>
		/// The resource manager supplies the caption images for the group panels.
		/// </summary>
		private void InitializeComponentPart2() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VELVENEX.Configuration.Export.Controls.DocumentOptionsControl));
			((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.Footer_FontSize.Properties)).Mask.EditMask = "N00";
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.Footer_FontSize.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.Footer_FontSize.Size = new System.Drawing.Size(55, 20);
			this.Footer_FontSize.TabIndex = 69;
			this.Footer_FontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl51.Location = new System.Drawing.Point(18, 53);
			this.labelControl51.Name = "labelControl51";
			this.labelControl51.Size = new System.Drawing.Size(42, 13);
			this.labelControl51.TabIndex = 70;
			this.labelControl51.Text = "Rozmiar:";
			this.labelControl50.Location = new System.Drawing.Point(18, 27);
			this.labelControl50.Name = "labelControl50";
			this.labelControl50.Size = new System.Drawing.Size(46, 13);
			this.labelControl50.TabIndex = 68;
			this.labelControl50.Text = "Czcionka:";
			this.Footer_FontFamily.EditValue = "Arial";
			this.Footer_FontFamily.Location = new System.Drawing.Point(182, 24);
			this.Footer_FontFamily.Name = "Footer_FontFamily";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.Footer_FontFamily.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.Footer_FontFamily.Size = new System.Drawing.Size(208, 20);
			this.Footer_FontFamily.TabIndex = 67;
			this.Footer_FontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl49.Location = new System.Drawing.Point(243, 53);
			this.labelControl49.Name = "labelControl49";
			this.labelControl49.Size = new System.Drawing.Size(10, 13);
			this.labelControl49.TabIndex = 71;
			this.labelControl49.Text = "pt";
			this.Footer_ShowPageTotal.Location = new System.Drawing.Point(16, 151);
			this.Footer_ShowPageTotal.Name = "Footer_ShowPageTotal";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.Footer_ShowPageTotal.Properties)).Caption = "Pokaż ilość stron:";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.Footer_ShowPageTotal.Properties)).GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.Footer_ShowPageTotal.Size = new System.Drawing.Size(223, 19);
			this.Footer_ShowPageTotal.TabIndex = 83;
			this.Footer_ShowPageTotal.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.Footer_IdVisible.Location = new System.Drawing.Point(16, 76);
			this.Footer_IdVisible.Name = "Footer_IdVisible";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.Footer_IdVisible.Properties)).Caption = "Pokaż numer ID:";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.Footer_IdVisible.Properties)).GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.Footer_IdVisible.Size = new System.Drawing.Size(223, 19);
			this.Footer_IdVisible.TabIndex = 76;
			this.Footer_IdVisible.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl59.Location = new System.Drawing.Point(18, 204);
			this.labelControl59.Name = "labelControl59";
			this.labelControl59.Size = new System.Drawing.Size(128, 13);
			this.labelControl59.TabIndex = 81;
			this.labelControl59.Text = "Początkowy numer strony:";
			this.Footer_StatusVisible.Location = new System.Drawing.Point(16, 101);
			this.Footer_StatusVisible.Name = "Footer_StatusVisible";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.Footer_StatusVisible.Properties)).Caption = "Pokaż status aktu:";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.Footer_StatusVisible.Properties)).GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.Footer_StatusVisible.Size = new System.Drawing.Size(223, 19);
			this.Footer_StatusVisible.TabIndex = 77;
			this.Footer_StatusVisible.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.Footer_PageStartingNumber.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.Footer_PageStartingNumber.Location = new System.Drawing.Point(183, 201);
			this.Footer_PageStartingNumber.Name = "Footer_PageStartingNumber";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.Footer_PageStartingNumber.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.Footer_PageStartingNumber.Properties.IsFloatValue = false;
			((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.Footer_PageStartingNumber.Properties)).Mask.EditMask = "N00";
			this.Footer_PageStartingNumber.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.Footer_PageStartingNumber.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.Footer_PageStartingNumber.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.Footer_PageStartingNumber.Size = new System.Drawing.Size(55, 20);
			this.Footer_PageStartingNumber.TabIndex = 80;
			this.Footer_PageStartingNumber.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.Footer_PageNumberVisible.Location = new System.Drawing.Point(16, 126);
			this.Footer_PageNumberVisible.Name = "Footer_PageNumberVisible";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.Footer_PageNumberVisible.Properties)).Caption = "Pokaż numery stron:";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.Footer_PageNumberVisible.Properties)).GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.Footer_PageNumberVisible.Size = new System.Drawing.Size(223, 19);
			this.Footer_PageNumberVisible.TabIndex = 78;
			this.Footer_PageNumberVisible.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl6.Controls.Add(this.PageSetup_MarginLeft);
			this.panelControl6.Controls.Add(this.labelControl40);
			this.panelControl6.Controls.Add(this.PageSetup_MarginBottom);
			this.panelControl6.Controls.Add(this.labelControl44);
			this.panelControl6.Controls.Add(this.PageSetup_MarginTop);
			this.panelControl6.Controls.Add(this.labelControl43);
			this.panelControl6.Controls.Add(this.labelControl65);
			this.panelControl6.Controls.Add(this.PageSetup_MarginRight);
			this.panelControl6.Controls.Add(this.labelControl64);
			this.panelControl6.Controls.Add(this.labelControl42);
			this.panelControl6.Controls.Add(this.labelControl63);
			this.panelControl6.Controls.Add(this.labelControl41);
			this.panelControl6.Controls.Add(this.labelControl62);
			this.panelControl6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl6.Location = new System.Drawing.Point(0, 241);
			this.panelControl6.Name = "panelControl6";
			this.panelControl6.Padding = new System.Windows.Forms.Padding(5);
			this.panelControl6.Size = new System.Drawing.Size(571, 134);
			this.panelControl6.TabIndex = 95;
			this.PageSetup_MarginLeft.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.PageSetup_MarginLeft.Location = new System.Drawing.Point(182, 24);
			this.PageSetup_MarginLeft.Name = "PageSetup_MarginLeft";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.PageSetup_MarginLeft.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.PageSetup_MarginLeft.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.PageSetup_MarginLeft.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.PageSetup_MarginLeft.Size = new System.Drawing.Size(72, 20);
			this.PageSetup_MarginLeft.TabIndex = 59;
			this.PageSetup_MarginLeft.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl40.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl40.Appearance.Options.UseFont = true;
			this.labelControl40.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl40.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelControl40.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.labelControl40.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
			this.labelControl40.LineVisible = true;
			this.labelControl40.Location = new System.Drawing.Point(5, 5);
			this.labelControl40.Name = "labelControl40";
			this.labelControl40.Size = new System.Drawing.Size(561, 13);
			this.labelControl40.TabIndex = 36;
			this.labelControl40.Text = "Marginesy";
			this.PageSetup_MarginBottom.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.PageSetup_MarginBottom.Location = new System.Drawing.Point(182, 102);
			this.PageSetup_MarginBottom.Name = "PageSetup_MarginBottom";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.PageSetup_MarginBottom.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.PageSetup_MarginBottom.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.PageSetup_MarginBottom.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.PageSetup_MarginBottom.Size = new System.Drawing.Size(72, 20);
			this.PageSetup_MarginBottom.TabIndex = 65;
			this.PageSetup_MarginBottom.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl44.Location = new System.Drawing.Point(18, 105);
			this.labelControl44.Name = "labelControl44";
			this.labelControl44.Size = new System.Drawing.Size(31, 13);
			this.labelControl44.TabIndex = 64;
			this.labelControl44.Text = "Dolny:";
			this.PageSetup_MarginTop.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.PageSetup_MarginTop.Location = new System.Drawing.Point(182, 76);
			this.PageSetup_MarginTop.Name = "PageSetup_MarginTop";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.PageSetup_MarginTop.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.PageSetup_MarginTop.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.PageSetup_MarginTop.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.PageSetup_MarginTop.Size = new System.Drawing.Size(72, 20);
			this.PageSetup_MarginTop.TabIndex = 63;
			this.PageSetup_MarginTop.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl43.Location = new System.Drawing.Point(18, 79);
			this.labelControl43.Name = "labelControl43";
			this.labelControl43.Size = new System.Drawing.Size(33, 13);
			this.labelControl43.TabIndex = 62;
			this.labelControl43.Text = "Górny:";
			this.labelControl65.Location = new System.Drawing.Point(260, 105);
			this.labelControl65.Name = "labelControl65";
			this.labelControl65.Size = new System.Drawing.Size(13, 13);
			this.labelControl65.TabIndex = 89;
			this.labelControl65.Text = "cm";
			this.PageSetup_MarginRight.EditValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.PageSetup_MarginRight.Location = new System.Drawing.Point(182, 50);
			this.PageSetup_MarginRight.Name = "PageSetup_MarginRight";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.PageSetup_MarginRight.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.PageSetup_MarginRight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.PageSetup_MarginRight.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.PageSetup_MarginRight.Size = new System.Drawing.Size(72, 20);
			this.PageSetup_MarginRight.TabIndex = 61;
			this.PageSetup_MarginRight.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl64.Location = new System.Drawing.Point(260, 79);
			this.labelControl64.Name = "labelControl64";
			this.labelControl64.Size = new System.Drawing.Size(13, 13);
			this.labelControl64.TabIndex = 88;
			this.labelControl64.Text = "cm";
			this.labelControl42.Location = new System.Drawing.Point(18, 53);
			this.labelControl42.Name = "labelControl42";
			this.labelControl42.Size = new System.Drawing.Size(34, 13);
			this.labelControl42.TabIndex = 60;
			this.labelControl42.Text = "Prawy:";
			this.labelControl63.Location = new System.Drawing.Point(260, 53);
			this.labelControl63.Name = "labelControl63";
			this.labelControl63.Size = new System.Drawing.Size(13, 13);
			this.labelControl63.TabIndex = 87;
			this.labelControl63.Text = "cm";
			this.labelControl41.Location = new System.Drawing.Point(18, 27);
			this.labelControl41.Name = "labelControl41";
			this.labelControl41.Size = new System.Drawing.Size(29, 13);
			this.labelControl41.TabIndex = 58;
			this.labelControl41.Text = "Lewy:";
			this.labelControl62.Location = new System.Drawing.Point(260, 27);
			this.labelControl62.Name = "labelControl62";
			this.labelControl62.Size = new System.Drawing.Size(13, 13);
			this.labelControl62.TabIndex = 86;
			this.labelControl62.Text = "cm";
			this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl5.Controls.Add(this.labelControl22);
			this.panelControl5.Controls.Add(this.labelControl38);
			this.panelControl5.Controls.Add(this.labelControl39);
			this.panelControl5.Controls.Add(this.PageSetup_PaperSize);
			this.panelControl5.Controls.Add(this.PageSetup_Orientation);
			this.panelControl5.Controls.Add(this.lblPageSetup_Orientation);
			this.panelControl5.Controls.Add(this.PageSetup_ColumnsSpacing);
			this.panelControl5.Controls.Add(this.PageSetup_Columns);
			this.panelControl5.Controls.Add(this.labelControl37);
			this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl5.Location = new System.Drawing.Point(0, 105);
			this.panelControl5.Name = "panelControl5";
			this.panelControl5.Padding = new System.Windows.Forms.Padding(5);
			this.panelControl5.Size = new System.Drawing.Size(571, 136);
			this.panelControl5.TabIndex = 94;
			this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl22.Appearance.Options.UseFont = true;
			this.labelControl22.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl22.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelControl22.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.labelControl22.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
			this.labelControl22.LineVisible = true;
			this.labelControl22.Location = new System.Drawing.Point(5, 5);
			this.labelControl22.Name = "labelControl22";
			this.labelControl22.Size = new System.Drawing.Size(561, 13);
			this.labelControl22.TabIndex = 28;
			this.labelControl22.Text = "Ustawienia strony";
			this.labelControl38.Location = new System.Drawing.Point(18, 30);
			this.labelControl38.Name = "labelControl38";
			this.labelControl38.Size = new System.Drawing.Size(69, 13);
			this.labelControl38.TabIndex = 30;
			this.labelControl38.Text = "Liczba kolumn:";
			this.labelControl39.Location = new System.Drawing.Point(18, 111);
			this.labelControl39.Name = "labelControl39";
			this.labelControl39.Size = new System.Drawing.Size(42, 13);
			this.labelControl39.TabIndex = 35;
			this.labelControl39.Text = "Rozmiar:";
			this.PageSetup_PaperSize.EditValue = "A4";
			this.PageSetup_PaperSize.Location = new System.Drawing.Point(184, 106);
			this.PageSetup_PaperSize.Name = "PageSetup_PaperSize";
			((DevExpress.XtraEditors.Repository.RepositoryItem)(this.PageSetup_PaperSize.Properties)).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.PageSetup_PaperSize.Properties.Columns = 2;
			this.PageSetup_PaperSize.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("A4", "A4"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("A3", "A3")});
			this.PageSetup_PaperSize.Size = new System.Drawing.Size(137, 24);
			this.PageSetup_PaperSize.TabIndex = 34;
			this.PageSetup_PaperSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.PageSetup_Orientation.Location = new System.Drawing.Point(184, 80);
			this.PageSetup_Orientation.Name = "PageSetup_Orientation";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.PageSetup_Orientation.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.PageSetup_Orientation.Properties)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.PageSetup_Orientation.Size = new System.Drawing.Size(133, 20);
			this.PageSetup_Orientation.TabIndex = 33;
			this.PageSetup_Orientation.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.lblPageSetup_Orientation.Location = new System.Drawing.Point(18, 83);
			this.lblPageSetup_Orientation.Name = "lblPageSetup_Orientation";
			this.lblPageSetup_Orientation.Size = new System.Drawing.Size(101, 13);
			this.lblPageSetup_Orientation.TabIndex = 32;
			this.lblPageSetup_Orientation.Text = "Domyślna orientacja:";
			this.PageSetup_ColumnsSpacing.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.PageSetup_ColumnsSpacing.Location = new System.Drawing.Point(184, 54);
			this.PageSetup_ColumnsSpacing.Name = "PageSetup_ColumnsSpacing";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.PageSetup_ColumnsSpacing.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.PageSetup_ColumnsSpacing.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.PageSetup_ColumnsSpacing.Size = new System.Drawing.Size(100, 20);
			this.PageSetup_ColumnsSpacing.TabIndex = 29;
			this.PageSetup_ColumnsSpacing.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.PageSetup_Columns.EditValue = true;
			this.PageSetup_Columns.Location = new System.Drawing.Point(183, 24);
			this.PageSetup_Columns.Name = "PageSetup_Columns";
			((DevExpress.XtraEditors.Repository.RepositoryItem)(this.PageSetup_Columns.Properties)).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.PageSetup_Columns.Properties.Columns = 2;
			this.PageSetup_Columns.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "jedna"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "dwie")});
			this.PageSetup_Columns.Size = new System.Drawing.Size(138, 24);
			this.PageSetup_Columns.TabIndex = 28;
			this.PageSetup_Columns.SelectedIndexChanged += new System.EventHandler(this.PageSetup_Columns_SelectedIndexChanged);
			this.PageSetup_Columns.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl37.Location = new System.Drawing.Point(17, 57);
			this.labelControl37.Name = "labelControl37";
			this.labelControl37.Size = new System.Drawing.Size(163, 13);
			this.labelControl37.TabIndex = 31;
			this.labelControl37.Text = "Odstęp pomiędzy kolumnami (cm):";
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.LegalActFormatting_FontFamily);
			this.panelControl3.Controls.Add(this.labelControl21);
			this.panelControl3.Controls.Add(this.labelControl5);
			this.panelControl3.Controls.Add(this.labelControl4);
			this.panelControl3.Controls.Add(this.LegalActFormatting_Alignment);
			this.panelControl3.Controls.Add(this.LegalActFormatting_FontSize);
			this.panelControl3.Controls.Add(this.labelControl3);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl3.Location = new System.Drawing.Point(0, 0);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Padding = new System.Windows.Forms.Padding(5);
			this.panelControl3.Size = new System.Drawing.Size(571, 105);
			this.panelControl3.TabIndex = 93;
			this.LegalActFormatting_FontFamily.EditValue = "Arial";
			this.LegalActFormatting_FontFamily.Location = new System.Drawing.Point(182, 16);
			this.LegalActFormatting_FontFamily.Name = "LegalActFormatting_FontFamily";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.LegalActFormatting_FontFamily.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActFormatting_FontFamily.Size = new System.Drawing.Size(208, 20);
			this.LegalActFormatting_FontFamily.TabIndex = 7;
			this.LegalActFormatting_FontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl21.Location = new System.Drawing.Point(246, 45);
			this.labelControl21.Name = "labelControl21";
			this.labelControl21.Size = new System.Drawing.Size(10, 13);
			this.labelControl21.TabIndex = 26;
			this.labelControl21.Text = "pt";
			this.labelControl5.Location = new System.Drawing.Point(16, 72);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(64, 13);
			this.labelControl5.TabIndex = 13;
			this.labelControl5.Text = "Wyrównanie:";
			this.labelControl4.Location = new System.Drawing.Point(16, 45);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(42, 13);
			this.labelControl4.TabIndex = 10;
			this.labelControl4.Text = "Rozmiar:";
			this.LegalActFormatting_Alignment.Location = new System.Drawing.Point(182, 69);
			this.LegalActFormatting_Alignment.Name = "LegalActFormatting_Alignment";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.LegalActFormatting_Alignment.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActFormatting_Alignment.Properties.Items.AddRange(new object[] {
            "do lewej",
            "wyjustowany",
            "wyśrodkowany",
            "do prawej"});
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.LegalActFormatting_Alignment.Properties)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.LegalActFormatting_Alignment.ShowToolTips = false;
			this.LegalActFormatting_Alignment.Size = new System.Drawing.Size(132, 20);
			this.LegalActFormatting_Alignment.TabIndex = 12;
			this.LegalActFormatting_Alignment.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.LegalActFormatting_FontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.LegalActFormatting_FontSize.Location = new System.Drawing.Point(182, 42);
			this.LegalActFormatting_FontSize.Name = "LegalActFormatting_FontSize";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.LegalActFormatting_FontSize.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegalActFormatting_FontSize.Properties.IsFloatValue = false;
			((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.LegalActFormatting_FontSize.Properties)).Mask.EditMask = "N00";
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.LegalActFormatting_FontSize.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.LegalActFormatting_FontSize.Size = new System.Drawing.Size(55, 20);
			this.LegalActFormatting_FontSize.TabIndex = 9;
			this.LegalActFormatting_FontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl3.Location = new System.Drawing.Point(16, 19);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(46, 13);
			this.labelControl3.TabIndex = 8;
			this.labelControl3.Text = "Czcionka:";
			this.grLegalActHeaderContainer.Controls.Add(this.xtraScrollableControl1);
			this.grLegalActHeaderContainer.Name = "grLegalActHeaderContainer";
			this.grLegalActHeaderContainer.Size = new System.Drawing.Size(571, 848);
			this.grLegalActHeaderContainer.TabIndex = 1;
			this.xtraScrollableControl1.Controls.Add(this.panelControl2);
			this.xtraScrollableControl1.Controls.Add(this.pnlMetric);
			this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(5);
			this.xtraScrollableControl1.Size = new System.Drawing.Size(571, 848);
			this.xtraScrollableControl1.TabIndex = 26;
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.grStampSettings);
			this.panelControl2.Controls.Add(this.grTitleOptions);
			this.panelControl2.Controls.Add(this.grDateOptions);
			this.panelControl2.Controls.Add(this.grNumberOptions);
			this.panelControl2.Controls.Add(this.grLegislativeBodyOptions);
			this.panelControl2.Controls.Add(this.grLegalActTypeOptions);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl2.Location = new System.Drawing.Point(5, 174);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(561, 1400);
			this.panelControl2.TabIndex = 28;
			this.grStampSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.grStampSettings.AppearanceCaption.Options.UseFont = true;
			this.grStampSettings.CaptionImage = ((System.Drawing.Image)(resources.GetObject("grStampSettings.CaptionImage")));
			this.grStampSettings.Controls.Add(this.labelControl75);
			this.grStampSettings.Controls.Add(this.labelControl73);
			this.grStampSettings.Controls.Add(this.labelControl74);
			this.grStampSettings.Controls.Add(this.labelControl72);
			this.grStampSettings.Controls.Add(this.StampSettings_FontSize);
			this.grStampSettings.Controls.Add(this.StampSettings_FontFamily);
			this.grStampSettings.Controls.Add(this.labelControl68);
			this.grStampSettings.Controls.Add(this.StampSettings_SpaceBefore);
			this.grStampSettings.Controls.Add(this.labelControl69);
			this.grStampSettings.Controls.Add(this.StampSettings_LineSpacing);
			this.grStampSettings.Controls.Add(this.StampSettings_SpaceAfter);
			this.grStampSettings.Controls.Add(this.labelControl70);
			this.grStampSettings.Controls.Add(this.labelControl71);
			this.grStampSettings.Controls.Add(this.StampSettings_Text);
			this.grStampSettings.Controls.Add(this.StampSettings_ShowEmblem);
			this.grStampSettings.Controls.Add(this.StampSettings_Visible);
			this.grStampSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grStampSettings.Location = new System.Drawing.Point(0, 1052);
			this.grStampSettings.Name = "grStampSettings";
			this.grStampSettings.Size = new System.Drawing.Size(561, 348);
			this.grStampSettings.TabIndex = 85;
			this.grStampSettings.Text = "Ustawienia pieczęci";
			this.labelControl75.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl75.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl75.Appearance.Options.UseFont = true;
			this.labelControl75.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl75.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.labelControl75.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
			this.labelControl75.LineVisible = true;
			this.labelControl75.Location = new System.Drawing.Point(5, 237);
			this.labelControl75.Name = "labelControl75";
			this.labelControl75.Size = new System.Drawing.Size(543, 13);
			this.labelControl75.TabIndex = 97;
			this.labelControl75.Text = "Treść";
			this.labelControl73.Location = new System.Drawing.Point(17, 214);
			this.labelControl73.Name = "labelControl73";
			this.labelControl73.Size = new System.Drawing.Size(38, 13);
			this.labelControl73.TabIndex = 96;
			this.labelControl73.Text = "Rozmiar";
			this.labelControl74.Location = new System.Drawing.Point(16, 188);
			this.labelControl74.Name = "labelControl74";
			this.labelControl74.Size = new System.Drawing.Size(42, 13);
			this.labelControl74.TabIndex = 95;
			this.labelControl74.Text = "Czcionka";
			this.labelControl72.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl72.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl72.Appearance.Options.UseFont = true;
			this.labelControl72.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl72.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.labelControl72.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
			this.labelControl72.LineVisible = true;
			this.labelControl72.Location = new System.Drawing.Point(5, 166);
			this.labelControl72.Name = "labelControl72";
			this.labelControl72.Size = new System.Drawing.Size(543, 13);
			this.labelControl72.TabIndex = 94;
			this.labelControl72.Text = "Czcionka";
			this.StampSettings_FontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.StampSettings_FontSize.Enabled = false;
			this.StampSettings_FontSize.Location = new System.Drawing.Point(118, 211);
			this.StampSettings_FontSize.Name = "StampSettings_FontSize";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.StampSettings_FontSize.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.StampSettings_FontSize.Properties.IsFloatValue = false;
			((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.StampSettings_FontSize.Properties)).Mask.EditMask = "N00";
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.StampSettings_FontSize.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.StampSettings_FontSize.Size = new System.Drawing.Size(55, 20);
			this.StampSettings_FontSize.TabIndex = 6;
			this.StampSettings_FontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.StampSettings_FontFamily.EditValue = "Arial";
			this.StampSettings_FontFamily.Enabled = false;
			this.StampSettings_FontFamily.Location = new System.Drawing.Point(118, 185);
			this.StampSettings_FontFamily.Name = "StampSettings_FontFamily";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.StampSettings_FontFamily.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.StampSettings_FontFamily.Size = new System.Drawing.Size(208, 20);
			this.StampSettings_FontFamily.TabIndex = 5;
			this.StampSettings_FontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl68.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl68.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl68.Appearance.Options.UseFont = true;
			this.labelControl68.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl68.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.labelControl68.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
			this.labelControl68.LineVisible = true;
			this.labelControl68.Location = new System.Drawing.Point(5, 83);
			this.labelControl68.Name = "labelControl68";
			this.labelControl68.Size = new System.Drawing.Size(543, 13);
			this.labelControl68.TabIndex = 85;
			this.labelControl68.Text = "Odstępy";
			this.StampSettings_SpaceBefore.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.StampSettings_SpaceBefore.Enabled = false;
			this.StampSettings_SpaceBefore.Location = new System.Drawing.Point(118, 102);
			this.StampSettings_SpaceBefore.Name = "StampSettings_SpaceBefore";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.StampSettings_SpaceBefore.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.StampSettings_SpaceBefore.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.StampSettings_SpaceBefore.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.StampSettings_SpaceBefore.Size = new System.Drawing.Size(74, 20);
			this.StampSettings_SpaceBefore.TabIndex = 2;
			this.StampSettings_SpaceBefore.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl69.Location = new System.Drawing.Point(16, 105);
			this.labelControl69.Name = "labelControl69";
			this.labelControl69.Size = new System.Drawing.Size(31, 13);
			this.labelControl69.TabIndex = 87;
			this.labelControl69.Text = "Przed:";
			this.StampSettings_LineSpacing.Enabled = false;
			this.StampSettings_LineSpacing.Location = new System.Drawing.Point(293, 128);
			this.StampSettings_LineSpacing.Name = "StampSettings_LineSpacing";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.StampSettings_LineSpacing.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.StampSettings_LineSpacing.Properties)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.StampSettings_LineSpacing.ShowToolTips = false;
			this.StampSettings_LineSpacing.Size = new System.Drawing.Size(132, 20);
			this.StampSettings_LineSpacing.TabIndex = 4;
			this.StampSettings_LineSpacing.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.StampSettings_SpaceAfter.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.StampSettings_SpaceAfter.Enabled = false;
			this.StampSettings_SpaceAfter.Location = new System.Drawing.Point(118, 128);
			this.StampSettings_SpaceAfter.Name = "StampSettings_SpaceAfter";
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.StampSettings_SpaceAfter.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.StampSettings_SpaceAfter.Properties.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
			((DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit)(this.StampSettings_SpaceAfter.Properties)).SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.StampSettings_SpaceAfter.Size = new System.Drawing.Size(74, 20);
			this.StampSettings_SpaceAfter.TabIndex = 3;
			this.StampSettings_SpaceAfter.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.labelControl70.Location = new System.Drawing.Point(241, 133);
			this.labelControl70.Name = "labelControl70";
			this.labelControl70.Size = new System.Drawing.Size(46, 13);
			this.labelControl70.TabIndex = 90;
			this.labelControl70.Text = "Interlinia:";
			this.labelControl71.Location = new System.Drawing.Point(16, 131);
			this.labelControl71.Name = "labelControl71";
			this.labelControl71.Size = new System.Drawing.Size(16, 13);
			this.labelControl71.TabIndex = 89;
			this.labelControl71.Text = "Po:";
			this.StampSettings_Text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.StampSettings_Text.EditValue = "PAŃSTWO PRZYKŁADOWE|URZĄD|DEPARTAMENT PRZYKŁADOWY";
			this.StampSettings_Text.Enabled = false;
			this.StampSettings_Text.Location = new System.Drawing.Point(16, 256);
			this.StampSettings_Text.MenuManager = this.barManager;
			this.StampSettings_Text.Name = "StampSettings_Text";
			this.StampSettings_Text.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.StampSettings_Text.Properties.Appearance.Options.UseFont = true;
			this.StampSettings_Text.Properties.Appearance.Options.UseTextOptions = true;
			this.StampSettings_Text.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.StampSettings_Text.Size = new System.Drawing.Size(531, 84);
			this.StampSettings_Text.TabIndex = 7;
			this.StampSettings_Text.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.StampSettings_ShowEmblem.Enabled = false;
			this.StampSettings_ShowEmblem.Location = new System.Drawing.Point(12, 58);
			this.StampSettings_ShowEmblem.MenuManager = this.barManager;
			this.StampSettings_ShowEmblem.Name = "StampSettings_ShowEmblem";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.StampSettings_ShowEmblem.Properties)).Caption = "Pokaż godło";
			this.StampSettings_ShowEmblem.Size = new System.Drawing.Size(470, 19);
			this.StampSettings_ShowEmblem.TabIndex = 1;
			this.StampSettings_ShowEmblem.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.StampSettings_Visible.EditValue = true;
			this.StampSettings_Visible.Location = new System.Drawing.Point(12, 33);
			this.StampSettings_Visible.MenuManager = this.barManager;
			this.StampSettings_Visible.Name = "StampSettings_Visible";
			((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.StampSettings_Visible.Properties)).Caption = "Pokaż pieczęć";
			this.StampSettings_Visible.Size = new System.Drawing.Size(470, 19);
			this.StampSettings_Visible.TabIndex = 0;
			this.StampSettings_Visible.CheckedChanged += new System.EventHandler(this.StampSettings_Visible_CheckedChanged);
			this.StampSettings_Visible.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			this.grTitleOptions.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.grTitleOptions.AppearanceCaption.Options.UseFont = true;
			this.grTitleOptions.CaptionImage = ((System.Drawing.Image)(resources.GetObject("grTitleOptions.CaptionImage")));
			this.grTitleOptions.Controls.Add(this.labelControl87);
			this.grTitleOptions.Controls.Add(this.labelControl88);
			this.grTitleOptions.Controls.Add(this.labelControl85);
			this.grTitleOptions.Controls.Add(this.LegalActTitleFontFamily);
			this.grTitleOptions.Controls.Add(this.labelControl86);
			this.grTitleOptions.Controls.Add(this.LegalActTitleFontSize);
			this.grTitleOptions.Controls.Add(this.labelControl55);
			this.grTitleOptions.Controls.Add(this.Title_SpaceBefore);
			this.grTitleOptions.Controls.Add(this.labelControl56);
			this.grTitleOptions.Controls.Add(this.Title_LineSpacing);
			this.grTitleOptions.Controls.Add(this.Title_SpaceAfter);
			this.grTitleOptions.Controls.Add(this.labelControl57);
			this.grTitleOptions.Controls.Add(this.labelControl58);
			this.grTitleOptions.Controls.Add(this.labelControl47);
			this.grTitleOptions.Controls.Add(this.Title_Alignment);
			this.grTitleOptions.Controls.Add(this.Title_IsCaps);
			this.grTitleOptions.Controls.Add(this.Title_IsBold);
			this.grTitleOptions.Controls.Add(this.labelControl45);
			this.grTitleOptions.Controls.Add(this.labelControl46);
			this.grTitleOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.grTitleOptions.Location = new System.Drawing.Point(0, 767);
			this.grTitleOptions.Name = "grTitleOptions";
			this.grTitleOptions.Size = new System.Drawing.Size(561, 285);
			this.grTitleOptions.TabIndex = 41;
			this.grTitleOptions.Text = "Tytuł aktu";
			this.labelControl87.Location = new System.Drawing.Point(16, 243);
			this.labelControl87.Name = "labelControl87";
			this.labelControl87.Size = new System.Drawing.Size(42, 13);
			this.labelControl87.TabIndex = 109;
			this.labelControl87.Text = "Rozmiar:";
			this.labelControl88.Location = new System.Drawing.Point(16, 217);
			this.labelControl88.Name = "labelControl88";
			this.labelControl88.Size = new System.Drawing.Size(46, 13);
			this.labelControl88.TabIndex = 108;
			this.labelControl88.Text = "Czcionka:";
			this.labelControl85.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl85.Appearance.Options.UseFont = true;
			this.labelControl85.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl85.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.labelControl85.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
			this.labelControl85.LineVisible = true;
			this.labelControl85.Location = new System.Drawing.Point(5, 195);
			this.labelControl85.Name = "labelControl85";
			this.labelControl85.Size = new System.Drawing.Size(526, 13);
			this.labelControl85.TabIndex = 107;
			this.labelControl85.Text = "Czcionka";
			this.LegalActTitleFontFamily.EditValue = "Arial";
			this.LegalActTitleFontFamily.Location = new System.Drawing.Point(118, 214);
		}

		#endregion
	}
}
