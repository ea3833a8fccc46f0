namespace VELVENEX.UI
{
    partial class MainFormMenuNewPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormMenuNewPanel));
            this.pnlLeftButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnNewXsp = new System.Windows.Forms.AppMenuBox();
            this.btnNewLapxFile = new System.Windows.Forms.AppMenuBox();
            this.lblSeparator = new DevExpress.XtraEditors.LabelControl();
            this.pnlTemplateList = new DevExpress.XtraEditors.XtraScrollableControl();
            this.flowPanel = new System.Windows.Forms.TableLayoutPanel();
            this.searchBox = new System.Windows.Forms.ApplicationMenuFilterBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftButtons)).BeginInit();
            this.pnlLeftButtons.SuspendLayout();
            this.pnlTemplateList.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftButtons
            // 
            this.pnlLeftButtons.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeftButtons.Appearance.Options.UseBackColor = true;
            this.pnlLeftButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlLeftButtons.Controls.Add(this.btnNewXsp);
            this.pnlLeftButtons.Controls.Add(this.btnNewLapxFile);
            this.pnlLeftButtons.Controls.Add(this.lblSeparator);
            this.pnlLeftButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftButtons.Name = "pnlLeftButtons";
            this.pnlLeftButtons.Size = new System.Drawing.Size(336, 731);
            this.pnlLeftButtons.TabIndex = 5;
            // 
            // btnNewXsp
            // 
            this.btnNewXsp.DescriptionText = "Tworzy nowy plik XSP zawierający ustawę Sejmu Rzeczypospolitej Polskiej.";
            this.btnNewXsp.HeaderText = "Nowy XSP";
            this.btnNewXsp.Image = ((System.Drawing.Image)(resources.GetObject("btnNewXsp.Image")));
            this.btnNewXsp.Location = new System.Drawing.Point(11, 96);
            this.btnNewXsp.Name = "btnNewXsp";
            this.btnNewXsp.Size = new System.Drawing.Size(296, 77);
            this.btnNewXsp.TabIndex = 8;
            this.btnNewXsp.Text = "appMenuBox1";
            this.btnNewXsp.Click += new System.EventHandler(this.btnNewXsp_Click);
            // 
            // btnNewLapxFile
            // 
            this.btnNewLapxFile.DescriptionText = "Tworzy nowy projekt aktu prawnego w formacie ZIPX.";
            this.btnNewLapxFile.HeaderText = "Nowy projekt";
            this.btnNewLapxFile.Image = ((System.Drawing.Image)(resources.GetObject("btnNewLapxFile.Image")));
            this.btnNewLapxFile.Location = new System.Drawing.Point(11, 13);
            this.btnNewLapxFile.Name = "btnNewLapxFile";
            this.btnNewLapxFile.Size = new System.Drawing.Size(296, 77);
            this.btnNewLapxFile.TabIndex = 7;
            this.btnNewLapxFile.Text = "appMenuBox1";
            this.btnNewLapxFile.Click += new System.EventHandler(this.btnNewLapxFile_Click);
            // 
            // lblSeparator
            // 
            this.lblSeparator.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSeparator.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSeparator.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.lblSeparator.LineVisible = true;
            this.lblSeparator.Location = new System.Drawing.Point(325, 0);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(11, 731);
            this.lblSeparator.TabIndex = 3;
            // 
            // pnlTemplateList
            // 
            this.pnlTemplateList.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlTemplateList.Appearance.Options.UseBackColor = true;
            this.pnlTemplateList.Controls.Add(this.flowPanel);
            this.pnlTemplateList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTemplateList.Location = new System.Drawing.Point(336, 55);
            this.pnlTemplateList.Name = "pnlTemplateList";
            this.pnlTemplateList.Size = new System.Drawing.Size(714, 676);
            this.pnlTemplateList.TabIndex = 7;
            // 
            // flowPanel
            // 
            this.flowPanel.AutoSize = true;
            this.flowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowPanel.ColumnCount = 1;
            this.flowPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.flowPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowPanel.Location = new System.Drawing.Point(0, 0);
            this.flowPanel.Name = "flowPanel";
            this.flowPanel.RowCount = 1;
            this.flowPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.flowPanel.Size = new System.Drawing.Size(714, 0);
            this.flowPanel.TabIndex = 0;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.DimGray;
            this.searchBox.DescriptionText = "dostępne w witrynie szablony.example";
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.searchBox.HeaderText = "Szablony";
            this.searchBox.Image = null;
            this.searchBox.Location = new System.Drawing.Point(336, 0);
            this.searchBox.Name = "searchBox";
            this.searchBox.ShowFilter = true;
            this.searchBox.Size = new System.Drawing.Size(714, 55);
            this.searchBox.TabIndex = 0;
            this.searchBox.Text = "applicationMenuFilterBox1";
            this.searchBox.TextChanged += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // MainFormMenuNewPanel
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTemplateList);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.pnlLeftButtons);
            this.Name = "MainFormMenuNewPanel";
            this.Size = new System.Drawing.Size(1050, 731);
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftButtons)).EndInit();
            this.pnlLeftButtons.ResumeLayout(false);
            this.pnlTemplateList.ResumeLayout(false);
            this.pnlTemplateList.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlLeftButtons;
        private DevExpress.XtraEditors.LabelControl lblSeparator;
        private DevExpress.XtraEditors.XtraScrollableControl pnlTemplateList;
        private System.Windows.Forms.TableLayoutPanel flowPanel;
        private System.Windows.Forms.AppMenuBox btnNewLapxFile;
        private System.Windows.Forms.AppMenuBox btnNewXsp;
        private System.Windows.Forms.ApplicationMenuFilterBox searchBox;
    }
}
