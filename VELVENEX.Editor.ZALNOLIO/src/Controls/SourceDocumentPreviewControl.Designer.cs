namespace VELVENEX.Editor.ZALNOLIO.Controls
{
  partial class SourceDocumentPreviewControl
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
      this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
      this.grNavigation = new DevExpress.XtraEditors.GroupControl();
      this.tableOfContentControl = new VELVENEX.Editor.Core.Controls.TableOfContentControl();
      this.grPreview = new DevExpress.XtraEditors.GroupControl();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
      this.splitContainerControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grNavigation)).BeginInit();
      this.grNavigation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grPreview)).BeginInit();
      this.SuspendLayout();
      // 
      // splitContainerControl
      // 
      this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
      this.splitContainerControl.Name = "splitContainerControl";
      this.splitContainerControl.Panel1.CaptionLocation = DevExpress.Utils.Locations.Top;
      this.splitContainerControl.Panel1.Controls.Add(this.grNavigation);
      this.splitContainerControl.Panel1.Text = "Nawigacja";
      this.splitContainerControl.Panel2.CaptionLocation = DevExpress.Utils.Locations.Top;
      this.splitContainerControl.Panel2.Controls.Add(this.grPreview);
      this.splitContainerControl.Panel2.Text = "Podgląd dokumentu";
      this.splitContainerControl.Size = new System.Drawing.Size(831, 670);
      this.splitContainerControl.SplitterPosition = 195;
      this.splitContainerControl.TabIndex = 0;
      this.splitContainerControl.Text = "splitContainerControl1";
      // 
      // grNavigation
      // 
      this.grNavigation.Controls.Add(this.tableOfContentControl);
      this.grNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grNavigation.Location = new System.Drawing.Point(0, 0);
      this.grNavigation.Name = "grNavigation";
      this.grNavigation.Size = new System.Drawing.Size(195, 670);
      this.grNavigation.TabIndex = 0;
      this.grNavigation.Text = "Nawigacja";
      // 
      // tableOfContentControl
      // 
      this.tableOfContentControl.CheckBoxes = true;
      this.tableOfContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableOfContentControl.Location = new System.Drawing.Point(2, 21);
      this.tableOfContentControl.Name = "tableOfContentControl";
      this.tableOfContentControl.PopulateOnlyAmendmentsUnits = true;
      this.tableOfContentControl.Size = new System.Drawing.Size(191, 647);
      this.tableOfContentControl.TabIndex = 6;
      // 
      // grPreview
      // 
      this.grPreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grPreview.Location = new System.Drawing.Point(0, 0);
      this.grPreview.Name = "grPreview";
      this.grPreview.Size = new System.Drawing.Size(631, 670);
      this.grPreview.TabIndex = 0;
      this.grPreview.Text = "Podgląd dokumentu";
      // 
      // SourceDocumentPreviewControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainerControl);
      this.Name = "SourceDocumentPreviewControl";
      this.Size = new System.Drawing.Size(831, 670);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
      this.splitContainerControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grNavigation)).EndInit();
      this.grNavigation.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grPreview)).EndInit();
      this.ResumeLayout(false);
    }

    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
    private DevExpress.XtraEditors.GroupControl grNavigation;
    private VELVENEX.Editor.Core.Controls.TableOfContentControl tableOfContentControl;
    private DevExpress.XtraEditors.GroupControl grPreview;
  }
}
