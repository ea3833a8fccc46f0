/*
 * Shows a modal warning when someone runs an action of a plugin that needs registration but is not
 * yet registered. The public constructor puts the plugin's icon and name into the prompt. The key
 * button opens the plugin's registration window through the plugin manager controller and then
 * closes this dialog. The info button hands the action's help address to Process.Start, and Cancel
 * or Escape just closes the dialog. The dialog reports nothing itself; the caller reads the
 * plugin's registration state again after it closes.
 */
using Solmeren.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Plugins.Core;
using Legislator.DependencyInjection;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace VELVENEX.Editor.Plugins.Managment.Forms
{
    public class ExecuteActionRegistrationRequiredDialogForm : XtraForm
    {
        /// <summary>
        /// Set only by the public constructor; both button handlers dereference it.
        /// </summary>
        private PluginActionInfo Info;
        private IPluginManagerControllerSingleton PluginManagerController;

        private IContainer components = null;
        private LabelControl labelControl1;
        private PictureBox pictureBox;
        private LabelControl lblPrompt;
        private SimpleButton btnInsertRegistrationKey;
        private SimpleButton btnMoreInfo;
        private SimpleButton simpleButton1;

        private ExecuteActionRegistrationRequiredDialogForm()
        {
            InitializeComponent();
            PluginManagerController = DependencyInjectionController.Instance.GetInstance<IPluginManagerControllerSingleton>();
            try
            {
                // Any failure reading the main form's icon is ignored, which leaves the default
                // icon in place.
                Icon = this.MainForm().Icon;
            }
            catch { }
        }

        public ExecuteActionRegistrationRequiredDialogForm(PluginActionInfo info) : this()
        {
            Info = info;
            pictureBox.Image = info.PluginInfo.Plugin.PluginIcon;
            lblPrompt.Text = $"Dodatek '{info.PluginInfo.Plugin.PluginName}' nie został zarejestrowany. Aby skorzystać z funkcji tego dodatku, należy go zarejestrować.";
        }

        private void btnInsertRegistrationKey_Click(object sender, EventArgs e)
        {
            PluginManagerController.ShowPluginRegisterForm(Info.PluginInfo.Plugin);
            // The dialog closes with Cancel whatever the registration outcome; the caller decides
            // from IsRegister whether to run the action.
            DialogResult = DialogResult.Cancel;
        }

        private void btnMoreInfo_Click(object sender, EventArgs e)
        {
            if (Info.Action.MoreInfoUrl.IsNotNullOrEmpty())
            {
                Process.Start(Info.Action.MoreInfoUrl);
            }
        }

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
            this.labelControl1 = new LabelControl();
            this.pictureBox = new PictureBox();
            this.lblPrompt = new LabelControl();
            this.btnInsertRegistrationKey = new SimpleButton();
            this.btnMoreInfo = new SimpleButton();
            this.simpleButton1 = new SimpleButton();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Tahoma", 12F);
            this.labelControl1.Location = new Point(75, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(52, 19);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Uwaga!";
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new Point(12, 12);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(48, 48);
            this.pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            // 
            // lblPrompt
            // 
            this.lblPrompt.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.lblPrompt.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.lblPrompt.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblPrompt.Location = new Point(75, 38);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new Size(384, 54);
            this.lblPrompt.TabIndex = 2;
            this.lblPrompt.Text = "Dodatek nie został zarejestrowany. Aby skorzystać z funkcji tego dodatku, należy go zarejestrować. ";
            // 
            // btnInsertRegistrationKey
            // 
            this.btnInsertRegistrationKey.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.btnInsertRegistrationKey.Appearance.Options.UseFont = true;
            this.btnInsertRegistrationKey.Location = new Point(51, 98);
            this.btnInsertRegistrationKey.Name = "btnInsertRegistrationKey";
            this.btnInsertRegistrationKey.Size = new Size(189, 23);
            this.btnInsertRegistrationKey.TabIndex = 3;
            this.btnInsertRegistrationKey.Text = "Wprowadź klucz produktu";
            this.btnInsertRegistrationKey.Click += new EventHandler(this.btnInsertRegistrationKey_Click);
            // 
            // btnMoreInfo
            // 
            this.btnMoreInfo.Location = new Point(246, 98);
            this.btnMoreInfo.Name = "btnMoreInfo";
            this.btnMoreInfo.Size = new Size(131, 23);
            this.btnMoreInfo.TabIndex = 4;
            this.btnMoreInfo.Text = "Dowiedz się więcej...";
            this.btnMoreInfo.Click += new EventHandler(this.btnMoreInfo_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = DialogResult.Cancel;
            this.simpleButton1.Location = new Point(383, 98);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(76, 23);
            this.simpleButton1.TabIndex = 5;
            this.simpleButton1.Text = "Anuluj";
            // 
            // ExecuteActionRegistrationRequiredDialogForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.simpleButton1;
            this.ClientSize = new Size(471, 132);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.btnMoreInfo);
            this.Controls.Add(this.btnInsertRegistrationKey);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExecuteActionRegistrationRequiredDialogForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Uwaga!";
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
