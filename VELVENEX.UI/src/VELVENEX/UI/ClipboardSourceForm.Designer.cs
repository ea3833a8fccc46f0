namespace VELVENEX.UI
{
    partial class ClipboardSourceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClipboardSourceForm));
            this.btnPasteAsText = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnPasteAsTable = new DevExpress.XtraEditors.SimpleButton();
            this.btnPasteAsImage = new DevExpress.XtraEditors.SimpleButton();
            this.btnPasteAsTextFormatted = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnalizeText = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnPasteAsText
            // 
            this.btnPasteAsText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPasteAsText.ImageIndex = 0;
            this.btnPasteAsText.ImageList = this.imageList1;
            this.btnPasteAsText.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnPasteAsText.Location = new System.Drawing.Point(12, 12);
            this.btnPasteAsText.Name = "btnPasteAsText";
            this.btnPasteAsText.Size = new System.Drawing.Size(294, 68);
            this.btnPasteAsText.TabIndex = 0;
            this.btnPasteAsText.Text = "Wklej jako czysty tekst";
            this.btnPasteAsText.Click += new System.EventHandler(this.btnPasteAsText_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "copy.png");
            this.imageList1.Images.SetKeyName(1, "tabelka.png");
            this.imageList1.Images.SetKeyName(2, "import_img.png");
            this.imageList1.Images.SetKeyName(3, "CopyFormattedText.png");
            this.imageList1.Images.SetKeyName(4, "import_word.png");
            // 
            // btnPasteAsTable
            // 
            this.btnPasteAsTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPasteAsTable.ImageIndex = 1;
            this.btnPasteAsTable.ImageList = this.imageList1;
            this.btnPasteAsTable.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnPasteAsTable.Location = new System.Drawing.Point(12, 234);
            this.btnPasteAsTable.Name = "btnPasteAsTable";
            this.btnPasteAsTable.Size = new System.Drawing.Size(294, 68);
            this.btnPasteAsTable.TabIndex = 3;
            this.btnPasteAsTable.Text = "Wklej jako tabelę";
            this.btnPasteAsTable.Click += new System.EventHandler(this.btnPasteAsTable_Click);
            // 
            // btnPasteAsImage
            // 
            this.btnPasteAsImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPasteAsImage.ImageIndex = 2;
            this.btnPasteAsImage.ImageList = this.imageList1;
            this.btnPasteAsImage.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnPasteAsImage.Location = new System.Drawing.Point(12, 308);
            this.btnPasteAsImage.Name = "btnPasteAsImage";
            this.btnPasteAsImage.Size = new System.Drawing.Size(294, 68);
            this.btnPasteAsImage.TabIndex = 4;
            this.btnPasteAsImage.Text = "Wklej jako obraz";
            this.btnPasteAsImage.Click += new System.EventHandler(this.btnPasteAsImage_Click);
            // 
            // btnPasteAsTextFormatted
            // 
            this.btnPasteAsTextFormatted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPasteAsTextFormatted.ImageIndex = 3;
            this.btnPasteAsTextFormatted.ImageList = this.imageList1;
            this.btnPasteAsTextFormatted.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnPasteAsTextFormatted.Location = new System.Drawing.Point(12, 86);
            this.btnPasteAsTextFormatted.Name = "btnPasteAsTextFormatted";
            this.btnPasteAsTextFormatted.Size = new System.Drawing.Size(294, 68);
            this.btnPasteAsTextFormatted.TabIndex = 1;
            this.btnPasteAsTextFormatted.Text = "Wklej jako tekst z formatowaniem";
            this.btnPasteAsTextFormatted.Click += new System.EventHandler(this.btnPasteAsTextFormatted_Click);
            // 
            // btnAnalizeText
            // 
            this.btnAnalizeText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnalizeText.ImageIndex = 4;
            this.btnAnalizeText.ImageList = this.imageList1;
            this.btnAnalizeText.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnAnalizeText.Location = new System.Drawing.Point(12, 160);
            this.btnAnalizeText.Name = "btnAnalizeText";
            this.btnAnalizeText.Size = new System.Drawing.Size(294, 68);
            this.btnAnalizeText.TabIndex = 2;
            this.btnAnalizeText.Text = "Wklej i rozpoznaj tekst (BETA)";
            this.btnAnalizeText.Click += new System.EventHandler(this.btnAnalizeText_Click);
            // 
            // ClipboardSourceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 388);
            this.Controls.Add(this.btnAnalizeText);
            this.Controls.Add(this.btnPasteAsTextFormatted);
            this.Controls.Add(this.btnPasteAsImage);
            this.Controls.Add(this.btnPasteAsTable);
            this.Controls.Add(this.btnPasteAsText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClipboardSourceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wklejanie z aplikacji  MS Office i OpenOffice.org";
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton btnPasteAsText;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton btnPasteAsTable;
        private DevExpress.XtraEditors.SimpleButton btnPasteAsImage;
        private DevExpress.XtraEditors.SimpleButton btnPasteAsTextFormatted;
        private DevExpress.XtraEditors.SimpleButton btnAnalizeText;
    }
}
