namespace VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure
{
    partial class EditTreeElementCouncillorForm
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected DevExpress.XtraEditors.LabelControl labelControl1;
        protected DevExpress.XtraEditors.LabelControl lblPerson;
        protected DevExpress.XtraEditors.SimpleButton btnCouncillor;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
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
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTreeElementCouncillorForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblPerson = new DevExpress.XtraEditors.LabelControl();
            this.btnCouncillor = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateValidFrom
            // 
            this.dateValidFrom.EditValue = null;
            this.dateValidFrom.Location = new System.Drawing.Point(109, 33);
            // 
            // dateValidTo
            // 
            this.dateValidTo.EditValue = null;
            this.dateValidTo.Location = new System.Drawing.Point(109, 59);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(15, 36);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(15, 62);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.btnCouncillor);
            this.pnlContent.Controls.Add(this.lblPerson);
            this.pnlContent.Controls.Add(this.labelControl1);
            this.pnlContent.Location = new System.Drawing.Point(3, 3);
            this.pnlContent.Size = new System.Drawing.Size(443, 92);
            this.pnlContent.Controls.SetChildIndex(this.labelControl5, 0);
            this.pnlContent.Controls.SetChildIndex(this.labelControl4, 0);
            this.pnlContent.Controls.SetChildIndex(this.dateValidTo, 0);
            this.pnlContent.Controls.SetChildIndex(this.labelControl1, 0);
            this.pnlContent.Controls.SetChildIndex(this.dateValidFrom, 0);
            this.pnlContent.Controls.SetChildIndex(this.lblPerson, 0);
            this.pnlContent.Controls.SetChildIndex(this.btnCouncillor, 0);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(35, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Osoba:";
            // 
            // lblPerson
            // 
            this.lblPerson.Location = new System.Drawing.Point(109, 14);
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(57, 13);
            this.lblPerson.TabIndex = 12;
            this.lblPerson.Text = ".: OSOBA :.";
            // 
            // btnCouncillor
            // 
            this.btnCouncillor.Image = ((System.Drawing.Image)(resources.GetObject("btnCouncillor.Image")));
            this.btnCouncillor.Location = new System.Drawing.Point(350, 11);
            this.btnCouncillor.Name = "btnCouncillor";
            this.btnCouncillor.Size = new System.Drawing.Size(85, 23);
            this.btnCouncillor.TabIndex = 13;
            this.btnCouncillor.Text = "Wybierz...";
            this.btnCouncillor.Click += new System.EventHandler(this.btnCouncillor_Click);
            // 
            // EditTreeElementCouncillorForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 135);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(465, 171);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(465, 171);
            this.Name = "EditTreeElementCouncillorForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "Radny";
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
