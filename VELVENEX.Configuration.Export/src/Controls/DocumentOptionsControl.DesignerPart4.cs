/*
 * Lays out metric and project-note editors, navigation groups and icons, then resumes layout.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;

namespace VELVENEX.Configuration.Export.Controls
{
	public partial class DocumentOptionsControl
	{
		/// <summary>
		/// Every editor configured here routes its edits to OnEditValueChanged.
		/// </summary>
		private void InitializeComponentPart4()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentOptionsControl));
			// 
			// LegalActTypeOptions_IsBold
			// 
			this.LegalActTypeOptions_IsBold.Size = new System.Drawing.Size(36, 19);
			this.LegalActTypeOptions_IsBold.TabIndex = 26;
			this.LegalActTypeOptions_IsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegalActTypeOptions_IsCaps
			// 
			this.LegalActTypeOptions_IsCaps.Location = new System.Drawing.Point(116, 54);
			this.LegalActTypeOptions_IsCaps.Name = "LegalActTypeOptions_IsCaps";
			this.LegalActTypeOptions_IsCaps.Properties.Caption = "";
			this.LegalActTypeOptions_IsCaps.Size = new System.Drawing.Size(36, 19);
			this.LegalActTypeOptions_IsCaps.TabIndex = 28;
			this.LegalActTypeOptions_IsCaps.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl11
			// 
			this.labelControl11.Location = new System.Drawing.Point(17, 59);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(95, 13);
			this.labelControl11.TabIndex = 27;
			this.labelControl11.Text = "Wszystkie wersaliki:";
			// 
			// labelControl10
			// 
			this.labelControl10.Location = new System.Drawing.Point(17, 34);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(71, 13);
			this.labelControl10.TabIndex = 25;
			this.labelControl10.Text = "Wytłuszczony:";
			// 
			// pnlMetric
			// 
			this.pnlMetric.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlMetric.Controls.Add(this.LegalActHeader_DateEmptySpace);
			this.pnlMetric.Controls.Add(this.LegalActHeader_DateEmptySpaceCount);
			this.pnlMetric.Controls.Add(this.labelControl79);
			this.pnlMetric.Controls.Add(this.labelControl80);
			this.pnlMetric.Controls.Add(this.LegalActHeader_Type);
			this.pnlMetric.Controls.Add(this.LegalActHeader_ShowEmblem);
			this.pnlMetric.Controls.Add(this.labelControl1);
			this.pnlMetric.Controls.Add(this.labelControl9);
			this.pnlMetric.Controls.Add(this.LegalActHeader_Alignment);
			this.pnlMetric.Controls.Add(this.LegalActHeader_CityName);
			this.pnlMetric.Controls.Add(this.labelControl2);
			this.pnlMetric.Controls.Add(this.lblLegalActHeader_CityName);
			this.pnlMetric.Controls.Add(this.LegalActHeader_NumberEmptySpace);
			this.pnlMetric.Controls.Add(this.LegalActHeader_NumberEmptySpaceCount);
			this.pnlMetric.Controls.Add(this.labelControl6);
			this.pnlMetric.Controls.Add(this.labelControl7);
			this.pnlMetric.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMetric.Location = new System.Drawing.Point(5, 5);
			this.pnlMetric.Name = "pnlMetric";
			this.pnlMetric.Size = new System.Drawing.Size(561, 169);
			this.pnlMetric.TabIndex = 26;
			// 
			// LegalActHeader_DateEmptySpace
			// 
			this.LegalActHeader_DateEmptySpace.Location = new System.Drawing.Point(183, 90);
			this.LegalActHeader_DateEmptySpace.Name = "LegalActHeader_DateEmptySpace";
			this.LegalActHeader_DateEmptySpace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActHeader_DateEmptySpace.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.LegalActHeader_DateEmptySpace.ShowToolTips = false;
			this.LegalActHeader_DateEmptySpace.Size = new System.Drawing.Size(132, 20);
			this.LegalActHeader_DateEmptySpace.TabIndex = 4;
			this.LegalActHeader_DateEmptySpace.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegalActHeader_DateEmptySpaceCount
			// 
			this.LegalActHeader_DateEmptySpaceCount.EditValue = new decimal(new int[] {
			14,
			0,
			0,
			0});
			this.LegalActHeader_DateEmptySpaceCount.Location = new System.Drawing.Point(397, 90);
			this.LegalActHeader_DateEmptySpaceCount.Name = "LegalActHeader_DateEmptySpaceCount";
			this.LegalActHeader_DateEmptySpaceCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegalActHeader_DateEmptySpaceCount.Properties.IsFloatValue = false;
			this.LegalActHeader_DateEmptySpaceCount.Properties.Mask.EditMask = "N00";
			this.LegalActHeader_DateEmptySpaceCount.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.LegalActHeader_DateEmptySpaceCount.Size = new System.Drawing.Size(55, 20);
			this.LegalActHeader_DateEmptySpaceCount.TabIndex = 5;
			this.LegalActHeader_DateEmptySpaceCount.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl79
			// 
			this.labelControl79.Location = new System.Drawing.Point(17, 91);
			this.labelControl79.Name = "labelControl79";
			this.labelControl79.Size = new System.Drawing.Size(112, 13);
			this.labelControl79.TabIndex = 27;
			this.labelControl79.Text = "Wypełnienie daty aktu:";
			// 
			// labelControl80
			// 
			this.labelControl80.Location = new System.Drawing.Point(328, 93);
			this.labelControl80.Name = "labelControl80";
			this.labelControl80.Size = new System.Drawing.Size(65, 13);
			this.labelControl80.TabIndex = 29;
			this.labelControl80.Text = "Ilość znaków:";
			// 
			// LegalActHeader_Type
			// 
			this.LegalActHeader_Type.Location = new System.Drawing.Point(183, 12);
			this.LegalActHeader_Type.Name = "LegalActHeader_Type";
			this.LegalActHeader_Type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActHeader_Type.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.LegalActHeader_Type.ShowToolTips = false;
			this.LegalActHeader_Type.Size = new System.Drawing.Size(161, 20);
			this.LegalActHeader_Type.TabIndex = 0;
			this.LegalActHeader_Type.SelectedIndexChanged += new System.EventHandler(this.LegalActHeader_Type_SelectedIndexChanged);
			this.LegalActHeader_Type.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegalActHeader_ShowEmblem
			// 
			this.LegalActHeader_ShowEmblem.Location = new System.Drawing.Point(181, 142);
			this.LegalActHeader_ShowEmblem.Name = "LegalActHeader_ShowEmblem";
			this.LegalActHeader_ShowEmblem.Properties.Caption = "";
			this.LegalActHeader_ShowEmblem.Size = new System.Drawing.Size(271, 19);
			this.LegalActHeader_ShowEmblem.TabIndex = 7;
			this.LegalActHeader_ShowEmblem.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(17, 13);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(103, 13);
			this.labelControl1.TabIndex = 15;
			this.labelControl1.Text = "Sposób wyświetlania:";
			// 
			// labelControl9
			// 
			this.labelControl9.Location = new System.Drawing.Point(17, 143);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(71, 13);
			this.labelControl9.TabIndex = 24;
			this.labelControl9.Text = "Pokazuj godło:";
			// 
			// LegalActHeader_Alignment
			// 
			this.LegalActHeader_Alignment.Location = new System.Drawing.Point(183, 38);
			this.LegalActHeader_Alignment.Name = "LegalActHeader_Alignment";
			this.LegalActHeader_Alignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActHeader_Alignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.LegalActHeader_Alignment.ShowToolTips = false;
			this.LegalActHeader_Alignment.Size = new System.Drawing.Size(132, 20);
			this.LegalActHeader_Alignment.TabIndex = 1;
			this.LegalActHeader_Alignment.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegalActHeader_CityName
			// 
			this.LegalActHeader_CityName.Location = new System.Drawing.Point(183, 116);
			this.LegalActHeader_CityName.Name = "LegalActHeader_CityName";
			this.LegalActHeader_CityName.Size = new System.Drawing.Size(269, 20);
			this.LegalActHeader_CityName.TabIndex = 6;
			this.LegalActHeader_CityName.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(17, 39);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(64, 13);
			this.labelControl2.TabIndex = 17;
			this.labelControl2.Text = "Wyrównanie:";
			// 
			// lblLegalActHeader_CityName
			// 
			this.lblLegalActHeader_CityName.Location = new System.Drawing.Point(17, 117);
			this.lblLegalActHeader_CityName.Name = "lblLegalActHeader_CityName";
			this.lblLegalActHeader_CityName.Size = new System.Drawing.Size(100, 13);
			this.lblLegalActHeader_CityName.TabIndex = 22;
			this.lblLegalActHeader_CityName.Text = "Nazwa miejscowości:";
			// 
			// LegalActHeader_NumberEmptySpace
			// 
			this.LegalActHeader_NumberEmptySpace.Location = new System.Drawing.Point(183, 64);
			this.LegalActHeader_NumberEmptySpace.Name = "LegalActHeader_NumberEmptySpace";
			this.LegalActHeader_NumberEmptySpace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegalActHeader_NumberEmptySpace.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.LegalActHeader_NumberEmptySpace.ShowToolTips = false;
			this.LegalActHeader_NumberEmptySpace.Size = new System.Drawing.Size(132, 20);
			this.LegalActHeader_NumberEmptySpace.TabIndex = 2;
			this.LegalActHeader_NumberEmptySpace.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegalActHeader_NumberEmptySpaceCount
			// 
			this.LegalActHeader_NumberEmptySpaceCount.EditValue = new decimal(new int[] {
			14,
			0,
			0,
			0});
			this.LegalActHeader_NumberEmptySpaceCount.Location = new System.Drawing.Point(397, 64);
			this.LegalActHeader_NumberEmptySpaceCount.Name = "LegalActHeader_NumberEmptySpaceCount";
			this.LegalActHeader_NumberEmptySpaceCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegalActHeader_NumberEmptySpaceCount.Properties.IsFloatValue = false;
			this.LegalActHeader_NumberEmptySpaceCount.Properties.Mask.EditMask = "N00";
			this.LegalActHeader_NumberEmptySpaceCount.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.LegalActHeader_NumberEmptySpaceCount.Size = new System.Drawing.Size(55, 20);
			this.LegalActHeader_NumberEmptySpaceCount.TabIndex = 3;
			this.LegalActHeader_NumberEmptySpaceCount.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl6
			// 
			this.labelControl6.Location = new System.Drawing.Point(17, 65);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(126, 13);
			this.labelControl6.TabIndex = 19;
			this.labelControl6.Text = "Wypełnienie numeru aktu:";
			// 
			// labelControl7
			// 
			this.labelControl7.Location = new System.Drawing.Point(328, 67);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(65, 13);
			this.labelControl7.TabIndex = 21;
			this.labelControl7.Text = "Ilość znaków:";
			// 
			// grProjectNoteOptionsContainer
			// 
			this.grProjectNoteOptionsContainer.Controls.Add(this.scProjectNote);
			this.grProjectNoteOptionsContainer.Name = "grProjectNoteOptionsContainer";
			this.grProjectNoteOptionsContainer.Size = new System.Drawing.Size(571, 848);
			this.grProjectNoteOptionsContainer.TabIndex = 2;
			// 
			// scProjectNote
			// 
			this.scProjectNote.Controls.Add(this.ProjectNote_Visible);
			this.scProjectNote.Controls.Add(this.labelControl27);
			this.scProjectNote.Controls.Add(this.labelControl34);
			this.scProjectNote.Controls.Add(this.labelControl26);
			this.scProjectNote.Controls.Add(this.ProjectNote_RightIndent);
			this.scProjectNote.Controls.Add(this.ProjectNote_HeaderText);
			this.scProjectNote.Controls.Add(this.labelControl35);
			this.scProjectNote.Controls.Add(this.ProjectNote_DetailedText);
			this.scProjectNote.Controls.Add(this.ProjectNote_LeftIndent);
			this.scProjectNote.Controls.Add(this.labelControl28);
			this.scProjectNote.Controls.Add(this.labelControl36);
			this.scProjectNote.Controls.Add(this.ProjectNote_HeaderVisible);
			this.scProjectNote.Controls.Add(this.labelControl33);
			this.scProjectNote.Controls.Add(this.labelControl29);
			this.scProjectNote.Controls.Add(this.ProjectNote_Alignment);
			this.scProjectNote.Controls.Add(this.ProjectNote_HeaderIsUnderline);
			this.scProjectNote.Controls.Add(this.ProjectNote_FontSize);
			this.scProjectNote.Controls.Add(this.ProjectNote_HeaderIsItalics);
			this.scProjectNote.Controls.Add(this.labelControl32);
			this.scProjectNote.Controls.Add(this.ProjectNote_HeaderIsBold);
			this.scProjectNote.Controls.Add(this.labelControl31);
			this.scProjectNote.Controls.Add(this.labelControl30);
			this.scProjectNote.Controls.Add(this.ProjectNote_FontFamily);
			this.scProjectNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scProjectNote.Location = new System.Drawing.Point(0, 0);
			this.scProjectNote.Name = "scProjectNote";
			this.scProjectNote.Size = new System.Drawing.Size(571, 848);
			this.scProjectNote.TabIndex = 56;
			// 
			// ProjectNote_Visible
			// 
			this.ProjectNote_Visible.Location = new System.Drawing.Point(65, 17);
			this.ProjectNote_Visible.Name = "ProjectNote_Visible";
			this.ProjectNote_Visible.Properties.Caption = "";
			this.ProjectNote_Visible.Size = new System.Drawing.Size(18, 19);
			this.ProjectNote_Visible.TabIndex = 38;
			this.ProjectNote_Visible.CheckedChanged += new System.EventHandler(this.ProjectNote_Visible_CheckedChanged);
			this.ProjectNote_Visible.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl27
			// 
			this.labelControl27.Location = new System.Drawing.Point(30, 139);
			this.labelControl27.Name = "labelControl27";
			this.labelControl27.Size = new System.Drawing.Size(71, 13);
			this.labelControl27.TabIndex = 26;
			this.labelControl27.Text = "Notka projektu";
			// 
			// labelControl34
			// 
			this.labelControl34.Location = new System.Drawing.Point(30, 292);
			this.labelControl34.Name = "labelControl34";
			this.labelControl34.Size = new System.Drawing.Size(42, 13);
			this.labelControl34.TabIndex = 55;
			this.labelControl34.Text = "Z prawej";
			// 
			// labelControl26
			// 
			this.labelControl26.Location = new System.Drawing.Point(26, 41);
			this.labelControl26.Name = "labelControl26";
			this.labelControl26.Size = new System.Drawing.Size(75, 13);
			this.labelControl26.TabIndex = 24;
			this.labelControl26.Text = "Tekst nagłówka";
			// 
			// ProjectNote_RightIndent
			// 
			this.ProjectNote_RightIndent.EditValue = new decimal(new int[] {
			14,
			0,
			0,
			0});
			this.ProjectNote_RightIndent.Location = new System.Drawing.Point(195, 289);
			this.ProjectNote_RightIndent.Name = "ProjectNote_RightIndent";
			this.ProjectNote_RightIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ProjectNote_RightIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.ProjectNote_RightIndent.Size = new System.Drawing.Size(83, 20);
			this.ProjectNote_RightIndent.TabIndex = 54;
			this.ProjectNote_RightIndent.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// ProjectNote_HeaderText
			// 
			this.ProjectNote_HeaderText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ProjectNote_HeaderText.Location = new System.Drawing.Point(195, 38);
			this.ProjectNote_HeaderText.Name = "ProjectNote_HeaderText";
			this.ProjectNote_HeaderText.Size = new System.Drawing.Size(345, 20);
			this.ProjectNote_HeaderText.TabIndex = 25;
			this.ProjectNote_HeaderText.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl35
			// 
			this.labelControl35.Location = new System.Drawing.Point(30, 266);
			this.labelControl35.Name = "labelControl35";
			this.labelControl35.Size = new System.Drawing.Size(34, 13);
			this.labelControl35.TabIndex = 53;
			this.labelControl35.Text = "Z lewej";
			// 
			// ProjectNote_DetailedText
			// 
			this.ProjectNote_DetailedText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ProjectNote_DetailedText.Location = new System.Drawing.Point(195, 136);
			this.ProjectNote_DetailedText.Name = "ProjectNote_DetailedText";
			this.ProjectNote_DetailedText.Size = new System.Drawing.Size(345, 20);
			this.ProjectNote_DetailedText.TabIndex = 27;
			this.ProjectNote_DetailedText.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// ProjectNote_LeftIndent
			// 
			this.ProjectNote_LeftIndent.EditValue = new decimal(new int[] {
			14,
			0,
			0,
			0});
			this.ProjectNote_LeftIndent.Location = new System.Drawing.Point(195, 263);
			this.ProjectNote_LeftIndent.Name = "ProjectNote_LeftIndent";
			this.ProjectNote_LeftIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ProjectNote_LeftIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.ProjectNote_LeftIndent.Size = new System.Drawing.Size(83, 20);
			this.ProjectNote_LeftIndent.TabIndex = 51;
			this.ProjectNote_LeftIndent.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl28
			// 
			this.labelControl28.Location = new System.Drawing.Point(118, 41);
			this.labelControl28.Name = "labelControl28";
			this.labelControl28.Size = new System.Drawing.Size(46, 13);
			this.labelControl28.TabIndex = 35;
			this.labelControl28.Text = "Widoczny";
			// 
			// labelControl36
			// 
			this.labelControl36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl36.Appearance.Options.UseFont = true;
			this.labelControl36.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl36.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
			this.labelControl36.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl36.LineVisible = true;
			this.labelControl36.Location = new System.Drawing.Point(30, 243);
			this.labelControl36.Name = "labelControl36";
			this.labelControl36.Size = new System.Drawing.Size(510, 13);
			this.labelControl36.TabIndex = 52;
			this.labelControl36.Text = "Wcięcia";
			// 
			// ProjectNote_HeaderVisible
			// 
			this.ProjectNote_HeaderVisible.Location = new System.Drawing.Point(170, 38);
			this.ProjectNote_HeaderVisible.Name = "ProjectNote_HeaderVisible";
			this.ProjectNote_HeaderVisible.Properties.Caption = "";
			this.ProjectNote_HeaderVisible.Size = new System.Drawing.Size(19, 19);
			this.ProjectNote_HeaderVisible.TabIndex = 36;
			this.ProjectNote_HeaderVisible.CheckedChanged += new System.EventHandler(this.ProjectNote_HeaderVisible_CheckedChanged);
			this.ProjectNote_HeaderVisible.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl33
			// 
			this.labelControl33.Location = new System.Drawing.Point(30, 217);
			this.labelControl33.Name = "labelControl33";
			this.labelControl33.Size = new System.Drawing.Size(60, 13);
			this.labelControl33.TabIndex = 50;
			this.labelControl33.Text = "Wyrównanie";
			// 
			// labelControl29
			// 
			this.labelControl29.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl29.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl29.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
			this.labelControl29.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl29.LineVisible = true;
			this.labelControl29.Location = new System.Drawing.Point(13, 17);
			this.labelControl29.Name = "labelControl29";
			this.labelControl29.Size = new System.Drawing.Size(527, 18);
			this.labelControl29.TabIndex = 37;
			this.labelControl29.Text = "Widoczna";
			// 
			// ProjectNote_Alignment
			// 
			this.ProjectNote_Alignment.Location = new System.Drawing.Point(195, 214);
			this.ProjectNote_Alignment.Name = "ProjectNote_Alignment";
			this.ProjectNote_Alignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ProjectNote_Alignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.ProjectNote_Alignment.ShowToolTips = false;
			this.ProjectNote_Alignment.Size = new System.Drawing.Size(132, 20);
			this.ProjectNote_Alignment.TabIndex = 49;
			this.ProjectNote_Alignment.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// ProjectNote_HeaderIsUnderline
			// 
			this.ProjectNote_HeaderIsUnderline.Location = new System.Drawing.Point(193, 112);
			this.ProjectNote_HeaderIsUnderline.Name = "ProjectNote_HeaderIsUnderline";
			this.ProjectNote_HeaderIsUnderline.Properties.Caption = "Podkreślenie";
			this.ProjectNote_HeaderIsUnderline.Size = new System.Drawing.Size(92, 19);
			this.ProjectNote_HeaderIsUnderline.TabIndex = 48;
			this.ProjectNote_HeaderIsUnderline.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// ProjectNote_FontSize
			// 
			this.ProjectNote_FontSize.EditValue = new decimal(new int[] {
			14,
			0,
			0,
			0});
			this.ProjectNote_FontSize.Location = new System.Drawing.Point(195, 188);
			this.ProjectNote_FontSize.Name = "ProjectNote_FontSize";
			this.ProjectNote_FontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ProjectNote_FontSize.Properties.IsFloatValue = false;
			this.ProjectNote_FontSize.Properties.Mask.EditMask = "N00";
			this.ProjectNote_FontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
			this.ProjectNote_FontSize.Size = new System.Drawing.Size(55, 20);
			this.ProjectNote_FontSize.TabIndex = 41;
			this.ProjectNote_FontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// ProjectNote_HeaderIsItalics
			// 
			this.ProjectNote_HeaderIsItalics.Location = new System.Drawing.Point(193, 88);
			this.ProjectNote_HeaderIsItalics.Name = "ProjectNote_HeaderIsItalics";
			this.ProjectNote_HeaderIsItalics.Properties.Caption = "Kursywa";
			this.ProjectNote_HeaderIsItalics.Size = new System.Drawing.Size(69, 19);
			this.ProjectNote_HeaderIsItalics.TabIndex = 47;
			this.ProjectNote_HeaderIsItalics.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl32
			// 
			this.labelControl32.Location = new System.Drawing.Point(30, 191);
			this.labelControl32.Name = "labelControl32";
			this.labelControl32.Size = new System.Drawing.Size(38, 13);
			this.labelControl32.TabIndex = 42;
			this.labelControl32.Text = "Rozmiar";
			// 
			// ProjectNote_HeaderIsBold
			// 
			this.ProjectNote_HeaderIsBold.Location = new System.Drawing.Point(193, 64);
			this.ProjectNote_HeaderIsBold.Name = "ProjectNote_HeaderIsBold";
			this.ProjectNote_HeaderIsBold.Properties.Caption = "Wytłuszczony";
			this.ProjectNote_HeaderIsBold.Size = new System.Drawing.Size(95, 19);
			this.ProjectNote_HeaderIsBold.TabIndex = 45;
			this.ProjectNote_HeaderIsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl31
			// 
			this.labelControl31.Location = new System.Drawing.Point(30, 165);
			this.labelControl31.Name = "labelControl31";
			this.labelControl31.Size = new System.Drawing.Size(42, 13);
			this.labelControl31.TabIndex = 40;
			this.labelControl31.Text = "Czcionka";
			// 
			// labelControl30
			// 
			this.labelControl30.Location = new System.Drawing.Point(256, 191);
			this.labelControl30.Name = "labelControl30";
			this.labelControl30.Size = new System.Drawing.Size(10, 13);
			this.labelControl30.TabIndex = 43;
			this.labelControl30.Text = "pt";
			// 
			// ProjectNote_FontFamily
			// 
			this.ProjectNote_FontFamily.EditValue = "Arial";
			this.ProjectNote_FontFamily.Location = new System.Drawing.Point(195, 162);
			this.ProjectNote_FontFamily.Name = "ProjectNote_FontFamily";
			this.ProjectNote_FontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ProjectNote_FontFamily.Size = new System.Drawing.Size(208, 20);
			this.ProjectNote_FontFamily.TabIndex = 39;
			this.ProjectNote_FontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// navBarGroupControlContainer1
			// 
			this.navBarGroupControlContainer1.Controls.Add(this.scHigherOrderElements);
			this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
			this.navBarGroupControlContainer1.Size = new System.Drawing.Size(571, 848);
			this.navBarGroupControlContainer1.TabIndex = 3;
			// 
			// scHigherOrderElements
			// 
			this.scHigherOrderElements.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scHigherOrderElements.Location = new System.Drawing.Point(0, 0);
			this.scHigherOrderElements.Name = "scHigherOrderElements";
			this.scHigherOrderElements.Padding = new System.Windows.Forms.Padding(5);
			this.scHigherOrderElements.Size = new System.Drawing.Size(571, 848);
			this.scHigherOrderElements.TabIndex = 0;
			// 
			// navBarGroupControlContainer2
			// 
			this.navBarGroupControlContainer2.Controls.Add(this.scRedactionElementsFormatting);
			this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
			this.navBarGroupControlContainer2.Size = new System.Drawing.Size(571, 848);
			this.navBarGroupControlContainer2.TabIndex = 4;
			// 
			// scRedactionElementsFormatting
			// 
			this.scRedactionElementsFormatting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scRedactionElementsFormatting.Location = new System.Drawing.Point(0, 0);
			this.scRedactionElementsFormatting.Name = "scRedactionElementsFormatting";
			this.scRedactionElementsFormatting.Padding = new System.Windows.Forms.Padding(5);
			this.scRedactionElementsFormatting.Size = new System.Drawing.Size(571, 848);
			this.scRedactionElementsFormatting.TabIndex = 0;
			// 
			// navBarGroupControlContainer3
			// 
			this.navBarGroupControlContainer3.Controls.Add(this.scElements);
			this.navBarGroupControlContainer3.Name = "navBarGroupControlContainer3";
			this.navBarGroupControlContainer3.Size = new System.Drawing.Size(571, 848);
			this.navBarGroupControlContainer3.TabIndex = 5;
			// 
			// scElements
			// 
			this.scElements.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scElements.Location = new System.Drawing.Point(0, 0);
			this.scElements.Name = "scElements";
			this.scElements.Padding = new System.Windows.Forms.Padding(5);
			this.scElements.Size = new System.Drawing.Size(571, 848);
			this.scElements.TabIndex = 0;
			// 
			// navBarGroupControlContainer4
			// 
			this.navBarGroupControlContainer4.Controls.Add(this.scOtherElements);
			this.navBarGroupControlContainer4.Name = "navBarGroupControlContainer4";
			this.navBarGroupControlContainer4.Size = new System.Drawing.Size(571, 848);
			this.navBarGroupControlContainer4.TabIndex = 6;
			// 
			// scOtherElements
			// 
			this.scOtherElements.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scOtherElements.Location = new System.Drawing.Point(0, 0);
			this.scOtherElements.Name = "scOtherElements";
			this.scOtherElements.Padding = new System.Windows.Forms.Padding(5);
			this.scOtherElements.Size = new System.Drawing.Size(571, 848);
			this.scOtherElements.TabIndex = 0;
			// 
			// navBarGroupControlContainer5
			// 
			this.navBarGroupControlContainer5.Controls.Add(this.scAmendments);
			this.navBarGroupControlContainer5.Name = "navBarGroupControlContainer5";
			this.navBarGroupControlContainer5.Size = new System.Drawing.Size(526, 517);
			this.navBarGroupControlContainer5.TabIndex = 7;
			// 
			// scAmendments
			// 
			this.scAmendments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scAmendments.Location = new System.Drawing.Point(0, 0);
			this.scAmendments.Name = "scAmendments";
			this.scAmendments.Size = new System.Drawing.Size(526, 517);
			this.scAmendments.TabIndex = 0;
			// 
			// grLegalActHeader
			// 
			this.grLegalActHeader.Caption = "Ustawienia metryki";
			this.grLegalActHeader.ControlContainer = this.grLegalActHeaderContainer;
			this.grLegalActHeader.GroupClientHeight = 353;
			this.grLegalActHeader.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.grLegalActHeader.LargeImageIndex = 0;
			this.grLegalActHeader.Name = "grLegalActHeader";
			this.grLegalActHeader.SmallImageIndex = 1;
			// 
			// grProjectNoteOptions
			// 
			this.grProjectNoteOptions.Caption = "Ustawienia notki projektu";
			this.grProjectNoteOptions.ControlContainer = this.grProjectNoteOptionsContainer;
			this.grProjectNoteOptions.GroupClientHeight = 517;
			this.grProjectNoteOptions.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.grProjectNoteOptions.LargeImageIndex = 2;
			this.grProjectNoteOptions.Name = "grProjectNoteOptions";
			// 
			// grHigherOrderElements
			// 
			this.grHigherOrderElements.Caption = "Ustawienia jednostki systematyzacyjnych wyższego rzędu";
			this.grHigherOrderElements.ControlContainer = this.navBarGroupControlContainer1;
			this.grHigherOrderElements.GroupClientHeight = 517;
			this.grHigherOrderElements.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.grHigherOrderElements.LargeImageIndex = 3;
			this.grHigherOrderElements.Name = "grHigherOrderElements";
			// 
			// grRedactionElementsFormatting
			// 
			this.grRedactionElementsFormatting.Caption = "Ustawienia jednostek redakcyjnych";
			this.grRedactionElementsFormatting.ControlContainer = this.navBarGroupControlContainer2;
			this.grRedactionElementsFormatting.Expanded = true;
			this.grRedactionElementsFormatting.GroupClientHeight = 700;
			this.grRedactionElementsFormatting.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.grRedactionElementsFormatting.LargeImageIndex = 4;
			this.grRedactionElementsFormatting.Name = "grRedactionElementsFormatting";
			// 
			// grElements
			// 
			this.grElements.Caption = "Ustawienia jednostek pomocniczych";
			this.grElements.ControlContainer = this.navBarGroupControlContainer3;
			this.grElements.GroupClientHeight = 517;
			this.grElements.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.grElements.LargeImageIndex = 8;
			this.grElements.Name = "grElements";
			// 
			// grOtherElements
			// 
			this.grOtherElements.Caption = "Ustawienia innych elementów";
			this.grOtherElements.ControlContainer = this.navBarGroupControlContainer4;
			this.grOtherElements.GroupClientHeight = 517;
			this.grOtherElements.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.grOtherElements.LargeImageIndex = 6;
			this.grOtherElements.Name = "grOtherElements";
			// 
			// grAmendments
			// 
			this.grAmendments.Caption = "Ustawienia elementów nowelizacyjnych";
			this.grAmendments.ControlContainer = this.navBarGroupControlContainer5;
			this.grAmendments.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
			this.grAmendments.GroupClientHeight = 517;
			this.grAmendments.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.grAmendments.LargeImageIndex = 7;
			this.grAmendments.Name = "grAmendments";
			// 
			// imageCollection
			// 
			this.imageCollection.ImageSize = new System.Drawing.Size(32, 32);
			this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
			this.imageCollection.Images.SetKeyName(0, "DocumentMetadata32.png");
			this.imageCollection.Images.SetKeyName(1, "DocumentSettings32.png");
			this.imageCollection.Images.SetKeyName(2, "ProjectNote32.png");
			this.imageCollection.Images.SetKeyName(3, "HigherOrderUnit.png");
			this.imageCollection.Images.SetKeyName(4, "EditorialUnit.png");
			this.imageCollection.Images.SetKeyName(5, "EditorialUnit2.png");
			this.imageCollection.Images.SetKeyName(6, "OtherUnits.png");
			this.imageCollection.Images.SetKeyName(7, "AmendmentsUnits.png");
			this.imageCollection.Images.SetKeyName(8, "EditorialUnit3.png");
			// 
			// panelControl4
			// 
			this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl4.Controls.Add(this.navBar);
			this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl4.Location = new System.Drawing.Point(0, 24);
			this.panelControl4.Name = "panelControl4";
			this.panelControl4.Size = new System.Drawing.Size(571, 932);
			this.panelControl4.TabIndex = 0;
			// 
			// DocumentOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl4);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "DocumentOptionsControl";
			this.Size = new System.Drawing.Size(571, 956);
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.navBar.ResumeLayout(false);
			this.grLegalActFormattingContainer.ResumeLayout(false);
			this.xtraScrollableControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ShowCommentsInPDF.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.settingsListCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AutoScaleImages.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EmptyDateAndNumberInProjectStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UseWord2007ToCreatePdfFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NlAsNewParagraph.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
			this.panelControl7.ResumeLayout(false);
			this.panelControl7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Footer_ShowPageTotalText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_RestartPageNumberingForAttachments.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_ShowLine.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_DifferentOddAndEvenPages.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_Visible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_FontSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_FontFamily.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_ShowPageTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_IdVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_StatusVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_PageStartingNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Footer_PageNumberVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			this.panelControl6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PageSetup_MarginLeft.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PageSetup_MarginBottom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PageSetup_MarginTop.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PageSetup_MarginRight.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.panelControl5.ResumeLayout(false);
			this.panelControl5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PageSetup_PaperSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PageSetup_Orientation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PageSetup_ColumnsSpacing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PageSetup_Columns.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LegalActFormatting_FontFamily.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActFormatting_Alignment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActFormatting_FontSize.Properties)).EndInit();
			this.grLegalActHeaderContainer.ResumeLayout(false);
			this.xtraScrollableControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grStampSettings)).EndInit();
			this.grStampSettings.ResumeLayout(false);
			this.grStampSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.StampSettings_FontSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StampSettings_FontFamily.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StampSettings_SpaceBefore.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StampSettings_LineSpacing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StampSettings_SpaceAfter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StampSettings_Text.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StampSettings_ShowEmblem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StampSettings_Visible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grTitleOptions)).EndInit();
			this.grTitleOptions.ResumeLayout(false);
			this.grTitleOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LegalActTitleFontFamily.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActTitleFontSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Title_SpaceBefore.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Title_LineSpacing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Title_SpaceAfter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Title_Alignment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Title_IsCaps.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Title_IsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grDateOptions)).EndInit();
			this.grDateOptions.ResumeLayout(false);
			this.grDateOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LegalActDateFontFamily.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActDateFontSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateOptions_WithoutYearWhenDateIsEmpty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateOptions_YearShortcut.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateOptions_SpaceAfter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateOptions_SpaceBefore.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateOptions_ShowAlways.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateOptions_IsCaps.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateOptions_IsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grNumberOptions)).EndInit();
			this.grNumberOptions.ResumeLayout(false);
			this.grNumberOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LegalActNumberFontFamily.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActNumberFontSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumberOptions_DontShowPrefix.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumberOptions_NumberPosition.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumberOptions_ShowAlways.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumberOptions_IsCaps.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumberOptions_IsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grLegislativeBodyOptions)).EndInit();
			this.grLegislativeBodyOptions.ResumeLayout(false);
			this.grLegislativeBodyOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyFontFamily.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyFontSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOptions_AdditionalBreakLine.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOptions_Visible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOptions_IsCaps.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOptions_IsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grLegalActTypeOptions)).EndInit();
			this.grLegalActTypeOptions.ResumeLayout(false);
			this.grLegalActTypeOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LegalActTypeFontFamily.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActTypeFontSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActTypeOptions_IsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActTypeOptions_IsCaps.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlMetric)).EndInit();
			this.pnlMetric.ResumeLayout(false);
			this.pnlMetric.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_DateEmptySpace.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_DateEmptySpaceCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_Type.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_ShowEmblem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_Alignment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_CityName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_NumberEmptySpace.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_NumberEmptySpaceCount.Properties)).EndInit();
			this.grProjectNoteOptionsContainer.ResumeLayout(false);
			this.scProjectNote.ResumeLayout(false);
			this.scProjectNote.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_Visible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_RightIndent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_DetailedText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_LeftIndent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_Alignment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderIsUnderline.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_FontSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderIsItalics.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderIsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNote_FontFamily.Properties)).EndInit();
			this.navBarGroupControlContainer1.ResumeLayout(false);
			this.navBarGroupControlContainer2.ResumeLayout(false);
			this.navBarGroupControlContainer3.ResumeLayout(false);
			this.navBarGroupControlContainer4.ResumeLayout(false);
			this.navBarGroupControlContainer5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
