namespace VELVENEX.Editor.Core.Controls
{
  partial class PictureViewControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureViewControl));
      this.pb = new System.Windows.Forms.PictureBox();
      this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnu100 = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuCenter = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuStretch = new System.Windows.Forms.ToolStripMenuItem();
      this.sc = new DevExpress.XtraEditors.XtraScrollableControl();
      this.mnuZoom = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this.pb)).BeginInit();
      this.menu.SuspendLayout();
      this.sc.SuspendLayout();
      this.SuspendLayout();
      // 
      // pb
      // 
      this.pb.ContextMenuStrip = this.menu;
      this.pb.Location = new System.Drawing.Point(0, 0);
      this.pb.Name = "pb";
      this.pb.Size = new System.Drawing.Size(100, 50);
      this.pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pb.TabIndex = 0;
      this.pb.TabStop = false;
      // 
      // menu
      // 
      this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu100,
            this.mnuCenter,
            this.mnuStretch,
            this.mnuZoom,
            this.toolStripSeparator1,
            this.mnuSaveAs});
      this.menu.Name = "menu";
      this.menu.Size = new System.Drawing.Size(205, 142);
      // 
      // mnu100
      // 
      this.mnu100.Name = "mnu100";
      this.mnu100.Size = new System.Drawing.Size(204, 22);
      this.mnu100.Text = "Pokaż 100%";
      this.mnu100.Click += new System.EventHandler(this.mnu100_Click);
      // 
      // mnuCenter
      // 
      this.mnuCenter.Name = "mnuCenter";
      this.mnuCenter.Size = new System.Drawing.Size(204, 22);
      this.mnuCenter.Text = "Pokaż na środku";
      this.mnuCenter.Visible = false;
      this.mnuCenter.Click += new System.EventHandler(this.mnuCenter_Click);
      // 
      // mnuStretch
      // 
      this.mnuStretch.Name = "mnuStretch";
      this.mnuStretch.Size = new System.Drawing.Size(204, 22);
      this.mnuStretch.Text = "Dopasuj do okna";
      this.mnuStretch.Click += new System.EventHandler(this.mnuStretch_Click);
      // 
      // sc
      // 
      this.sc.Controls.Add(this.pb);
      this.sc.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sc.Location = new System.Drawing.Point(0, 0);
      this.sc.Name = "sc";
      this.sc.Size = new System.Drawing.Size(569, 547);
      this.sc.TabIndex = 1;
      // 
      // mnuZoom
      // 
      this.mnuZoom.Name = "mnuZoom";
      this.mnuZoom.Size = new System.Drawing.Size(204, 22);
      this.mnuZoom.Text = "Dopasuj proporcjonalnie";
      this.mnuZoom.Click += new System.EventHandler(this.mnuZoom_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
      // 
      // mnuSaveAs
      // 
      this.mnuSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("mnuSaveAs.Image")));
      this.mnuSaveAs.Name = "mnuSaveAs";
      this.mnuSaveAs.Size = new System.Drawing.Size(204, 22);
      this.mnuSaveAs.Text = "Zapisz jako...";
      this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
      // 
      // PictureViewControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.sc);
      this.Name = "PictureViewControl";
      this.Size = new System.Drawing.Size(569, 547);
      ((System.ComponentModel.ISupportInitialize)(this.pb)).EndInit();
      this.menu.ResumeLayout(false);
      this.sc.ResumeLayout(false);
      this.sc.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.PictureBox pb;
    private DevExpress.XtraEditors.XtraScrollableControl sc;
    private System.Windows.Forms.ContextMenuStrip menu;
    private System.Windows.Forms.ToolStripMenuItem mnu100;
    private System.Windows.Forms.ToolStripMenuItem mnuCenter;
    private System.Windows.Forms.ToolStripMenuItem mnuStretch;
    private System.Windows.Forms.ToolStripMenuItem mnuZoom;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
  }
}
