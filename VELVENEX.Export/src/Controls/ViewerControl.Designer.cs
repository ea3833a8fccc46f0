namespace VELVENEX.Export.Controls
{
    partial class ViewerControl
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszelkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.wpfHostControl = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // wpfHostControl
            // 
            this.wpfHostControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpfHostControl.Location = new System.Drawing.Point(0, 0);
            this.wpfHostControl.Margin = new System.Windows.Forms.Padding(0);
            this.wpfHostControl.Name = "wpfHostControl";
            this.wpfHostControl.Size = new System.Drawing.Size(300, 300);
            this.wpfHostControl.TabIndex = 0;
            this.wpfHostControl.Child = null;
            // 
            // ViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wpfHostControl);
            this.Name = "ViewerControl";
            this.Size = new System.Drawing.Size(300, 300);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Integration.ElementHost wpfHostControl;

    }
}
