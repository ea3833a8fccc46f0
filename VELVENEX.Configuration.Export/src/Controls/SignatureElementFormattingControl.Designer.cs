namespace VELVENEX.Configuration.Export.Controls
{
	partial class SignatureElementFormattingControl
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
			this.grMain = new DevExpress.XtraEditors.GroupControl();
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.LegislativeBodyItemCenterAlign = new DevExpress.XtraEditors.CheckEdit();
			this.LegislativeBodyItemSpaceBefore = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.LegislativeBodyItemSpaceAfter = new DevExpress.XtraEditors.SpinEdit();
			this.LegislativeBodyFunctionIsBold = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			this.LegislativeBodyItemIsDotted = new DevExpress.XtraEditors.CheckEdit();
			this.ShowLegislativeBodyFunctions = new DevExpress.XtraEditors.CheckEdit();
			this.LegislativeBodyItemIsBold = new DevExpress.XtraEditors.CheckEdit();
			this.LegislativeBodyOrientation = new DevExpress.XtraEditors.ComboBoxEdit();
			this.LegislativeBodyItemIsItalic = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
			this.CounterSignatureIsItalic = new DevExpress.XtraEditors.CheckEdit();
			this.CounterSignatureIsBold = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.CounterSignatureText = new DevExpress.XtraEditors.TextEdit();
			this.ProofOfApprovalIsItalic = new DevExpress.XtraEditors.CheckEdit();
			this.ProofOfApprovalIsBold = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this.ProofOfApprovalText = new DevExpress.XtraEditors.TextEdit();
			this.InAgreementIsItalic = new DevExpress.XtraEditors.CheckEdit();
			this.InAgreementIsBold = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.InAgreementText = new DevExpress.XtraEditors.TextEdit();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.SpaceBefore = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
			this.SpaceAfter = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
			this.RightIndent = new DevExpress.XtraEditors.SpinEdit();
			this.LeftIndent = new DevExpress.XtraEditors.SpinEdit();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.KeepWithNext = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.AddComaSeparatorInSimpleSignature = new DevExpress.XtraEditors.CheckEdit();
			this.FirstAndSurnameIsItalic = new DevExpress.XtraEditors.CheckEdit();
			this.InsteadOfUnderFunction = new DevExpress.XtraEditors.CheckEdit();
			this.SignatureFunctionBold = new DevExpress.XtraEditors.CheckEdit();
			this.HideSignatures = new DevExpress.XtraEditors.CheckEdit();
			this.FirstAndSurnameIsNotBold = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
			this.VisualType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.FirstnameInitialsOnly = new DevExpress.XtraEditors.CheckEdit();
			this.InsteadOf = new DevExpress.XtraEditors.TextEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.UnderTheAuthorityOf = new DevExpress.XtraEditors.TextEdit();
			this.UnderTheAuthorityOfIsBold = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.SignatureFunctionBottom = new DevExpress.XtraEditors.CheckEdit();
			this.DotCount = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)(this.grMain)).BeginInit();
			this.grMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			this.panelControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemCenterAlign.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemSpaceBefore.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemSpaceAfter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyFunctionIsBold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemIsDotted.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShowLegislativeBodyFunctions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemIsBold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOrientation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemIsItalic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
			this.panelControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CounterSignatureIsItalic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CounterSignatureIsBold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CounterSignatureText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProofOfApprovalIsItalic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProofOfApprovalIsBold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProofOfApprovalText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InAgreementIsItalic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InAgreementIsBold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InAgreementText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SpaceBefore.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SpaceAfter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.panelControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RightIndent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftIndent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.KeepWithNext.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddComaSeparatorInSimpleSignature.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FirstAndSurnameIsItalic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InsteadOfUnderFunction.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SignatureFunctionBold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HideSignatures.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FirstAndSurnameIsNotBold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VisualType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FirstnameInitialsOnly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InsteadOf.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UnderTheAuthorityOf.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UnderTheAuthorityOfIsBold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SignatureFunctionBottom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DotCount.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// grMain
			// 
			this.grMain.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.grMain.Appearance.Options.UseBackColor = true;
			this.grMain.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.grMain.AppearanceCaption.Options.UseFont = true;
			this.grMain.CaptionImage = global::VELVENEX.Configuration.Export.Properties.Resources.podpis_16;
			this.grMain.Controls.Add(this.panelControl6);
			this.grMain.Controls.Add(this.panelControl5);
			this.grMain.Controls.Add(this.panelControl1);
			this.grMain.Controls.Add(this.panelControl4);
			this.grMain.Controls.Add(this.panelControl3);
			this.grMain.Controls.Add(this.panelControl2);
			this.grMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grMain.Location = new System.Drawing.Point(0, 0);
			this.grMain.Name = "grMain";
			this.grMain.Padding = new System.Windows.Forms.Padding(5);
			this.grMain.Size = new System.Drawing.Size(470, 1024);
			this.grMain.TabIndex = 0;
			this.grMain.Text = "Podpisy i organ kolegialny";
			// 
			// panelControl6
			// 
			this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl6.Controls.Add(this.LegislativeBodyItemCenterAlign);
			this.panelControl6.Controls.Add(this.LegislativeBodyItemSpaceBefore);
			this.panelControl6.Controls.Add(this.labelControl19);
			this.panelControl6.Controls.Add(this.labelControl17);
			this.panelControl6.Controls.Add(this.labelControl10);
			this.panelControl6.Controls.Add(this.LegislativeBodyItemSpaceAfter);
			this.panelControl6.Controls.Add(this.LegislativeBodyFunctionIsBold);
			this.panelControl6.Controls.Add(this.labelControl18);
			this.panelControl6.Controls.Add(this.labelControl14);
			this.panelControl6.Controls.Add(this.LegislativeBodyItemIsDotted);
			this.panelControl6.Controls.Add(this.ShowLegislativeBodyFunctions);
			this.panelControl6.Controls.Add(this.LegislativeBodyItemIsBold);
			this.panelControl6.Controls.Add(this.LegislativeBodyOrientation);
			this.panelControl6.Controls.Add(this.LegislativeBodyItemIsItalic);
			this.panelControl6.Controls.Add(this.labelControl15);
			this.panelControl6.Controls.Add(this.labelControl16);
			this.panelControl6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl6.Location = new System.Drawing.Point(7, 788);
			this.panelControl6.Name = "panelControl6";
			this.panelControl6.Size = new System.Drawing.Size(456, 227);
			this.panelControl6.TabIndex = 101;
			// 
			// LegislativeBodyItemCenterAlign
			// 
			this.LegislativeBodyItemCenterAlign.EditValue = true;
			this.LegislativeBodyItemCenterAlign.Location = new System.Drawing.Point(23, 181);
			this.LegislativeBodyItemCenterAlign.Name = "LegislativeBodyItemCenterAlign";
			this.LegislativeBodyItemCenterAlign.Properties.Caption = "Wyśrodkowane";
			this.LegislativeBodyItemCenterAlign.Size = new System.Drawing.Size(271, 19);
			this.LegislativeBodyItemCenterAlign.TabIndex = 108;
			this.LegislativeBodyItemCenterAlign.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegislativeBodyItemSpaceBefore
			// 
			this.LegislativeBodyItemSpaceBefore.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.LegislativeBodyItemSpaceBefore.Location = new System.Drawing.Point(127, 133);
			this.LegislativeBodyItemSpaceBefore.Name = "LegislativeBodyItemSpaceBefore";
			this.LegislativeBodyItemSpaceBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegislativeBodyItemSpaceBefore.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.LegislativeBodyItemSpaceBefore.Size = new System.Drawing.Size(74, 20);
			this.LegislativeBodyItemSpaceBefore.TabIndex = 6;
			this.LegislativeBodyItemSpaceBefore.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl19
			// 
			this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl19.Appearance.Options.UseFont = true;
			this.labelControl19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl19.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelControl19.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
			this.labelControl19.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl19.LineVisible = true;
			this.labelControl19.Location = new System.Drawing.Point(0, 0);
			this.labelControl19.Name = "labelControl19";
			this.labelControl19.Size = new System.Drawing.Size(456, 13);
			this.labelControl19.TabIndex = 78;
			this.labelControl19.Text = "Organ kolegialny";
			// 
			// labelControl17
			// 
			this.labelControl17.Location = new System.Drawing.Point(25, 162);
			this.labelControl17.Name = "labelControl17";
			this.labelControl17.Size = new System.Drawing.Size(54, 13);
			this.labelControl17.TabIndex = 107;
			this.labelControl17.Text = "Odstęp po:";
			// 
			// labelControl10
			// 
			this.labelControl10.Location = new System.Drawing.Point(19, 19);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(208, 13);
			this.labelControl10.TabIndex = 95;
			this.labelControl10.Text = "Funkcja organu kolegialnego wytłuszczona:";
			// 
			// LegislativeBodyItemSpaceAfter
			// 
			this.LegislativeBodyItemSpaceAfter.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.LegislativeBodyItemSpaceAfter.Location = new System.Drawing.Point(127, 159);
			this.LegislativeBodyItemSpaceAfter.Name = "LegislativeBodyItemSpaceAfter";
			this.LegislativeBodyItemSpaceAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LegislativeBodyItemSpaceAfter.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.LegislativeBodyItemSpaceAfter.Size = new System.Drawing.Size(74, 20);
			this.LegislativeBodyItemSpaceAfter.TabIndex = 7;
			this.LegislativeBodyItemSpaceAfter.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegislativeBodyFunctionIsBold
			// 
			this.LegislativeBodyFunctionIsBold.Location = new System.Drawing.Point(286, 16);
			this.LegislativeBodyFunctionIsBold.Name = "LegislativeBodyFunctionIsBold";
			this.LegislativeBodyFunctionIsBold.Properties.Caption = "";
			this.LegislativeBodyFunctionIsBold.Size = new System.Drawing.Size(34, 19);
			this.LegislativeBodyFunctionIsBold.TabIndex = 0;
			this.LegislativeBodyFunctionIsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl18
			// 
			this.labelControl18.Location = new System.Drawing.Point(25, 136);
			this.labelControl18.Name = "labelControl18";
			this.labelControl18.Size = new System.Drawing.Size(69, 13);
			this.labelControl18.TabIndex = 106;
			this.labelControl18.Text = "Odstęp przed:";
			// 
			// labelControl14
			// 
			this.labelControl14.Location = new System.Drawing.Point(19, 43);
			this.labelControl14.Name = "labelControl14";
			this.labelControl14.Size = new System.Drawing.Size(225, 13);
			this.labelControl14.TabIndex = 97;
			this.labelControl14.Text = "Pokazuj funkcje członków organu kolegialnego:";
			// 
			// LegislativeBodyItemIsDotted
			// 
			this.LegislativeBodyItemIsDotted.Location = new System.Drawing.Point(185, 109);
			this.LegislativeBodyItemIsDotted.Name = "LegislativeBodyItemIsDotted";
			this.LegislativeBodyItemIsDotted.Properties.Caption = "Wykropkowane";
			this.LegislativeBodyItemIsDotted.Size = new System.Drawing.Size(118, 19);
			this.LegislativeBodyItemIsDotted.TabIndex = 5;
			this.LegislativeBodyItemIsDotted.Visible = false;
			this.LegislativeBodyItemIsDotted.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// ShowLegislativeBodyFunctions
			// 
			this.ShowLegislativeBodyFunctions.Location = new System.Drawing.Point(286, 41);
			this.ShowLegislativeBodyFunctions.Name = "ShowLegislativeBodyFunctions";
			this.ShowLegislativeBodyFunctions.Properties.Caption = "";
			this.ShowLegislativeBodyFunctions.Size = new System.Drawing.Size(34, 19);
			this.ShowLegislativeBodyFunctions.TabIndex = 1;
			this.ShowLegislativeBodyFunctions.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegislativeBodyItemIsBold
			// 
			this.LegislativeBodyItemIsBold.Location = new System.Drawing.Point(99, 109);
			this.LegislativeBodyItemIsBold.Name = "LegislativeBodyItemIsBold";
			this.LegislativeBodyItemIsBold.Properties.Caption = "Pogrubione";
			this.LegislativeBodyItemIsBold.Size = new System.Drawing.Size(84, 19);
			this.LegislativeBodyItemIsBold.TabIndex = 4;
			this.LegislativeBodyItemIsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegislativeBodyOrientation
			// 
			this.LegislativeBodyOrientation.EditValue = "po-prawej";
			this.LegislativeBodyOrientation.Location = new System.Drawing.Point(175, 64);
			this.LegislativeBodyOrientation.Name = "LegislativeBodyOrientation";
			this.LegislativeBodyOrientation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LegislativeBodyOrientation.Properties.Items.AddRange(new object[] {
            "po-prawej",
            "po-lewej"});
			this.LegislativeBodyOrientation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.LegislativeBodyOrientation.ShowToolTips = false;
			this.LegislativeBodyOrientation.Size = new System.Drawing.Size(128, 20);
			this.LegislativeBodyOrientation.TabIndex = 2;
			this.LegislativeBodyOrientation.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LegislativeBodyItemIsItalic
			// 
			this.LegislativeBodyItemIsItalic.EditValue = true;
			this.LegislativeBodyItemIsItalic.Location = new System.Drawing.Point(23, 109);
			this.LegislativeBodyItemIsItalic.Name = "LegislativeBodyItemIsItalic";
			this.LegislativeBodyItemIsItalic.Properties.Caption = "Kursywą";
			this.LegislativeBodyItemIsItalic.Size = new System.Drawing.Size(70, 19);
			this.LegislativeBodyItemIsItalic.TabIndex = 3;
			this.LegislativeBodyItemIsItalic.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl15
			// 
			this.labelControl15.Location = new System.Drawing.Point(19, 67);
			this.labelControl15.Name = "labelControl15";
			this.labelControl15.Size = new System.Drawing.Size(122, 13);
			this.labelControl15.TabIndex = 99;
			this.labelControl15.Text = "Pokazuj organ kolegialny:";
			// 
			// labelControl16
			// 
			this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl16.Appearance.Options.UseFont = true;
			this.labelControl16.Location = new System.Drawing.Point(19, 90);
			this.labelControl16.Name = "labelControl16";
			this.labelControl16.Size = new System.Drawing.Size(275, 13);
			this.labelControl16.TabIndex = 101;
			this.labelControl16.Text = "Imiona i nazwiska członków organu kolegialnego";
			// 
			// panelControl5
			// 
			this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl5.Controls.Add(this.CounterSignatureIsItalic);
			this.panelControl5.Controls.Add(this.CounterSignatureIsBold);
			this.panelControl5.Controls.Add(this.labelControl6);
			this.panelControl5.Controls.Add(this.CounterSignatureText);
			this.panelControl5.Controls.Add(this.ProofOfApprovalIsItalic);
			this.panelControl5.Controls.Add(this.ProofOfApprovalIsBold);
			this.panelControl5.Controls.Add(this.labelControl13);
			this.panelControl5.Controls.Add(this.ProofOfApprovalText);
			this.panelControl5.Controls.Add(this.InAgreementIsItalic);
			this.panelControl5.Controls.Add(this.InAgreementIsBold);
			this.panelControl5.Controls.Add(this.labelControl12);
			this.panelControl5.Controls.Add(this.InAgreementText);
			this.panelControl5.Controls.Add(this.labelControl11);
			this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl5.Location = new System.Drawing.Point(7, 533);
			this.panelControl5.Name = "panelControl5";
			this.panelControl5.Size = new System.Drawing.Size(456, 255);
			this.panelControl5.TabIndex = 100;
			// 
			// CounterSignatureIsItalic
			// 
			this.CounterSignatureIsItalic.Location = new System.Drawing.Point(125, 225);
			this.CounterSignatureIsItalic.Name = "CounterSignatureIsItalic";
			this.CounterSignatureIsItalic.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.CounterSignatureIsItalic.Properties.Appearance.Options.UseFont = true;
			this.CounterSignatureIsItalic.Properties.Caption = "Kursywa";
			this.CounterSignatureIsItalic.Size = new System.Drawing.Size(102, 19);
			this.CounterSignatureIsItalic.TabIndex = 91;
			this.CounterSignatureIsItalic.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// CounterSignatureIsBold
			// 
			this.CounterSignatureIsBold.Location = new System.Drawing.Point(125, 200);
			this.CounterSignatureIsBold.Name = "CounterSignatureIsBold";
			this.CounterSignatureIsBold.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.CounterSignatureIsBold.Properties.Appearance.Options.UseFont = true;
			this.CounterSignatureIsBold.Properties.Caption = "Wytłuszczenie";
			this.CounterSignatureIsBold.Size = new System.Drawing.Size(123, 19);
			this.CounterSignatureIsBold.TabIndex = 90;
			this.CounterSignatureIsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl6
			// 
			this.labelControl6.Location = new System.Drawing.Point(19, 177);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(75, 13);
			this.labelControl6.TabIndex = 92;
			this.labelControl6.Text = "Kontrasygnata:";
			// 
			// CounterSignatureText
			// 
			this.CounterSignatureText.EditValue = "Kontrasygnata";
			this.CounterSignatureText.Location = new System.Drawing.Point(127, 174);
			this.CounterSignatureText.Name = "CounterSignatureText";
			this.CounterSignatureText.Size = new System.Drawing.Size(193, 20);
			this.CounterSignatureText.TabIndex = 89;
			this.CounterSignatureText.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// ProofOfApprovalIsItalic
			// 
			this.ProofOfApprovalIsItalic.Location = new System.Drawing.Point(125, 146);
			this.ProofOfApprovalIsItalic.Name = "ProofOfApprovalIsItalic";
			this.ProofOfApprovalIsItalic.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.ProofOfApprovalIsItalic.Properties.Appearance.Options.UseFont = true;
			this.ProofOfApprovalIsItalic.Properties.Caption = "Kursywa";
			this.ProofOfApprovalIsItalic.Size = new System.Drawing.Size(102, 19);
			this.ProofOfApprovalIsItalic.TabIndex = 5;
			this.ProofOfApprovalIsItalic.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// ProofOfApprovalIsBold
			// 
			this.ProofOfApprovalIsBold.Location = new System.Drawing.Point(125, 121);
			this.ProofOfApprovalIsBold.Name = "ProofOfApprovalIsBold";
			this.ProofOfApprovalIsBold.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.ProofOfApprovalIsBold.Properties.Appearance.Options.UseFont = true;
			this.ProofOfApprovalIsBold.Properties.Caption = "Wytłuszczenie";
			this.ProofOfApprovalIsBold.Size = new System.Drawing.Size(123, 19);
			this.ProofOfApprovalIsBold.TabIndex = 4;
			this.ProofOfApprovalIsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl13
			// 
			this.labelControl13.Location = new System.Drawing.Point(19, 98);
			this.labelControl13.Name = "labelControl13";
			this.labelControl13.Size = new System.Drawing.Size(64, 13);
			this.labelControl13.TabIndex = 88;
			this.labelControl13.Text = "Za zgodność:";
			// 
			// ProofOfApprovalText
			// 
			this.ProofOfApprovalText.EditValue = "W zgodność z oryginałem:";
			this.ProofOfApprovalText.Location = new System.Drawing.Point(127, 95);
			this.ProofOfApprovalText.Name = "ProofOfApprovalText";
			this.ProofOfApprovalText.Size = new System.Drawing.Size(193, 20);
			this.ProofOfApprovalText.TabIndex = 3;
			this.ProofOfApprovalText.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// InAgreementIsItalic
			// 
			this.InAgreementIsItalic.Location = new System.Drawing.Point(125, 70);
			this.InAgreementIsItalic.Name = "InAgreementIsItalic";
			this.InAgreementIsItalic.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.InAgreementIsItalic.Properties.Appearance.Options.UseFont = true;
			this.InAgreementIsItalic.Properties.Caption = "Kursywa";
			this.InAgreementIsItalic.Size = new System.Drawing.Size(102, 19);
			this.InAgreementIsItalic.TabIndex = 2;
			this.InAgreementIsItalic.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// InAgreementIsBold
			// 
			this.InAgreementIsBold.Location = new System.Drawing.Point(125, 45);
			this.InAgreementIsBold.Name = "InAgreementIsBold";
			this.InAgreementIsBold.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.InAgreementIsBold.Properties.Appearance.Options.UseFont = true;
			this.InAgreementIsBold.Properties.Caption = "Wytłuszczenie";
			this.InAgreementIsBold.Size = new System.Drawing.Size(123, 19);
			this.InAgreementIsBold.TabIndex = 1;
			this.InAgreementIsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl12
			// 
			this.labelControl12.Location = new System.Drawing.Point(19, 22);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(80, 13);
			this.labelControl12.TabIndex = 84;
			this.labelControl12.Text = "W porozumieniu:";
			// 
			// InAgreementText
			// 
			this.InAgreementText.EditValue = "W porozumieniu:";
			this.InAgreementText.Location = new System.Drawing.Point(127, 19);
			this.InAgreementText.Name = "InAgreementText";
			this.InAgreementText.Size = new System.Drawing.Size(193, 20);
			this.InAgreementText.TabIndex = 0;
			this.InAgreementText.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl11
			// 
			this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl11.Appearance.Options.UseFont = true;
			this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl11.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelControl11.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
			this.labelControl11.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl11.LineVisible = true;
			this.labelControl11.Location = new System.Drawing.Point(0, 0);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(456, 13);
			this.labelControl11.TabIndex = 77;
			this.labelControl11.Text = "Inne";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.labelControl3);
			this.panelControl1.Controls.Add(this.SpaceBefore);
			this.panelControl1.Controls.Add(this.labelControl25);
			this.panelControl1.Controls.Add(this.SpaceAfter);
			this.panelControl1.Controls.Add(this.labelControl24);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(7, 458);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(456, 75);
			this.panelControl1.TabIndex = 96;
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
			this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl3.LineVisible = true;
			this.labelControl3.Location = new System.Drawing.Point(0, 0);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(456, 13);
			this.labelControl3.TabIndex = 77;
			this.labelControl3.Text = "Odstępy pomiędzy podpisami";
			// 
			// SpaceBefore
			// 
			this.SpaceBefore.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.SpaceBefore.Location = new System.Drawing.Point(127, 19);
			this.SpaceBefore.Name = "SpaceBefore";
			this.SpaceBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.SpaceBefore.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.SpaceBefore.Size = new System.Drawing.Size(74, 20);
			this.SpaceBefore.TabIndex = 0;
			this.SpaceBefore.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl25
			// 
			this.labelControl25.Location = new System.Drawing.Point(19, 48);
			this.labelControl25.Name = "labelControl25";
			this.labelControl25.Size = new System.Drawing.Size(16, 13);
			this.labelControl25.TabIndex = 81;
			this.labelControl25.Text = "Po:";
			// 
			// SpaceAfter
			// 
			this.SpaceAfter.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.SpaceAfter.Location = new System.Drawing.Point(127, 45);
			this.SpaceAfter.Name = "SpaceAfter";
			this.SpaceAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.SpaceAfter.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.SpaceAfter.Size = new System.Drawing.Size(74, 20);
			this.SpaceAfter.TabIndex = 1;
			this.SpaceAfter.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl24
			// 
			this.labelControl24.Location = new System.Drawing.Point(19, 20);
			this.labelControl24.Name = "labelControl24";
			this.labelControl24.Size = new System.Drawing.Size(31, 13);
			this.labelControl24.TabIndex = 79;
			this.labelControl24.Text = "Przed:";
			// 
			// panelControl4
			// 
			this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl4.Controls.Add(this.labelControl36);
			this.panelControl4.Controls.Add(this.labelControl35);
			this.panelControl4.Controls.Add(this.labelControl34);
			this.panelControl4.Controls.Add(this.RightIndent);
			this.panelControl4.Controls.Add(this.LeftIndent);
			this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl4.Location = new System.Drawing.Point(7, 385);
			this.panelControl4.Name = "panelControl4";
			this.panelControl4.Size = new System.Drawing.Size(456, 73);
			this.panelControl4.TabIndex = 99;
			// 
			// labelControl36
			// 
			this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl36.Appearance.Options.UseFont = true;
			this.labelControl36.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl36.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelControl36.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
			this.labelControl36.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl36.LineVisible = true;
			this.labelControl36.Location = new System.Drawing.Point(0, 0);
			this.labelControl36.Name = "labelControl36";
			this.labelControl36.Size = new System.Drawing.Size(456, 13);
			this.labelControl36.TabIndex = 72;
			this.labelControl36.Text = "Wcięcia";
			// 
			// labelControl35
			// 
			this.labelControl35.Location = new System.Drawing.Point(19, 20);
			this.labelControl35.Name = "labelControl35";
			this.labelControl35.Size = new System.Drawing.Size(38, 13);
			this.labelControl35.TabIndex = 73;
			this.labelControl35.Text = "Z lewej:";
			// 
			// labelControl34
			// 
			this.labelControl34.Location = new System.Drawing.Point(19, 46);
			this.labelControl34.Name = "labelControl34";
			this.labelControl34.Size = new System.Drawing.Size(46, 13);
			this.labelControl34.TabIndex = 75;
			this.labelControl34.Text = "Z prawej:";
			// 
			// RightIndent
			// 
			this.RightIndent.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.RightIndent.Location = new System.Drawing.Point(127, 45);
			this.RightIndent.Name = "RightIndent";
			this.RightIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RightIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.RightIndent.Size = new System.Drawing.Size(74, 20);
			this.RightIndent.TabIndex = 1;
			this.RightIndent.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// LeftIndent
			// 
			this.LeftIndent.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.LeftIndent.Location = new System.Drawing.Point(127, 19);
			this.LeftIndent.Name = "LeftIndent";
			this.LeftIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LeftIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.LeftIndent.Size = new System.Drawing.Size(74, 20);
			this.LeftIndent.TabIndex = 0;
			this.LeftIndent.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// panelControl3
			// 
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.labelControl8);
			this.panelControl3.Controls.Add(this.KeepWithNext);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl3.Location = new System.Drawing.Point(7, 343);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(456, 42);
			this.panelControl3.TabIndex = 98;
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl8.Appearance.Options.UseFont = true;
			this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl8.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelControl8.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
			this.labelControl8.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl8.LineVisible = true;
			this.labelControl8.Location = new System.Drawing.Point(0, 0);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(456, 13);
			this.labelControl8.TabIndex = 91;
			this.labelControl8.Text = "Paginacja";
			// 
			// KeepWithNext
			// 
			this.KeepWithNext.Location = new System.Drawing.Point(19, 18);
			this.KeepWithNext.Name = "KeepWithNext";
			this.KeepWithNext.Properties.Caption = "Trzymaj podpisy razem:";
			this.KeepWithNext.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.KeepWithNext.Size = new System.Drawing.Size(297, 19);
			this.KeepWithNext.TabIndex = 8;
			this.KeepWithNext.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.AddComaSeparatorInSimpleSignature);
			this.panelControl2.Controls.Add(this.FirstAndSurnameIsItalic);
			this.panelControl2.Controls.Add(this.InsteadOfUnderFunction);
			this.panelControl2.Controls.Add(this.SignatureFunctionBold);
			this.panelControl2.Controls.Add(this.HideSignatures);
			this.panelControl2.Controls.Add(this.FirstAndSurnameIsNotBold);
			this.panelControl2.Controls.Add(this.labelControl1);
			this.panelControl2.Controls.Add(this.labelControl33);
			this.panelControl2.Controls.Add(this.VisualType);
			this.panelControl2.Controls.Add(this.labelControl2);
			this.panelControl2.Controls.Add(this.FirstnameInitialsOnly);
			this.panelControl2.Controls.Add(this.InsteadOf);
			this.panelControl2.Controls.Add(this.labelControl4);
			this.panelControl2.Controls.Add(this.UnderTheAuthorityOf);
			this.panelControl2.Controls.Add(this.UnderTheAuthorityOfIsBold);
			this.panelControl2.Controls.Add(this.labelControl5);
			this.panelControl2.Controls.Add(this.SignatureFunctionBottom);
			this.panelControl2.Controls.Add(this.DotCount);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl2.Location = new System.Drawing.Point(7, 28);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(456, 315);
			this.panelControl2.TabIndex = 97;
			// 
			// AddComaSeparatorInSimpleSignature
			// 
			this.AddComaSeparatorInSimpleSignature.Location = new System.Drawing.Point(14, 280);
			this.AddComaSeparatorInSimpleSignature.Name = "AddComaSeparatorInSimpleSignature";
			this.AddComaSeparatorInSimpleSignature.Properties.Appearance.Options.UseTextOptions = true;
			this.AddComaSeparatorInSimpleSignature.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.AddComaSeparatorInSimpleSignature.Properties.Caption = "W podpisach uproszczonych za nazwą funkcji podpisującego dodaj dwukropek";
			this.AddComaSeparatorInSimpleSignature.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.AddComaSeparatorInSimpleSignature.Size = new System.Drawing.Size(302, 30);
			this.AddComaSeparatorInSimpleSignature.TabIndex = 100;
			this.AddComaSeparatorInSimpleSignature.CheckedChanged += new System.EventHandler(this.OnEditValueChanged);
			this.AddComaSeparatorInSimpleSignature.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// FirstAndSurnameIsItalic
			// 
			this.FirstAndSurnameIsItalic.Location = new System.Drawing.Point(14, 180);
			this.FirstAndSurnameIsItalic.Name = "FirstAndSurnameIsItalic";
			this.FirstAndSurnameIsItalic.Properties.Caption = "Imię i nazwisko pisane kursywą";
			this.FirstAndSurnameIsItalic.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.FirstAndSurnameIsItalic.Size = new System.Drawing.Size(302, 19);
			this.FirstAndSurnameIsItalic.TabIndex = 99;
			this.FirstAndSurnameIsItalic.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// InsteadOfUnderFunction
			// 
			this.InsteadOfUnderFunction.Location = new System.Drawing.Point(233, 53);
			this.InsteadOfUnderFunction.Name = "InsteadOfUnderFunction";
			this.InsteadOfUnderFunction.Properties.Caption = "Umieść pod funkcją podpisującego";
			this.InsteadOfUnderFunction.Size = new System.Drawing.Size(188, 19);
			this.InsteadOfUnderFunction.TabIndex = 98;
			this.InsteadOfUnderFunction.TabStop = false;
			this.InsteadOfUnderFunction.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// SignatureFunctionBold
			// 
			this.SignatureFunctionBold.Location = new System.Drawing.Point(14, 255);
			this.SignatureFunctionBold.Name = "SignatureFunctionBold";
            this.SignatureFunctionBold.Properties.Caption = "Funkcja organu wytłuszczona:";
			this.SignatureFunctionBold.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.SignatureFunctionBold.Size = new System.Drawing.Size(302, 19);
			this.SignatureFunctionBold.TabIndex = 96;
			this.SignatureFunctionBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// HideSignatures
			// 
			this.HideSignatures.Location = new System.Drawing.Point(14, 230);
			this.HideSignatures.Name = "HideSignatures";
			this.HideSignatures.Properties.Caption = "Ukrywaj podpisy";
			this.HideSignatures.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.HideSignatures.Size = new System.Drawing.Size(302, 19);
			this.HideSignatures.TabIndex = 91;
			this.HideSignatures.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// FirstAndSurnameIsNotBold
			// 
			this.FirstAndSurnameIsNotBold.Location = new System.Drawing.Point(14, 205);
			this.FirstAndSurnameIsNotBold.Name = "FirstAndSurnameIsNotBold";
			this.FirstAndSurnameIsNotBold.Properties.Caption = "Imię i nazwisko pisane zwykłą czcionką:";
			this.FirstAndSurnameIsNotBold.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.FirstAndSurnameIsNotBold.Size = new System.Drawing.Size(302, 19);
			this.FirstAndSurnameIsNotBold.TabIndex = 89;
			this.FirstAndSurnameIsNotBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelControl1.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
			this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelControl1.LineVisible = true;
			this.labelControl1.Location = new System.Drawing.Point(0, 0);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(456, 13);
			this.labelControl1.TabIndex = 76;
			this.labelControl1.Text = "Ogólne";
			// 
			// labelControl33
			// 
			this.labelControl33.Location = new System.Drawing.Point(19, 28);
			this.labelControl33.Name = "labelControl33";
			this.labelControl33.Size = new System.Drawing.Size(103, 13);
			this.labelControl33.TabIndex = 70;
			this.labelControl33.Text = "Sposób wyświetlania:";
			// 
			// VisualType
			// 
			this.VisualType.Location = new System.Drawing.Point(127, 25);
			this.VisualType.Name = "VisualType";
			this.VisualType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.VisualType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.VisualType.ShowToolTips = false;
			this.VisualType.Size = new System.Drawing.Size(132, 20);
			this.VisualType.TabIndex = 0;
			this.VisualType.SelectedIndexChanged += new System.EventHandler(this.VisualType_SelectedIndexChanged);
			this.VisualType.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(19, 54);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(74, 13);
			this.labelControl2.TabIndex = 82;
			this.labelControl2.Text = "W zastępstwie:";
			// 
			// FirstnameInitialsOnly
			// 
			this.FirstnameInitialsOnly.Location = new System.Drawing.Point(14, 155);
			this.FirstnameInitialsOnly.Name = "FirstnameInitialsOnly";
			this.FirstnameInitialsOnly.Properties.Caption = "Inicjały imienia w podpisach i liście członków organu:";
			this.FirstnameInitialsOnly.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.FirstnameInitialsOnly.Size = new System.Drawing.Size(302, 19);
			this.FirstnameInitialsOnly.TabIndex = 6;
			this.FirstnameInitialsOnly.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// InsteadOf
			// 
			this.InsteadOf.Location = new System.Drawing.Point(127, 51);
			this.InsteadOf.Name = "InsteadOf";
			this.InsteadOf.Size = new System.Drawing.Size(100, 20);
			this.InsteadOf.TabIndex = 1;
			this.InsteadOf.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(19, 80);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(78, 13);
			this.labelControl4.TabIndex = 84;
			this.labelControl4.Text = "Z upoważnienia:";
			// 
			// UnderTheAuthorityOf
			// 
			this.UnderTheAuthorityOf.Location = new System.Drawing.Point(127, 77);
			this.UnderTheAuthorityOf.Name = "UnderTheAuthorityOf";
			this.UnderTheAuthorityOf.Size = new System.Drawing.Size(100, 20);
			this.UnderTheAuthorityOf.TabIndex = 2;
			this.UnderTheAuthorityOf.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// UnderTheAuthorityOfIsBold
			// 
			this.UnderTheAuthorityOfIsBold.Location = new System.Drawing.Point(233, 78);
			this.UnderTheAuthorityOfIsBold.Name = "UnderTheAuthorityOfIsBold";
			this.UnderTheAuthorityOfIsBold.Properties.Caption = "Wytłuszczony";
			this.UnderTheAuthorityOfIsBold.Size = new System.Drawing.Size(95, 19);
			this.UnderTheAuthorityOfIsBold.TabIndex = 3;
			this.UnderTheAuthorityOfIsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(19, 106);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(61, 13);
			this.labelControl5.TabIndex = 87;
			this.labelControl5.Text = "Ilość kropek:";
			// 
			// SignatureFunctionBottom
			// 
			this.SignatureFunctionBottom.Location = new System.Drawing.Point(14, 129);
			this.SignatureFunctionBottom.Name = "SignatureFunctionBottom";
			this.SignatureFunctionBottom.Properties.Caption = "Wstaw funkcję podpisujacego w dolnej częsci podpisu:";
			this.SignatureFunctionBottom.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.SignatureFunctionBottom.Size = new System.Drawing.Size(302, 19);
			this.SignatureFunctionBottom.TabIndex = 5;
			this.SignatureFunctionBottom.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// DotCount
			// 
			this.DotCount.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.DotCount.Location = new System.Drawing.Point(127, 103);
			this.DotCount.Name = "DotCount";
			this.DotCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.DotCount.Properties.IsFloatValue = false;
			this.DotCount.Properties.Mask.EditMask = "N00";
			this.DotCount.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
			this.DotCount.Size = new System.Drawing.Size(74, 20);
			this.DotCount.TabIndex = 3;
			this.DotCount.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
			// 
			// SignatureElementFormattingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grMain);
			this.Name = "SignatureElementFormattingControl";
			this.Size = new System.Drawing.Size(470, 1024);
			((System.ComponentModel.ISupportInitialize)(this.grMain)).EndInit();
			this.grMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			this.panelControl6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemCenterAlign.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemSpaceBefore.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemSpaceAfter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyFunctionIsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemIsDotted.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShowLegislativeBodyFunctions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemIsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOrientation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyItemIsItalic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.panelControl5.ResumeLayout(false);
			this.panelControl5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CounterSignatureIsItalic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CounterSignatureIsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CounterSignatureText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProofOfApprovalIsItalic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProofOfApprovalIsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProofOfApprovalText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InAgreementIsItalic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InAgreementIsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InAgreementText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SpaceBefore.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SpaceAfter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			this.panelControl4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RightIndent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftIndent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.KeepWithNext.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddComaSeparatorInSimpleSignature.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FirstAndSurnameIsItalic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InsteadOfUnderFunction.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SignatureFunctionBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HideSignatures.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FirstAndSurnameIsNotBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VisualType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FirstnameInitialsOnly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InsteadOf.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UnderTheAuthorityOf.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UnderTheAuthorityOfIsBold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SignatureFunctionBottom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DotCount.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.GroupControl grMain;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit VisualType;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.SpinEdit LeftIndent;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.SpinEdit RightIndent;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit SpaceBefore;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.SpinEdit SpaceAfter;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.TextEdit UnderTheAuthorityOf;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit InsteadOf;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit UnderTheAuthorityOfIsBold;
        private DevExpress.XtraEditors.SpinEdit DotCount;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit SignatureFunctionBottom;
        private DevExpress.XtraEditors.CheckEdit KeepWithNext;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CheckEdit FirstnameInitialsOnly;
        private DevExpress.XtraEditors.CheckEdit LegislativeBodyFunctionIsBold;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.CheckEdit InAgreementIsItalic;
        private DevExpress.XtraEditors.CheckEdit InAgreementIsBold;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit InAgreementText;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.CheckEdit ProofOfApprovalIsItalic;
        private DevExpress.XtraEditors.CheckEdit ProofOfApprovalIsBold;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit ProofOfApprovalText;
        private DevExpress.XtraEditors.CheckEdit ShowLegislativeBodyFunctions;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.ComboBoxEdit LegislativeBodyOrientation;
        private DevExpress.XtraEditors.CheckEdit LegislativeBodyItemIsItalic;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.SpinEdit LegislativeBodyItemSpaceBefore;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.SpinEdit LegislativeBodyItemSpaceAfter;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.CheckEdit LegislativeBodyItemIsDotted;
        private DevExpress.XtraEditors.CheckEdit LegislativeBodyItemIsBold;
        private DevExpress.XtraEditors.CheckEdit FirstAndSurnameIsNotBold;
        private DevExpress.XtraEditors.CheckEdit HideSignatures;
        private DevExpress.XtraEditors.CheckEdit SignatureFunctionBold;
        private DevExpress.XtraEditors.CheckEdit LegislativeBodyItemCenterAlign;
        private DevExpress.XtraEditors.CheckEdit InsteadOfUnderFunction;
        private DevExpress.XtraEditors.CheckEdit FirstAndSurnameIsItalic;
        private DevExpress.XtraEditors.CheckEdit CounterSignatureIsItalic;
        private DevExpress.XtraEditors.CheckEdit CounterSignatureIsBold;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit CounterSignatureText;
        private DevExpress.XtraEditors.CheckEdit AddComaSeparatorInSimpleSignature;

    }
}
