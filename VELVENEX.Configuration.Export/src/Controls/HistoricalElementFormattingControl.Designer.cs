namespace VELVENEX.Configuration.Export.Controls
{
    partial class HistoricalElementFormattingControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grMain = new DevExpress.XtraEditors.GroupControl();
            this.DisableColors = new DevExpress.XtraEditors.CheckEdit();
            this.HistoricalFooterFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.HistoricalFooterFontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.IsItalic = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.DeleteColor = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ChangeColor = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.AddColor = new DevExpress.XtraEditors.ColorEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).BeginInit();
            this.grMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisableColors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricalFooterFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricalFooterFontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsItalic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddColor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grMain
            // 
            this.grMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grMain.Appearance.Options.UseBackColor = true;
            this.grMain.CaptionImage = global::VELVENEX.Configuration.Export.Properties.Resources.cytowanie16;
            this.grMain.Controls.Add(this.DisableColors);
            this.grMain.Controls.Add(this.HistoricalFooterFontSize);
            this.grMain.Controls.Add(this.labelControl32);
            this.grMain.Controls.Add(this.labelControl31);
            this.grMain.Controls.Add(this.labelControl30);
            this.grMain.Controls.Add(this.HistoricalFooterFontFamily);
            this.grMain.Controls.Add(this.labelControl36);
            this.grMain.Controls.Add(this.IsItalic);
            this.grMain.Controls.Add(this.labelControl3);
            this.grMain.Controls.Add(this.DeleteColor);
            this.grMain.Controls.Add(this.labelControl2);
            this.grMain.Controls.Add(this.ChangeColor);
            this.grMain.Controls.Add(this.labelControl1);
            this.grMain.Controls.Add(this.AddColor);
            this.grMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grMain.Location = new System.Drawing.Point(0, 0);
            this.grMain.Name = "grMain";
            this.grMain.Size = new System.Drawing.Size(330, 279);
            this.grMain.TabIndex = 0;
            this.grMain.Text = "Ustawienia widoku porównawczego";
            // 
            // DisableColors
            // 
            this.DisableColors.Location = new System.Drawing.Point(12, 114);
            this.DisableColors.Name = "DisableColors";
            this.DisableColors.Properties.Caption = "Nie stosuj kolorowania";
            this.DisableColors.Size = new System.Drawing.Size(279, 19);
            this.DisableColors.TabIndex = 59;
            this.DisableColors.CheckedChanged += new System.EventHandler(this.JaltavelFormatting_CheckedChanged);
            this.DisableColors.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // HistoricalFooterFontSize
            // 
            this.HistoricalFooterFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.HistoricalFooterFontSize.Location = new System.Drawing.Point(83, 215);
            this.HistoricalFooterFontSize.Name = "HistoricalFooterFontSize";
            this.HistoricalFooterFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.HistoricalFooterFontSize.Properties.IsFloatValue = false;
            this.HistoricalFooterFontSize.Properties.Mask.EditMask = "N00";
            this.HistoricalFooterFontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.HistoricalFooterFontSize.Size = new System.Drawing.Size(55, 20);
            this.HistoricalFooterFontSize.TabIndex = 56;
            this.HistoricalFooterFontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(14, 218);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(42, 13);
            this.labelControl32.TabIndex = 57;
            this.labelControl32.Text = "Rozmiar:";
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(14, 192);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(46, 13);
            this.labelControl31.TabIndex = 55;
            this.labelControl31.Text = "Czcionka:";
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(144, 218);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(10, 13);
            this.labelControl30.TabIndex = 58;
            this.labelControl30.Text = "pt";
            // 
            // HistoricalFooterFontFamily
            // 
            this.HistoricalFooterFontFamily.EditValue = "Arial";
            this.HistoricalFooterFontFamily.Location = new System.Drawing.Point(83, 189);
            this.HistoricalFooterFontFamily.Name = "HistoricalFooterFontFamily";
            this.HistoricalFooterFontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.HistoricalFooterFontFamily.Size = new System.Drawing.Size(208, 20);
            this.HistoricalFooterFontFamily.TabIndex = 54;
            this.HistoricalFooterFontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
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
            this.labelControl36.Location = new System.Drawing.Point(14, 149);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(311, 13);
            this.labelControl36.TabIndex = 53;
            this.labelControl36.Text = "Stopka tekstu porównawczego";
            // 
            // IsItalic
            // 
            this.IsItalic.Location = new System.Drawing.Point(12, 168);
            this.IsItalic.Name = "IsItalic";
            this.IsItalic.Properties.Caption = "Kursywa";
            this.IsItalic.Size = new System.Drawing.Size(69, 19);
            this.IsItalic.TabIndex = 48;
            this.IsItalic.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 84);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(33, 13);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Uchyl: ";
            // 
            // DeleteColor
            // 
            this.DeleteColor.EditValue = System.Drawing.Color.Empty;
            this.DeleteColor.Location = new System.Drawing.Point(83, 81);
            this.DeleteColor.Name = "DeleteColor";
            this.DeleteColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DeleteColor.Properties.ShowWebColors = false;
            this.DeleteColor.Size = new System.Drawing.Size(100, 20);
            this.DeleteColor.TabIndex = 4;
            this.DeleteColor.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 58);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(41, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Zamień: ";
            // 
            // ChangeColor
            // 
            this.ChangeColor.EditValue = System.Drawing.Color.Empty;
            this.ChangeColor.Location = new System.Drawing.Point(83, 55);
            this.ChangeColor.Name = "ChangeColor";
            this.ChangeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ChangeColor.Properties.ShowWebColors = false;
            this.ChangeColor.Size = new System.Drawing.Size(100, 20);
            this.ChangeColor.TabIndex = 2;
            this.ChangeColor.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(35, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Dodaj: ";
            // 
            // AddColor
            // 
            this.AddColor.EditValue = System.Drawing.Color.Empty;
            this.AddColor.Location = new System.Drawing.Point(83, 29);
            this.AddColor.Name = "AddColor";
            this.AddColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.AddColor.Properties.ShowWebColors = false;
            this.AddColor.Size = new System.Drawing.Size(100, 20);
            this.AddColor.TabIndex = 0;
            this.AddColor.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // HistoricalElementFormattingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grMain);
            this.Name = "HistoricalElementFormattingControl";
            this.Size = new System.Drawing.Size(330, 279);
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).EndInit();
            this.grMain.ResumeLayout(false);
            this.grMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisableColors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricalFooterFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricalFooterFontFamily.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsItalic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddColor.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grMain;
        private DevExpress.XtraEditors.ColorEdit AddColor;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ColorEdit DeleteColor;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ColorEdit ChangeColor;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit IsItalic;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.SpinEdit HistoricalFooterFontSize;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.FontEdit HistoricalFooterFontFamily;
        private DevExpress.XtraEditors.CheckEdit DisableColors;
    }
}
