namespace VELVENEX.Editor.UI.Controls.Options
{
    partial class SettingsCard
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtGenerateSimpleXmlInAttachments_Edit = new DevExpress.XtraEditors.CheckEdit();
            this.txtAllowParagraphs_Edit = new DevExpress.XtraEditors.CheckEdit();
            this.txtAllowAttachmentsParagraphs_Edit = new DevExpress.XtraEditors.CheckEdit();
            this.txtGenerateSimpleXmlInAttachments_Caption = new DevExpress.XtraEditors.LabelControl();
            this.txtAllowAttachmentsParagraphs_Caption = new DevExpress.XtraEditors.LabelControl();
            this.txtAllowParagraphs_Caption = new DevExpress.XtraEditors.LabelControl();
            this.txtParagraphLogic_Edit = new DevExpress.XtraEditors.LookUpEdit();
            this.txtArticleLogic_Caption = new DevExpress.XtraEditors.LabelControl();
            this.txtArticleLogic_Edit = new DevExpress.XtraEditors.LookUpEdit();
            this.txtParagraphLogic_Caption = new DevExpress.XtraEditors.LabelControl();
            this.txtFontSize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtFontFamilly = new DevExpress.XtraEditors.FontEdit();
            this.lblDefaultFont = new DevExpress.XtraEditors.LabelControl();
            this.txtLogic = new DevExpress.XtraEditors.LookUpEdit();
            this.lblLogic = new DevExpress.XtraEditors.LabelControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGenerateSimpleXmlInAttachments_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAllowParagraphs_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAllowAttachmentsParagraphs_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParagraphLogic_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArticleLogic_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontFamilly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogic.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(697, 51);
            this.panel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(50, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(647, 51);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ustawienia dla dokumentów tworzonych w edytorze";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = global::VELVENEX.Editor.UI.Properties.Resources.Options_Display;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 51);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 51);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panelControl1.Size = new System.Drawing.Size(697, 26);
            this.panelControl1.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(7, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(688, 22);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Ustawienia domyślne dla nowych dokumentów";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtGenerateSimpleXmlInAttachments_Edit);
            this.panel2.Controls.Add(this.txtAllowParagraphs_Edit);
            this.panel2.Controls.Add(this.txtAllowAttachmentsParagraphs_Edit);
            this.panel2.Controls.Add(this.txtGenerateSimpleXmlInAttachments_Caption);
            this.panel2.Controls.Add(this.txtAllowAttachmentsParagraphs_Caption);
            this.panel2.Controls.Add(this.txtAllowParagraphs_Caption);
            this.panel2.Controls.Add(this.txtParagraphLogic_Edit);
            this.panel2.Controls.Add(this.txtArticleLogic_Caption);
            this.panel2.Controls.Add(this.txtArticleLogic_Edit);
            this.panel2.Controls.Add(this.txtParagraphLogic_Caption);
            this.panel2.Controls.Add(this.txtFontSize);
            this.panel2.Controls.Add(this.txtFontFamilly);
            this.panel2.Controls.Add(this.lblDefaultFont);
            this.panel2.Controls.Add(this.txtLogic);
            this.panel2.Controls.Add(this.lblLogic);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 77);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(697, 287);
            this.panel2.TabIndex = 4;
            // 
            // txtGenerateSimpleXmlInAttachments_Edit
            // 
            this.txtGenerateSimpleXmlInAttachments_Edit.Location = new System.Drawing.Point(287, 219);
            this.txtGenerateSimpleXmlInAttachments_Edit.Name = "txtGenerateSimpleXmlInAttachments_Edit";
            this.txtGenerateSimpleXmlInAttachments_Edit.Properties.Caption = "";
            this.txtGenerateSimpleXmlInAttachments_Edit.Size = new System.Drawing.Size(154, 19);
            this.txtGenerateSimpleXmlInAttachments_Edit.TabIndex = 34;
            // 
            // txtAllowParagraphs_Edit
            // 
            this.txtAllowParagraphs_Edit.Location = new System.Drawing.Point(287, 169);
            this.txtAllowParagraphs_Edit.Name = "txtAllowParagraphs_Edit";
            this.txtAllowParagraphs_Edit.Properties.Caption = "";
            this.txtAllowParagraphs_Edit.Size = new System.Drawing.Size(154, 19);
            this.txtAllowParagraphs_Edit.TabIndex = 32;
            // 
            // txtAllowAttachmentsParagraphs_Edit
            // 
            this.txtAllowAttachmentsParagraphs_Edit.Location = new System.Drawing.Point(287, 194);
            this.txtAllowAttachmentsParagraphs_Edit.Name = "txtAllowAttachmentsParagraphs_Edit";
            this.txtAllowAttachmentsParagraphs_Edit.Properties.Caption = "";
            this.txtAllowAttachmentsParagraphs_Edit.Size = new System.Drawing.Size(154, 19);
            this.txtAllowAttachmentsParagraphs_Edit.TabIndex = 33;
            // 
            // txtGenerateSimpleXmlInAttachments_Caption
            // 
            this.txtGenerateSimpleXmlInAttachments_Caption.Location = new System.Drawing.Point(7, 222);
            this.txtGenerateSimpleXmlInAttachments_Caption.Name = "txtGenerateSimpleXmlInAttachments_Caption";
            this.txtGenerateSimpleXmlInAttachments_Caption.Size = new System.Drawing.Size(274, 13);
            this.txtGenerateSimpleXmlInAttachments_Caption.TabIndex = 30;
            this.txtGenerateSimpleXmlInAttachments_Caption.Text = "Nie rozpoznawaj jednostek redakcyjnych w załącznikach:\r\n";
            // 
            // txtAllowAttachmentsParagraphs_Caption
            // 
            this.txtAllowAttachmentsParagraphs_Caption.Location = new System.Drawing.Point(7, 197);
            this.txtAllowAttachmentsParagraphs_Caption.Name = "txtAllowAttachmentsParagraphs_Caption";
            this.txtAllowAttachmentsParagraphs_Caption.Size = new System.Drawing.Size(238, 13);
            this.txtAllowAttachmentsParagraphs_Caption.TabIndex = 27;
            this.txtAllowAttachmentsParagraphs_Caption.Text = "Pozwalaj na stosowanie akapitów w załącznikach:";
            // 
            // txtAllowParagraphs_Caption
            // 
            this.txtAllowParagraphs_Caption.Location = new System.Drawing.Point(7, 172);
            this.txtAllowParagraphs_Caption.Name = "txtAllowParagraphs_Caption";
            this.txtAllowParagraphs_Caption.Size = new System.Drawing.Size(164, 13);
            this.txtAllowParagraphs_Caption.TabIndex = 24;
            this.txtAllowParagraphs_Caption.Text = "Pozwalaj na stosowanie akapitów:";
            // 
            // txtParagraphLogic_Edit
            // 
            this.txtParagraphLogic_Edit.Location = new System.Drawing.Point(68, 143);
            this.txtParagraphLogic_Edit.Name = "txtParagraphLogic_Edit";
            this.txtParagraphLogic_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtParagraphLogic_Edit.Properties.DropDownRows = 3;
            this.txtParagraphLogic_Edit.Properties.NullText = "";
            this.txtParagraphLogic_Edit.Properties.NullValuePrompt = "Wybierz logikę";
            this.txtParagraphLogic_Edit.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtParagraphLogic_Edit.Size = new System.Drawing.Size(138, 20);
            this.txtParagraphLogic_Edit.TabIndex = 19;
            // 
            // txtArticleLogic_Caption
            // 
            this.txtArticleLogic_Caption.Location = new System.Drawing.Point(7, 146);
            this.txtArticleLogic_Caption.Name = "txtArticleLogic_Caption";
            this.txtArticleLogic_Caption.Size = new System.Drawing.Size(47, 13);
            this.txtArticleLogic_Caption.TabIndex = 18;
            this.txtArticleLogic_Caption.Text = "Logika §.:";
            // 
            // txtArticleLogic_Edit
            // 
            this.txtArticleLogic_Edit.Location = new System.Drawing.Point(68, 117);
            this.txtArticleLogic_Edit.Name = "txtArticleLogic_Edit";
            this.txtArticleLogic_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtArticleLogic_Edit.Properties.DropDownRows = 3;
            this.txtArticleLogic_Edit.Properties.NullText = "";
            this.txtArticleLogic_Edit.Properties.NullValuePrompt = "Wybierz logikę";
            this.txtArticleLogic_Edit.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtArticleLogic_Edit.Size = new System.Drawing.Size(138, 20);
            this.txtArticleLogic_Edit.TabIndex = 17;
            // 
            // txtParagraphLogic_Caption
            // 
            this.txtParagraphLogic_Caption.Location = new System.Drawing.Point(7, 120);
            this.txtParagraphLogic_Caption.Name = "txtParagraphLogic_Caption";
            this.txtParagraphLogic_Caption.Size = new System.Drawing.Size(55, 13);
            this.txtParagraphLogic_Caption.TabIndex = 16;
            this.txtParagraphLogic_Caption.Text = "Logika art.:";
            // 
            // txtFontSize
            // 
            this.txtFontSize.Location = new System.Drawing.Point(212, 84);
            this.txtFontSize.Name = "txtFontSize";
            this.txtFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtFontSize.Properties.DisplayFormat.FormatString = "d";
            this.txtFontSize.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFontSize.Properties.EditFormat.FormatString = "d";
            this.txtFontSize.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFontSize.Properties.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "34",
            "48",
            "72"});
            this.txtFontSize.Size = new System.Drawing.Size(53, 20);
            this.txtFontSize.TabIndex = 15;
            this.txtFontSize.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.txtFontSize_ParseEditValue);
            // 
            // txtFontFamilly
            // 
            this.txtFontFamilly.Location = new System.Drawing.Point(7, 84);
            this.txtFontFamilly.Name = "txtFontFamilly";
            this.txtFontFamilly.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtFontFamilly.Size = new System.Drawing.Size(199, 20);
            this.txtFontFamilly.TabIndex = 14;
            // 
            // lblDefaultFont
            // 
            this.lblDefaultFont.Location = new System.Drawing.Point(7, 65);
            this.lblDefaultFont.Name = "lblDefaultFont";
            this.lblDefaultFont.Size = new System.Drawing.Size(93, 13);
            this.lblDefaultFont.TabIndex = 13;
            this.lblDefaultFont.Text = "Domyślna czcionka:";
            // 
            // txtLogic
            // 
            this.txtLogic.Location = new System.Drawing.Point(7, 31);
            this.txtLogic.Name = "txtLogic";
            this.txtLogic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLogic.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("My", "Logika")});
            this.txtLogic.Properties.DropDownRows = 3;
            this.txtLogic.Size = new System.Drawing.Size(199, 20);
            this.txtLogic.TabIndex = 10;
            this.txtLogic.GetNotInListValue += new DevExpress.XtraEditors.Controls.GetNotInListValueEventHandler(this.txtLogic_GetNotInListValue);
            this.txtLogic.EditValueChanged += new System.EventHandler(this.txtLogic_EditValueChanged);
            // 
            // lblLogic
            // 
            this.lblLogic.Location = new System.Drawing.Point(7, 12);
            this.lblLogic.Name = "lblLogic";
            this.lblLogic.Size = new System.Drawing.Size(34, 13);
            this.lblLogic.TabIndex = 9;
            this.lblLogic.Text = "Logika:";
            // 
            // SettingsCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "SettingsCard";
            this.Size = new System.Drawing.Size(697, 574);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGenerateSimpleXmlInAttachments_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAllowParagraphs_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAllowAttachmentsParagraphs_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParagraphLogic_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArticleLogic_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontFamilly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogic.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit txtLogic;
        private DevExpress.XtraEditors.LabelControl lblLogic;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.ComboBoxEdit txtFontSize;
        private DevExpress.XtraEditors.FontEdit txtFontFamilly;
        private DevExpress.XtraEditors.LabelControl lblDefaultFont;
        private DevExpress.XtraEditors.LabelControl txtParagraphLogic_Caption;
        private DevExpress.XtraEditors.LookUpEdit txtArticleLogic_Edit;
        private DevExpress.XtraEditors.LabelControl txtArticleLogic_Caption;
        private DevExpress.XtraEditors.LookUpEdit txtParagraphLogic_Edit;
        private DevExpress.XtraEditors.LabelControl txtAllowParagraphs_Caption;
        private DevExpress.XtraEditors.LabelControl txtAllowAttachmentsParagraphs_Caption;
        private DevExpress.XtraEditors.LabelControl txtGenerateSimpleXmlInAttachments_Caption;
        private DevExpress.XtraEditors.CheckEdit txtGenerateSimpleXmlInAttachments_Edit;
        private DevExpress.XtraEditors.CheckEdit txtAllowParagraphs_Edit;
        private DevExpress.XtraEditors.CheckEdit txtAllowAttachmentsParagraphs_Edit;

    }
}
