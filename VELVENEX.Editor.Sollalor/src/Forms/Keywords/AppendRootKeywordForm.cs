/*
 * A modal dialog that collects a name and a type for a new keyword with no parent and creates it
 * through the keywords service. The constructor flag picks global or local creation and adjusts
 * the caption and the type choices. Clicking Zapisz runs Save, which checks the name, builds a
 * Keyword from the text box and the selected radio index, and calls CreateGlobal or Create. The
 * returned keyword is stored in the Keyword property before the dialog closes with OK, so callers
 * should read Keyword only after an OK result.
 */
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.KeywordsService;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace VELVENEX.Editor.Sollalor.Forms.Keywords
{
    /// <summary>
    /// Formatka do tworzenia nowego hasła skorowidza bez rodzica
    /// </summary>
    public class AppendRootKeywordForm : SollalorXtraFormBase
    {

        private Keyword parent;
        /// <summary>
        /// Set only by a successful Save. It stays null after Cancel or after a failed save.
        /// </summary>
        public Keyword Keyword { get; private set; }


        private IContainer components;
        /// <summary>
        /// Fixed at construction. Save uses it to choose between CreateGlobal and Create, and the
        /// constructor uses it to decide whether the third type is selectable.
        /// </summary>
        private bool _isGlobal;

        private FlowLayoutPanel flowLayoutPanel1;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private Panel pnlButtons;
        private GroupControl groupControl2;
        private TextBox txtName;
        private Label label1;
        private RadioGroup radType;

        /// <summary>
        /// For a global keyword, " Globalne" is appended to the group caption and the merged type
        /// is disabled.
        /// </summary>
        public AppendRootKeywordForm(bool isGlobal = false)
        {
            _isGlobal = isGlobal;

            InitializeComponent();

            // With isGlobal true, the caption "Właściwości" becomes "Właściwości Globalne". This
            // needs groupControl2, which InitializeComponent creates.
            groupControl2.Text += isGlobal ? " Globalne" : "";
            // Index 2 is the third radio item, "Scalone". This must run after InitializeComponent
            // and depends on the item order there.
            radType.Properties.Items[2].Enabled = !isGlobal;
        }

        private Solmeren.Common.Responses.ActionResult Save()
        {

            // Only null or empty names are rejected; a whitespace-only name passes.
            if (string.IsNullOrEmpty(txtName.Text))
                return Solmeren.Common.Responses.ActionResult.CreateError("Nie podano hasła skorowidza!");

            // The selected index becomes the KeywordType, so the radio items must stay in enum
            // order: 0, 1, 2.
            var toSave = new Keyword
            {
                Name = txtName.Text,
                Type = (KeywordType)this.radType.SelectedIndex,
                ParentGuid = parent.IsNotNull() ? parent.Guid : (Guid?)null


            };

            Keyword result;
            if (_isGlobal)
            {
                result = ServicesProvider.Instance.KeywordsService.CreateGlobal(toSave);
            }
            else
            {
                result = ServicesProvider.Instance.KeywordsService.Create(toSave);

                // Only local keywords whose type is not SinglePrimary are added to the keywords
                // list. This happens only after Create returned a keyword.
                if (result != null)
                    if (result.Type != KeywordType.SinglePrimary)
                        ServicesProvider.Instance.KeywordsService.AddKeywordsToKeywordsList(new System.Collections.Generic.List<Keyword>() { result });
            }

            // A null result from either service call is reported as an error, and Keyword stays
            // unset.
            if (result == null)
                return Solmeren.Common.Responses.ActionResult.CreateError("Nie udało się stworzyć hasła skorowidza!");

            Keyword = result;
            return Solmeren.Common.Responses.ActionResult.CreateSuccess();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var res = Save();
            // On failure the dialog stays open and shows the message. On success, setting
            // DialogResult closes the modal dialog.
            if (!res.Success)
            {
                MessageBoxController.ShowWarning(res.Message);
                return;
            }
            // btnOk has no DialogResult of its own, so the form closes here only after a
            // successful save. btnCancel carries DialogResult.Cancel and closes without calling
            // Save.
            DialogResult = DialogResult.OK;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The radio items have values 0 to 2, and EditValue 0 preselects the first type. In the
        /// right-to-left button panel, btnCancel is added first and so sits rightmost, with btnOk
        /// to its left.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnCancel = new SimpleButton();
            this.btnOk = new SimpleButton();
            this.pnlButtons = new Panel();
            this.groupControl2 = new GroupControl();
            this.radType = new RadioGroup();
            this.txtName = new TextBox();
            this.label1 = new Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((ISupportInitialize)(this.radType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnOk);
            this.flowLayoutPanel1.Dock = DockStyle.Right;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new Point(356, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(0, 5, 5, 0);
            this.flowLayoutPanel1.Size = new Size(260, 37);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(177, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Anuluj";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(96, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&Zapisz";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.flowLayoutPanel1);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(5, 122);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(616, 37);
            this.pnlButtons.TabIndex = 9;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.radType);
            this.groupControl2.Controls.Add(this.txtName);
            this.groupControl2.Controls.Add(this.label1);
            this.groupControl2.Dock = DockStyle.Top;
            this.groupControl2.Location = new Point(5, 5);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(616, 112);
            this.groupControl2.TabIndex = 31;
            this.groupControl2.Text = "Właściwości";
            // 
            // radType
            // 
            this.radType.EditValue = 0;
            this.radType.Location = new Point(5, 24);
            this.radType.Name = "radType";
            this.radType.Properties.Appearance.BackColor = Color.Transparent;
            this.radType.Properties.Appearance.Options.UseBackColor = true;
            this.radType.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radType.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(0, "Główne hasło skorowidza"),
                new RadioGroupItem(1, "Odsyłaczowe hasło skorowidza"),
                new RadioGroupItem(2, "Scalone Hasło skorowidza")});
            this.radType.Size = new Size(392, 52);
            this.radType.TabIndex = 16;
            // 
            // txtName
            // 
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.Location = new Point(58, 82);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(550, 21);
            this.txtName.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 83);
            this.label1.Name = "label1";
            this.label1.Size = new Size(43, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Nazwa:";
            // 
            // AppendRootKeywordForm
            // 
            this.Appearance.BackColor = SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(626, 164);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppendRootKeywordForm";
            this.Padding = new Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dodawanie hasła skorowidza";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((ISupportInitialize)(this.radType.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
