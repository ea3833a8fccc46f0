namespace Legislator.Forms
{
    partial class RegisterDialogForm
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
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblInitials = new DevExpress.XtraEditors.LabelControl();
            this.txtInitials = new DevExpress.XtraEditors.TextEdit();
            this.lblUserFunction = new DevExpress.XtraEditors.LabelControl();
            this.txtUserFunction = new DevExpress.XtraEditors.TextEdit();
            this.lblUserOrganizationalUnit = new DevExpress.XtraEditors.LabelControl();
            this.txtUserOrganizationalUnit = new DevExpress.XtraEditors.TextEdit();
            this.lblUserPhone = new DevExpress.XtraEditors.LabelControl();
            this.txtUserPhone = new DevExpress.XtraEditors.TextEdit();
            this.lblStandardKey = new DevExpress.XtraEditors.LabelControl();
            this.txtStandardKey = new DevExpress.XtraEditors.TextEdit();
            this.lblPremiumKey = new DevExpress.XtraEditors.LabelControl();
            this.txtPremiumKey = new DevExpress.XtraEditors.TextEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInfo.Location = new System.Drawing.Point(15, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(446, 26);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Podaj swoje dane. Będą nimi podpisywane dokumenty i zmiany wprowadzane w trybie śledzenia zmian.\r\nKlucze licencyjne można wprowadzić również później.";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(15, 53);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(100, 13);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "Imię i nazwisko *";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(161, 50);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(300, 20);
            this.txtUserName.TabIndex = 2;
            // 
            // lblInitials
            // 
            this.lblInitials.Location = new System.Drawing.Point(15, 79);
            this.lblInitials.Name = "lblInitials";
            this.lblInitials.Size = new System.Drawing.Size(100, 13);
            this.lblInitials.TabIndex = 3;
            this.lblInitials.Text = "Inicjały";
            // 
            // txtInitials
            // 
            this.txtInitials.Location = new System.Drawing.Point(161, 76);
            this.txtInitials.Name = "txtInitials";
            this.txtInitials.Size = new System.Drawing.Size(80, 20);
            this.txtInitials.TabIndex = 4;
            // 
            // lblUserFunction
            // 
            this.lblUserFunction.Location = new System.Drawing.Point(15, 105);
            this.lblUserFunction.Name = "lblUserFunction";
            this.lblUserFunction.Size = new System.Drawing.Size(100, 13);
            this.lblUserFunction.TabIndex = 5;
            this.lblUserFunction.Text = "Stanowisko";
            // 
            // txtUserFunction
            // 
            this.txtUserFunction.Location = new System.Drawing.Point(161, 102);
            this.txtUserFunction.Name = "txtUserFunction";
            this.txtUserFunction.Size = new System.Drawing.Size(300, 20);
            this.txtUserFunction.TabIndex = 6;
            // 
            // lblUserOrganizationalUnit
            // 
            this.lblUserOrganizationalUnit.Location = new System.Drawing.Point(15, 131);
            this.lblUserOrganizationalUnit.Name = "lblUserOrganizationalUnit";
            this.lblUserOrganizationalUnit.Size = new System.Drawing.Size(100, 13);
            this.lblUserOrganizationalUnit.TabIndex = 7;
            this.lblUserOrganizationalUnit.Text = "Komórka organizacyjna";
            // 
            // txtUserOrganizationalUnit
            // 
            this.txtUserOrganizationalUnit.Location = new System.Drawing.Point(161, 128);
            this.txtUserOrganizationalUnit.Name = "txtUserOrganizationalUnit";
            this.txtUserOrganizationalUnit.Size = new System.Drawing.Size(300, 20);
            this.txtUserOrganizationalUnit.TabIndex = 8;
            // 
            // lblUserPhone
            // 
            this.lblUserPhone.Location = new System.Drawing.Point(15, 157);
            this.lblUserPhone.Name = "lblUserPhone";
            this.lblUserPhone.Size = new System.Drawing.Size(100, 13);
            this.lblUserPhone.TabIndex = 9;
            this.lblUserPhone.Text = "Telefon";
            // 
            // txtUserPhone
            // 
            this.txtUserPhone.Location = new System.Drawing.Point(161, 154);
            this.txtUserPhone.Name = "txtUserPhone";
            this.txtUserPhone.Size = new System.Drawing.Size(150, 20);
            this.txtUserPhone.TabIndex = 10;
            // 
            // lblStandardKey
            // 
            this.lblStandardKey.Location = new System.Drawing.Point(15, 193);
            this.lblStandardKey.Name = "lblStandardKey";
            this.lblStandardKey.Size = new System.Drawing.Size(100, 13);
            this.lblStandardKey.TabIndex = 11;
            this.lblStandardKey.Text = "Klucz licencyjny";
            // 
            // txtStandardKey
            // 
            this.txtStandardKey.Location = new System.Drawing.Point(161, 190);
            this.txtStandardKey.Name = "txtStandardKey";
            this.txtStandardKey.Size = new System.Drawing.Size(300, 20);
            this.txtStandardKey.TabIndex = 12;
            // 
            // lblPremiumKey
            // 
            this.lblPremiumKey.Location = new System.Drawing.Point(15, 219);
            this.lblPremiumKey.Name = "lblPremiumKey";
            this.lblPremiumKey.Size = new System.Drawing.Size(100, 13);
            this.lblPremiumKey.TabIndex = 13;
            this.lblPremiumKey.Text = "Klucz wersji Premium";
            // 
            // txtPremiumKey
            // 
            this.txtPremiumKey.Location = new System.Drawing.Point(161, 216);
            this.txtPremiumKey.Name = "txtPremiumKey";
            this.txtPremiumKey.Size = new System.Drawing.Size(300, 20);
            this.txtPremiumKey.TabIndex = 14;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(305, 256);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 15;
            this.btnOk.Text = "Zastosuj";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(386, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Anuluj";
            // 
            // RegisterDialogForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(476, 291);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblInitials);
            this.Controls.Add(this.txtInitials);
            this.Controls.Add(this.lblUserFunction);
            this.Controls.Add(this.txtUserFunction);
            this.Controls.Add(this.lblUserOrganizationalUnit);
            this.Controls.Add(this.txtUserOrganizationalUnit);
            this.Controls.Add(this.lblUserPhone);
            this.Controls.Add(this.txtUserPhone);
            this.Controls.Add(this.lblStandardKey);
            this.Controls.Add(this.txtStandardKey);
            this.Controls.Add(this.lblPremiumKey);
            this.Controls.Add(this.txtPremiumKey);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterDialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rejestracja programu Legislator";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.XtraEditors.LabelControl lblUserName;
        private DevExpress.XtraEditors.TextEdit txtUserName;
        private DevExpress.XtraEditors.LabelControl lblInitials;
        private DevExpress.XtraEditors.TextEdit txtInitials;
        private DevExpress.XtraEditors.LabelControl lblUserFunction;
        private DevExpress.XtraEditors.TextEdit txtUserFunction;
        private DevExpress.XtraEditors.LabelControl lblUserOrganizationalUnit;
        private DevExpress.XtraEditors.TextEdit txtUserOrganizationalUnit;
        private DevExpress.XtraEditors.LabelControl lblUserPhone;
        private DevExpress.XtraEditors.TextEdit txtUserPhone;
        private DevExpress.XtraEditors.LabelControl lblStandardKey;
        private DevExpress.XtraEditors.TextEdit txtStandardKey;
        private DevExpress.XtraEditors.LabelControl lblPremiumKey;
        private DevExpress.XtraEditors.TextEdit txtPremiumKey;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
