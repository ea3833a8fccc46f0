using System;
using System.Drawing;
using System.Windows.Forms;
using VELVENEX.Editor.Plugins.Core.Properties;
namespace VELVENEX.Editor.Plugins.Core.Forms;

internal partial class ProtonRegisterFormDialog : Form
{
    private static VELVENEX.Editor.Plugins.Core.API.Controller Controller;

    private System.ComponentModel.IContainer components = null;

    private Label label1;

    private Label label2;

    private TextBox Login;

    private Label label3;

    private Label label4;

    private TextBox Password;

    private TextBox StandardKey;

    private TextBox PremiumKey;

    private Label label5;

    private Button btnApply;

    private Button button1;

    private Button btnProxy;

    private TextBox txtSollalorAddress;

    private Label label6;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtonRegisterFormDialog));
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.Login = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.Password = new System.Windows.Forms.TextBox();
        this.StandardKey = new System.Windows.Forms.TextBox();
        this.PremiumKey = new System.Windows.Forms.TextBox();
        this.label5 = new System.Windows.Forms.Label();
        this.btnApply = new System.Windows.Forms.Button();
        this.button1 = new System.Windows.Forms.Button();
        this.btnProxy = new System.Windows.Forms.Button();
        this.txtSollalorAddress = new System.Windows.Forms.TextBox();
        this.label6 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        //
        // label1
        //
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(19, 405);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(111, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Klucz wersji Standard:";
        //
        // label2
        //
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(12, 277);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(454, 52);
        this.label2.TabIndex = 1;
        this.label2.Text = resources.GetString("label2.Text");
        //
        // Login
        //
        this.Login.Location = new System.Drawing.Point(136, 342);
        this.Login.Name = "Login";
        this.Login.Size = new System.Drawing.Size(260, 20);
        this.Login.TabIndex = 0;
        //
        // label3
        //
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(25, 345);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(105, 13);
        this.label3.TabIndex = 3;
        this.label3.Text = "Nazwa użytkownika:";
        //
        // label4
        //
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(91, 371);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(39, 13);
        this.label4.TabIndex = 5;
        this.label4.Text = "Hasło:";
        //
        // Password
        //
        this.Password.Location = new System.Drawing.Point(136, 368);
        this.Password.Name = "Password";
        this.Password.Size = new System.Drawing.Size(120, 20);
        this.Password.TabIndex = 1;
        this.Password.UseSystemPasswordChar = true;
        //
        // StandardKey
        //
        this.StandardKey.Location = new System.Drawing.Point(136, 402);
        this.StandardKey.Name = "StandardKey";
        this.StandardKey.Size = new System.Drawing.Size(386, 20);
        this.StandardKey.TabIndex = 2;
        //
        // PremiumKey
        //
        this.PremiumKey.Location = new System.Drawing.Point(136, 428);
        this.PremiumKey.Name = "PremiumKey";
        this.PremiumKey.Size = new System.Drawing.Size(386, 20);
        this.PremiumKey.TabIndex = 3;
        //
        // label5
        //
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(19, 431);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(108, 13);
        this.label5.TabIndex = 7;
        this.label5.Text = "Klucz wersji Premium:";
        //
        // btnApply
        //
        this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnApply.ForeColor = System.Drawing.SystemColors.WindowText;
        this.btnApply.Location = new System.Drawing.Point(366, 519);
        this.btnApply.Name = "btnApply";
        this.btnApply.Size = new System.Drawing.Size(75, 23);
        this.btnApply.TabIndex = 4;
        this.btnApply.Text = "Zastosuj";
        this.btnApply.UseVisualStyleBackColor = true;
        //
        // button1
        //
        this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button1.ForeColor = System.Drawing.SystemColors.WindowText;
        this.button1.Location = new System.Drawing.Point(447, 519);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(75, 23);
        this.button1.TabIndex = 10;
        this.button1.TabStop = false;
        this.button1.Text = "Anuluj";
        this.button1.UseVisualStyleBackColor = true;
        //
        // btnProxy
        //
        this.btnProxy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnProxy.ForeColor = System.Drawing.SystemColors.WindowText;
        this.btnProxy.Location = new System.Drawing.Point(12, 519);
        this.btnProxy.Name = "btnProxy";
        this.btnProxy.Size = new System.Drawing.Size(75, 23);
        this.btnProxy.TabIndex = 11;
        this.btnProxy.TabStop = false;
        this.btnProxy.Text = "Proxy";
        this.btnProxy.UseVisualStyleBackColor = true;
        this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
        //
        // txtSollalorAddress
        //
        this.txtSollalorAddress.Location = new System.Drawing.Point(136, 461);
        this.txtSollalorAddress.Name = "txtSollalorAddress";
        this.txtSollalorAddress.Size = new System.Drawing.Size(386, 20);
        this.txtSollalorAddress.TabIndex = 12;
        //
        // label6
        //
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(19, 464);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(65, 13);
        this.label6.TabIndex = 13;
        this.label6.Text = "Adres SOLLALOR:";
        //
        // ProtonRegisterFormDialog
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(54, 54, 54);
        this.BackgroundImage = Resources.proton__legislator_register;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.ClientSize = new System.Drawing.Size(534, 554);
        this.Controls.Add(this.txtSollalorAddress);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.btnProxy);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.btnApply);
        this.Controls.Add(this.PremiumKey);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.StandardKey);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.Password);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.Login);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.ForeColor = System.Drawing.Color.White;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProtonRegisterFormDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Rejestracja Edytora Aktów Prawnych XML dla EOD Proton";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
