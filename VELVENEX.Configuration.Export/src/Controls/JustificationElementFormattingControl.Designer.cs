namespace VELVENEX.Configuration.Export.Controls
{
    partial class JustificationElementFormattingControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JustificationElementFormattingControl));
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.defaultTab = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.GenerateJustificationWithMainDocument = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.IsCaps = new DevExpress.XtraEditors.CheckEdit();
            this.IsBold = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.LetterSpacing = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.LikeAttachment = new DevExpress.XtraEditors.CheckEdit();
            this.likeAttachmentTab = new DevExpress.XtraTab.XtraTabPage();
            this.likeAttachmentFormattingControl = new AttachmentElementFormattingControl();
            this.grMain = new DevExpress.XtraEditors.GroupControl();
            this.ElementImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.defaultTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateJustificationWithMainDocument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCaps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LetterSpacing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LikeAttachment.Properties)).BeginInit();
            this.likeAttachmentTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).BeginInit();
            this.grMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabs.Appearance.Options.UseBackColor = true;
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(7, 25);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.defaultTab;
            this.tabs.Size = new System.Drawing.Size(480, 468);
            this.tabs.TabIndex = 0;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.defaultTab,
            this.likeAttachmentTab});
            // 
            // defaultTab
            // 
            this.defaultTab.Controls.Add(this.labelControl3);
            this.defaultTab.Controls.Add(this.GenerateJustificationWithMainDocument);
            this.defaultTab.Controls.Add(this.labelControl10);
            this.defaultTab.Controls.Add(this.labelControl11);
            this.defaultTab.Controls.Add(this.IsCaps);
            this.defaultTab.Controls.Add(this.IsBold);
            this.defaultTab.Controls.Add(this.labelControl1);
            this.defaultTab.Controls.Add(this.LetterSpacing);
            this.defaultTab.Controls.Add(this.labelControl2);
            this.defaultTab.Controls.Add(this.LikeAttachment);
            this.defaultTab.Image = ((System.Drawing.Image)(resources.GetObject("defaultTab.Image")));
            this.defaultTab.Name = "defaultTab";
            this.defaultTab.Size = new System.Drawing.Size(474, 437);
            this.defaultTab.Text = "Tytuł";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(16, 119);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(196, 26);
            this.labelControl3.TabIndex = 41;
            this.labelControl3.Text = "Pozostaw uzasadnienie w dokumencie \r\ngłównym podczas generowania pliku PDF ";
            this.labelControl3.Visible = false;
            // 
            // GenerateJustificationWithMainDocument
            // 
            this.GenerateJustificationWithMainDocument.Location = new System.Drawing.Point(222, 124);
            this.GenerateJustificationWithMainDocument.Name = "GenerateJustificationWithMainDocument";
            this.GenerateJustificationWithMainDocument.Properties.Caption = "";
            this.GenerateJustificationWithMainDocument.Size = new System.Drawing.Size(36, 19);
            this.GenerateJustificationWithMainDocument.TabIndex = 42;
            this.GenerateJustificationWithMainDocument.Visible = false;
            this.GenerateJustificationWithMainDocument.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(16, 15);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(71, 13);
            this.labelControl10.TabIndex = 33;
            this.labelControl10.Text = "Wytłuszczony:";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(16, 39);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(95, 13);
            this.labelControl11.TabIndex = 35;
            this.labelControl11.Text = "Wszystkie wersaliki:";
            // 
            // IsCaps
            // 
            this.IsCaps.Location = new System.Drawing.Point(146, 36);
            this.IsCaps.Name = "IsCaps";
            this.IsCaps.Properties.Caption = "";
            this.IsCaps.Size = new System.Drawing.Size(36, 19);
            this.IsCaps.TabIndex = 36;
            this.IsCaps.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // IsBold
            // 
            this.IsBold.Location = new System.Drawing.Point(146, 12);
            this.IsBold.Name = "IsBold";
            this.IsBold.Properties.Caption = "";
            this.IsBold.Size = new System.Drawing.Size(36, 19);
            this.IsBold.TabIndex = 34;
            this.IsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 64);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(122, 13);
            this.labelControl1.TabIndex = 37;
            this.labelControl1.Text = "Odstępy między znakami:";
            // 
            // LetterSpacing
            // 
            this.LetterSpacing.Location = new System.Drawing.Point(148, 61);
            this.LetterSpacing.Name = "LetterSpacing";
            this.LetterSpacing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LetterSpacing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.LetterSpacing.Size = new System.Drawing.Size(147, 20);
            this.LetterSpacing.TabIndex = 38;
            this.LetterSpacing.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(16, 90);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(97, 13);
            this.labelControl2.TabIndex = 39;
            this.labelControl2.Text = "Jak dla załączników:";
            // 
            // LikeAttachment
            // 
            this.LikeAttachment.Location = new System.Drawing.Point(146, 87);
            this.LikeAttachment.Name = "LikeAttachment";
            this.LikeAttachment.Properties.Caption = "";
            this.LikeAttachment.Size = new System.Drawing.Size(36, 19);
            this.LikeAttachment.TabIndex = 40;
            this.LikeAttachment.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // likeAttachmentTab
            // 
            this.likeAttachmentTab.Controls.Add(this.likeAttachmentFormattingControl);
            this.likeAttachmentTab.Image = ((System.Drawing.Image)(resources.GetObject("likeAttachmentTab.Image")));
            this.likeAttachmentTab.Name = "likeAttachmentTab";
            this.likeAttachmentTab.Size = new System.Drawing.Size(474, 437);
            this.likeAttachmentTab.Text = "Jak dla załącznika";
            // 
            // likeAttachmentFormattingControl
            // 
            this.likeAttachmentFormattingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.likeAttachmentFormattingControl.GroupVisible = false;
            this.likeAttachmentFormattingControl.Location = new System.Drawing.Point(0, 0);
            this.likeAttachmentFormattingControl.Margin = new System.Windows.Forms.Padding(4);
            this.likeAttachmentFormattingControl.Name = "likeAttachmentFormattingControl";
            this.likeAttachmentFormattingControl.Size = new System.Drawing.Size(474, 437);
            this.likeAttachmentFormattingControl.StartFromNewPageVisible = false;
            this.likeAttachmentFormattingControl.TabIndex = 0;
            // 
            // grMain
            // 
            this.grMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grMain.Appearance.Options.UseBackColor = true;
            this.grMain.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grMain.AppearanceCaption.Options.UseFont = true;
            this.grMain.Controls.Add(this.tabs);
            this.grMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grMain.Location = new System.Drawing.Point(0, 0);
            this.grMain.Name = "grMain";
            this.grMain.Padding = new System.Windows.Forms.Padding(5);
            this.grMain.Size = new System.Drawing.Size(494, 500);
            this.grMain.TabIndex = 0;
            this.grMain.Text = "Uzasadnienie";
            // 
            // ElementImages
            // 
            this.ElementImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ElementImages.ImageStream")));
            this.ElementImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ElementImages.Images.SetKeyName(0, "uzasadnienie");
            // 
            // JustificationElementFormattingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grMain);
            this.Name = "JustificationElementFormattingControl";
            this.Size = new System.Drawing.Size(494, 500);
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.defaultTab.ResumeLayout(false);
            this.defaultTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateJustificationWithMainDocument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCaps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsBold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LetterSpacing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LikeAttachment.Properties)).EndInit();
            this.likeAttachmentTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grMain)).EndInit();
            this.grMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage defaultTab;
        private DevExpress.XtraEditors.GroupControl grMain;
        private DevExpress.XtraTab.XtraTabPage likeAttachmentTab;
        private AttachmentElementFormattingControl likeAttachmentFormattingControl;
        private DevExpress.XtraEditors.CheckEdit IsBold;
        private DevExpress.XtraEditors.CheckEdit IsCaps;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.ComboBoxEdit LetterSpacing;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit LikeAttachment;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.ImageList ElementImages;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit GenerateJustificationWithMainDocument;
    }
}
