using System;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService;

namespace VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure
{
    public partial class EditCouncillorForm
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Metoda wymagana dla obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtElectoralDistrictId = new DevExpress.XtraEditors.TextEdit();
            this.txtVoters = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtElectoralDistrictId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVoters.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dateValidFrom
            // 
            this.dateValidFrom.EditValue = null;
            this.dateValidFrom.Location = new System.Drawing.Point(153, 112);
            // 
            // dateValidTo
            // 
            this.dateValidTo.EditValue = null;
            this.dateValidTo.Location = new System.Drawing.Point(153, 138);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(15, 115);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(15, 141);
            // 
            // btnPerson
            // 
            this.btnPerson.Location = new System.Drawing.Point(400, 7);
            this.btnPerson.TabIndex = 0;
            // 
            // lblPerson
            // 
            this.lblPerson.Location = new System.Drawing.Point(153, 14);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.txtVoters);
            this.pnlContent.Controls.Add(this.labelControl6);
            this.pnlContent.Controls.Add(this.txtElectoralDistrictId);
            this.pnlContent.Controls.Add(this.labelControl3);
            this.pnlContent.Location = new System.Drawing.Point(3, 3);
            this.pnlContent.Size = new System.Drawing.Size(493, 166);
            this.pnlContent.Controls.SetChildIndex(this.labelControl3, 0);
            this.pnlContent.Controls.SetChildIndex(this.labelControl5, 0);
            this.pnlContent.Controls.SetChildIndex(this.labelControl4, 0);
            this.pnlContent.Controls.SetChildIndex(this.dateValidTo, 0);
            this.pnlContent.Controls.SetChildIndex(this.dateValidFrom, 0);
            this.pnlContent.Controls.SetChildIndex(this.txtElectoralDistrictId, 0);
            this.pnlContent.Controls.SetChildIndex(this.labelControl6, 0);
            this.pnlContent.Controls.SetChildIndex(this.txtVoters, 0);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(15, 63);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(112, 13);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Nr okręgu wyborczego:";
            // 
            // txtElectoralDistrictId
            // 
            this.txtElectoralDistrictId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtElectoralDistrictId.Location = new System.Drawing.Point(153, 60);
            this.txtElectoralDistrictId.Name = "txtElectoralDistrictId";
            this.txtElectoralDistrictId.Properties.MaxLength = 50;
            this.txtElectoralDistrictId.Size = new System.Drawing.Size(332, 20);
            this.txtElectoralDistrictId.TabIndex = 4;
            // 
            // txtVoters
            // 
            this.txtVoters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVoters.Location = new System.Drawing.Point(153, 86);
            this.txtVoters.Name = "txtVoters";
            this.txtVoters.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtVoters.Properties.MaxLength = 50;
            this.txtVoters.Size = new System.Drawing.Size(332, 20);
            this.txtVoters.TabIndex = 6;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(15, 89);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(129, 13);
            this.labelControl6.TabIndex = 5;
            this.labelControl6.Text = "Liczba uzyskanych głosów:";
            // 
            // EditCouncillorForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 209);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(515, 245);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(515, 245);
            this.Name = "EditCouncillorForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "Radny";
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtElectoralDistrictId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVoters.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit txtElectoralDistrictId;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtVoters;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        public CouncillorPreview Councillor { get; private set; }

        public event EventHandler<Solmeren.CommonClasses.EventArgs<CouncillorPreview>> CouncillorUpdated;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<int>> CouncillorAdded;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<CouncillorPreview>> CouncillorDeleted;
    }
}
