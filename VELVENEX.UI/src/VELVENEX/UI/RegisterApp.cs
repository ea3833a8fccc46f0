/*
 * Shows a modal registration dialog that asks for a user name, a password and an office, and
 * stores the result through ConfigFile. Register owns the form and hides the splash progress. It
 * then loops over ShowDialog, so an empty field brings up a warning and reopens the same form with
 * the typed values kept. The chosen lookup row's sysId becomes the stored database name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration.Helpers;

namespace VELVENEX.UI
{
    public class RegisterApp : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private LabelControl labelControl3;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private PictureBox pictureBox1;
        private Panel panel1;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private TextEdit txtLogin;
        private TextEdit txtPassword;
        private LabelControl labelControl5;
        private LabelControl lblLink;
        private LabelControl labelControl6;
        private LookUpEdit txtSystem;
        private SimpleButton btnLicense;
        private LabelControl labelControl7;
        private LabelControl labelControl4;

        public RegisterApp()
        {
            InitializeComponent();
            Icon = Properties.Resources.velvenex;
            Text = "Rejestracja aplikacji Edytor Aktów Prawnych XML";
            // The lookup columns are defined in InitializeComponent. Register later casts the
            // selected value to DataRowView, so the rows from this source are expected to be of
            // that type.
            txtSystem.Properties.DataSource = MineroSystemHelper.GetSystems();
        }

        /// <summary>
        /// Appends a pipe character, for example P("abc") returns "abc|".
        /// </summary>
        private static string P(string text)
        {
            return text + "|";
        }

        /// <summary>
        /// Returns true only after both settings have been written. It returns false on Cancel or
        /// when writing throws.
        /// </summary>
        static public bool Register()
        {
		    using (var form = new RegisterApp())
            {
                Program.HideSplashProgress();
                // The loop is left by break or return. Continue shows the same form instance
                // again, so earlier input stays in the fields.
                for (bool validInput = false; !validInput; )
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // The fields are checked in the order login, password, office, and only
                        // the first empty one is reported per pass.
                        if (string.IsNullOrEmpty(form.txtLogin.Text))
                        {
                            VelvenexMessageBox.ShowWarning("Proszę podać nazwę użytkownika.");
                            continue;
                        }
                        if (string.IsNullOrEmpty(form.txtPassword.Text))
                        {
                            VelvenexMessageBox.ShowWarning("Proszę podać hasło.");
                            continue;
                        }
                        if (form.txtSystem.EditValue == null)
                        {
                            VelvenexMessageBox.ShowWarning("Proszę wybrać nazwę województwa.");
                            continue;
                        }

                        try
                        {
                            if (form.txtSystem.EditValue != null)
                            {
                                // If EditValue is not a DataRowView, as yields null and .Row
                                // throws. That error is logged below and Register returns false.
                                var row = (form.txtSystem.EditValue as System.Data.DataRowView).Row;
                                if (row != null)
                                {
                                    // The skin name is fixed here, and only DbName comes from the
                                    // selected row.
                                    ConfigFile.SetRegistrationData(new RegistrationData
                                    {
                                        Registered = true,
                                        DbName = row["sysId"].ToString(),
                                        Skin = "SOLMEREN 2010 Visual Studio",
                                    });

                                    // The credentials are saved with UseAutologin and UseLogin
                                    // both false.
                                    ConfigFile.SetAutoLoginData(new AutoLoginData
                                        {
                                            Login = form.txtLogin.Text,
                                            Password = form.txtPassword.Text,
                                            UseAutologin = false,
                                            UseLogin = false
                                        });
                                    return true;
                                }
                            }
                            else
                                throw new Exception("Nie wybrano dostawcy oprogramowania.");
                        }
                        catch (Exception xc)
                        {
                            // A failure while logging is swallowed, so Register still returns
                            // false instead of throwing.
                            try
                            {
                                ConfigFile.LogException(xc.ToString(), xc);
                            }
                            catch { }
                        }
                        // After an exception there is no retry: the dialog closes and Register
                        // returns false.
                        break;
                    }
                    else
                        break;
                }
            }
            return false;
        }

        private void btnLicense_Click(object sender, EventArgs e)
        {
            using (var f = new About())
            {
                f.ShowDialog();
            } 
        }

        private void lblLink_Click(object sender, EventArgs e)
        {
            // Both link labels use this handler, and each one opens the address stored in its own
            // ToolTipTitle.
            System.Diagnostics.Process.Start(((sender as LabelControl)).ToolTipTitle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOk is the AcceptButton with DialogResult.OK, so pressing Enter closes the form as
        /// accepted. ControlBox is off, so the two buttons are the only way to close the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterApp));
            this.labelControl3 = new LabelControl();
            this.btnCancel = new SimpleButton();
            this.btnOk = new SimpleButton();
            this.pictureBox1 = new PictureBox();
            this.panel1 = new Panel();
            this.labelControl7 = new LabelControl();
            this.txtSystem = new LookUpEdit();
            this.lblLink = new LabelControl();
            this.labelControl6 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.txtLogin = new TextEdit();
            this.txtPassword = new TextEdit();
            this.labelControl5 = new LabelControl();
            this.btnLicense = new SimpleButton();
            this.labelControl4 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSystem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = Color.Transparent;
            this.labelControl3.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelControl3.Dock = DockStyle.Bottom;
            this.labelControl3.Location = new Point(0, 275);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(616, 47);
            this.labelControl3.TabIndex = 24;
            this.labelControl3.Text = "\r\n\r\n\r\n";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(529, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Anuluj";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(448, 288);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Zastosuj";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.Dock = DockStyle.Left;
            this.pictureBox1.Image = Properties.Resources.VelvenexLogoImage;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Padding = new Padding(0, 0, 3, 0);
            this.pictureBox1.Size = new Size(144, 275);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this.labelControl7);
            this.panel1.Controls.Add(this.txtSystem);
            this.panel1.Controls.Add(this.lblLink);
            this.panel1.Controls.Add(this.labelControl6);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.txtLogin);
            this.panel1.Controls.Add(this.txtPassword);
            this.panel1.Controls.Add(this.labelControl5);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.ForeColor = Color.Black;
            this.panel1.Location = new Point(144, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(472, 275);
            this.panel1.TabIndex = 28;
            // 
            // labelControl7
            // 
            this.labelControl7.AllowHtmlString = true;
            this.labelControl7.Location = new Point(115, 93);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(346, 26);
            this.labelControl7.TabIndex = 36;
            this.labelControl7.Text = "<b>* Urząd</b> - Nazwa urzędu, do którego kierowane są wnioski o ogłoszenie\r\naktu / aktów we właściwym Dzienniku Urzedowym.\r\n";
            // 
            // txtSystem
            // 
            this.txtSystem.Location = new Point(115, 67);
            this.txtSystem.Name = "txtSystem";
            this.txtSystem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtSystem.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("sysId", "DbName", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("sysLocation", "Nazwa województwa"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("www", "Url", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.txtSystem.Properties.DisplayMember = "sysLocation";
            this.txtSystem.Properties.NullText = "[Wybierz urząd]";
            this.txtSystem.Size = new Size(346, 20);
            this.txtSystem.TabIndex = 2;
            // 
            // lblLink
            // 
            this.lblLink.Appearance.BackColor = Color.White;
            this.lblLink.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
            this.lblLink.Appearance.ForeColor = SystemColors.HotTrack;
            this.lblLink.Cursor = Cursors.Hand;
            this.lblLink.Location = new Point(15, 243);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new Size(73, 13);
            this.lblLink.TabIndex = 23;
            this.lblLink.Text = "www.vendor-one.example";
            this.lblLink.ToolTipTitle = "http://www.vendor-one.example/Product/VELVENEX";
            this.lblLink.Click += new EventHandler(this.lblLink_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new Point(15, 70);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(37, 13);
            this.labelControl6.TabIndex = 24;
            this.labelControl6.Text = "Urząd *";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(15, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(94, 13);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "Nazwa użytkownika";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(15, 44);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(27, 13);
            this.labelControl2.TabIndex = 18;
            this.labelControl2.Text = "Hasło";
            // 
            // txtLogin
            // 
            this.txtLogin.EditValue = "";
            this.txtLogin.Location = new Point(115, 15);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(346, 20);
            this.txtLogin.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.EditValue = "";
            this.txtPassword.Location = new Point(115, 41);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new Size(152, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // labelControl5
            // 
            this.labelControl5.AllowHtmlString = true;
            this.labelControl5.Appearance.ForeColor = Color.Black;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl5.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new Point(15, 136);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(446, 105);
            this.labelControl5.TabIndex = 22;
            this.labelControl5.Text = resources.GetString("labelControl5.Text");
            // 
            // btnLicense
            // 
            this.btnLicense.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnLicense.Location = new Point(12, 288);
            this.btnLicense.Name = "btnLicense";
            this.btnLicense.Size = new Size(75, 23);
            this.btnLicense.TabIndex = 29;
            this.btnLicense.Text = "Licencja";
            this.btnLicense.Click += new EventHandler(this.btnLicense_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.BackColor = Color.White;
            this.labelControl4.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
            this.labelControl4.Appearance.ForeColor = SystemColors.HotTrack;
            this.labelControl4.Cursor = Cursors.Hand;
            this.labelControl4.Location = new Point(94, 243);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(81, 13);
            this.labelControl4.TabIndex = 37;
            this.labelControl4.Text = "www.vendor-two.example";
            this.labelControl4.ToolTipTitle = "https://www.vendor-two.example";
            this.labelControl4.Click += new EventHandler(this.lblLink_Click);
            // 
            // RegisterApp
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(616, 322);
            this.ControlBox = false;
            this.Controls.Add(this.btnLicense);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labelControl3);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.LookAndFeel.SkinName = "SOLMEREN 2010 Niebieski";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterApp";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RegisterApp";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSystem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
