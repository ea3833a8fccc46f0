namespace VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure
{
    partial class EditTreeElementPersonForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTreeElementPersonForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblPerson = new DevExpress.XtraEditors.LabelControl();
            this.btnPerson = new DevExpress.XtraEditors.SimpleButton();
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
            this.pnlContent.Controls.Add(this.btnPerson);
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
            this.pnlContent.Controls.SetChildIndex(this.btnPerson, 0);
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
            // btnPerson
            // 
            this.btnPerson.Image = ((System.Drawing.Image)(resources.GetObject("btnPerson.Image")));
            this.btnPerson.Location = new System.Drawing.Point(350, 11);
            this.btnPerson.Name = "btnPerson";
            this.btnPerson.Size = new System.Drawing.Size(85, 23);
            this.btnPerson.TabIndex = 13;
            this.btnPerson.Text = "Wybierz...";
            this.btnPerson.Click += new System.EventHandler(this.btnPerson_Click);
            // 
            // EditTreeElementPersonForm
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
            this.Name = "EditTreeElementPersonForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "Osoba";
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected DevExpress.XtraEditors.LabelControl labelControl1;
        protected DevExpress.XtraEditors.LabelControl lblPerson;
        protected DevExpress.XtraEditors.SimpleButton btnPerson;
    }
}
