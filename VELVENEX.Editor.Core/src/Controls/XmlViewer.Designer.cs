namespace VELVENEX.Editor.Core.Controls
{
  partial class XmlViewer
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
      this.SuspendLayout();
      // 
      // XmlViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "XmlViewer";
      this.Size = new System.Drawing.Size(859, 669);
      this.ResumeLayout(false);
    }
  }
}
