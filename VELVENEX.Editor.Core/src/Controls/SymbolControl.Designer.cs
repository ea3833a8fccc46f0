namespace VELVENEX.Editor.Core.Controls
{
  partial class SymbolControl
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
      this.pnlSeparator = new System.Windows.Forms.Panel();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.pnlSeparator.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlSeparator
      // 
      this.pnlSeparator.Controls.Add(this.labelControl1);
      this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlSeparator.Location = new System.Drawing.Point(0, 218);
      this.pnlSeparator.Name = "pnlSeparator";
      this.pnlSeparator.Size = new System.Drawing.Size(278, 13);
      this.pnlSeparator.TabIndex = 0;
      // 
      // labelControl1
      // 
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelControl1.LineVisible = true;
      this.labelControl1.Location = new System.Drawing.Point(0, 0);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(278, 13);
      this.labelControl1.TabIndex = 0;
      // 
      // pnlBottom
      // 
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottom.Location = new System.Drawing.Point(0, 231);
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size(278, 35);
      this.pnlBottom.TabIndex = 1;
      // 
      // flowLayoutPanel
      // 
      this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.flowLayoutPanel.Name = "flowLayoutPanel";
      this.flowLayoutPanel.Size = new System.Drawing.Size(278, 218);
      this.flowLayoutPanel.TabIndex = 2;
      // 
      // SymbolControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.flowLayoutPanel);
      this.Controls.Add(this.pnlSeparator);
      this.Controls.Add(this.pnlBottom);
      this.Name = "SymbolControl";
      this.Size = new System.Drawing.Size(278, 266);
      this.pnlSeparator.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel pnlSeparator;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
  }
}
