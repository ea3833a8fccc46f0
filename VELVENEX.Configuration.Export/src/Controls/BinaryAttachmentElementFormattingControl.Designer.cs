using System;
using System.Windows.Forms;
namespace VELVENEX.Configuration.Export.Controls
{
    partial class BinaryAttachmentElementFormattingControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BinaryAttachmentElementFormattingControl));
            this.grMain = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.FontSize = new DevExpress.XtraEditors.SpinEdit();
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
            this.DrawBinaryHeader = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ElementImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).BeginInit();
            this.grMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSpacing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftIndent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightIndent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawBinaryHeader.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grMain
            // 
            this.grMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grMain.Appearance.Options.UseBackColor = true;
            this.grMain.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.grMain.AppearanceCaption.Options.UseFont = true;
            this.grMain.Controls.Add(this.panelControl1);
            this.grMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grMain.Location = new System.Drawing.Point(0, 0);
            this.grMain.Name = "grMain";
            this.grMain.Size = new System.Drawing.Size(527, 121);
            this.grMain.TabIndex = 1;
            this.grMain.Text = "Nazwa jednostki";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.FontSize);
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
            this.panelControl1.Controls.Add(this.DrawBinaryHeader);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(2, 20);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(523, 99);
            this.panelControl1.TabIndex = 79;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(304, 62);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(84, 13);
            this.labelControl6.TabIndex = 82;
            this.labelControl6.Text = "Wielkość czcionki:";
            // 
            // FontSize
            // 
            this.FontSize.EditValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.FontSize.Location = new System.Drawing.Point(394, 59);
            this.FontSize.Name = "FontSize";
            this.FontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FontSize.Properties.IsFloatValue = false;
            this.FontSize.Properties.Mask.EditMask = "\\d+";
            this.FontSize.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.FontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.FontSize.Size = new System.Drawing.Size(74, 20);
            this.FontSize.TabIndex = 81;
            this.FontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new System.Drawing.Point(7, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(510, 13);
            this.labelControl1.TabIndex = 64;
            this.labelControl1.Text = "Ogólne";
            // 
            // LineSpacing
            // 
            this.LineSpacing.Location = new System.Drawing.Point(336, 242);
            this.LineSpacing.Name = "LineSpacing";
            this.LineSpacing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LineSpacing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.LineSpacing.ShowToolTips = false;
            this.LineSpacing.Size = new System.Drawing.Size(132, 20);
            this.LineSpacing.TabIndex = 78;
            this.LineSpacing.Visible = false;
            // 
            // Alignment
            // 
            this.Alignment.Location = new System.Drawing.Point(121, 30);
            this.Alignment.Name = "Alignment";
            this.Alignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Alignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.Alignment.ShowToolTips = false;
            this.Alignment.Size = new System.Drawing.Size(132, 20);
            this.Alignment.TabIndex = 62;
            this.Alignment.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(236, 243);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(46, 13);
            this.labelControl4.TabIndex = 77;
            this.labelControl4.Text = "Interlinia:";
            this.labelControl4.Visible = false;
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(17, 30);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(64, 13);
            this.labelControl33.TabIndex = 63;
            this.labelControl33.Text = "Wyrównanie:";
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(13, 243);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(16, 13);
            this.labelControl25.TabIndex = 76;
            this.labelControl25.Text = "Po:";
            this.labelControl25.Visible = false;
            // 
            // labelControl36
            // 
            this.labelControl36.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl36.Appearance.Options.UseFont = true;
            this.labelControl36.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl36.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl36.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl36.LineVisible = true;
            this.labelControl36.Location = new System.Drawing.Point(7, 108);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(510, 13);
            this.labelControl36.TabIndex = 66;
            this.labelControl36.Text = "Wcięcia";
            this.labelControl36.Visible = false;
            // 
            // SpaceAfter
            // 
            this.SpaceAfter.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.SpaceAfter.Location = new System.Drawing.Point(117, 242);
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
            this.SpaceAfter.TabIndex = 75;
            this.SpaceAfter.Visible = false;
            // 
            // LeftIndent
            // 
            this.LeftIndent.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.LeftIndent.Location = new System.Drawing.Point(117, 135);
            this.LeftIndent.Name = "LeftIndent";
            this.LeftIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LeftIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.LeftIndent.Size = new System.Drawing.Size(74, 20);
            this.LeftIndent.TabIndex = 65;
            this.LeftIndent.Visible = false;
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(13, 217);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(31, 13);
            this.labelControl24.TabIndex = 74;
            this.labelControl24.Text = "Przed:";
            this.labelControl24.Visible = false;
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(13, 136);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(38, 13);
            this.labelControl35.TabIndex = 67;
            this.labelControl35.Text = "Z lewej:";
            this.labelControl35.Visible = false;
            // 
            // SpaceBefore
            // 
            this.SpaceBefore.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.SpaceBefore.Location = new System.Drawing.Point(117, 216);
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
            this.SpaceBefore.TabIndex = 73;
            this.SpaceBefore.Visible = false;
            // 
            // RightIndent
            // 
            this.RightIndent.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.RightIndent.Location = new System.Drawing.Point(117, 161);
            this.RightIndent.Name = "RightIndent";
            this.RightIndent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RightIndent.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.RightIndent.Size = new System.Drawing.Size(74, 20);
            this.RightIndent.TabIndex = 68;
            this.RightIndent.Visible = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new System.Drawing.Point(7, 191);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(510, 13);
            this.labelControl3.TabIndex = 72;
            this.labelControl3.Text = "Odstępy";
            this.labelControl3.Visible = false;
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(13, 162);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(46, 13);
            this.labelControl34.TabIndex = 69;
            this.labelControl34.Text = "Z prawej:";
            this.labelControl34.Visible = false;
            // 
            // DrawBinaryHeader
            // 
            this.DrawBinaryHeader.Location = new System.Drawing.Point(275, 61);
            this.DrawBinaryHeader.Name = "DrawBinaryHeader";
            this.DrawBinaryHeader.Properties.Caption = "";
            this.DrawBinaryHeader.Size = new System.Drawing.Size(75, 19);
            this.DrawBinaryHeader.TabIndex = 71;
            this.DrawBinaryHeader.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(18, 62);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(251, 13);
            this.labelControl2.TabIndex = 70;
            this.labelControl2.Text = "Generuj nagłówek w pliku PDF załącznika binarnego:";
            // 
            // ElementImages
            // 
            this.ElementImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ElementImages.ImageStream")));
            this.ElementImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ElementImages.Images.SetKeyName(0, "zalacznik");
            this.ElementImages.Images.SetKeyName(1, "Załącznik binarny");
            this.ElementImages.Images.SetKeyName(2, "uzasadnienie");
            // 
            // BinaryAttachmentElementFormattingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grMain);
            this.Name = "BinaryAttachmentElementFormattingControl";
            this.Size = new System.Drawing.Size(527, 121);
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).EndInit();
            this.grMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSpacing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftIndent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightIndent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawBinaryHeader.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.GroupControl grMain;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit LineSpacing;
        private DevExpress.XtraEditors.ComboBoxEdit Alignment;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.SpinEdit SpaceAfter;
        private DevExpress.XtraEditors.SpinEdit LeftIndent;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.SpinEdit SpaceBefore;
        private DevExpress.XtraEditors.SpinEdit RightIndent;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.CheckEdit DrawBinaryHeader;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private ImageList ElementImages;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SpinEdit FontSize;
    }
}
