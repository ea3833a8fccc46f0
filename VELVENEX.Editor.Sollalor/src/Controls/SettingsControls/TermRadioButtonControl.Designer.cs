namespace VELVENEX.Editor.Sollalor.Controls.SettingsControls
{
    partial class TermRadioButtonControl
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
            this.radButton = new System.Windows.Forms.RadioButton();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // radButton
            // 
            this.radButton.AutoSize = true;
            this.radButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.radButton.Location = new System.Drawing.Point(0, 0);
            this.radButton.Name = "radButton";
            this.radButton.Size = new System.Drawing.Size(14, 258);
            this.radButton.TabIndex = 0;
            this.radButton.TabStop = true;
            this.radButton.UseVisualStyleBackColor = true;
            this.radButton.CheckedChanged += new System.EventHandler(this.radButton_CheckedChanged);
            this.radButton.Enter += new System.EventHandler(this.radButton_Enter);
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(14, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(547, 258);
            this.pnlContent.TabIndex = 1;
            // 
            // TermRadioButtonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.radButton);
            this.Name = "TermRadioButtonControl";
            this.Size = new System.Drawing.Size(561, 258);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radButton;
        private System.Windows.Forms.Panel pnlContent;
    }
}
