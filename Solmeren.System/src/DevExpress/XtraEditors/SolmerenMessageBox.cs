/*
 * Static helpers that show modal DevExpress dialogs. Every dialog is captioned with ProductName or
 * given a caller-supplied title. The simple Show* methods pass a fixed pair of buttons and icon to
 * XtraMessageBox.Show. Show opens a SolmerenMessageBoxForm. MultilineBox, InputBox and
 * InputLoginBox build a form in code, open it with ShowDialog, and only after it closes copy the
 * edited text back through their ref parameters, whichever button closed it. Callers must check
 * the returned DialogResult before trusting those values.
 */
using System;
using System.Windows.Forms;
using Solmeren;
using Solmeren.WindowsForms.Splash;

namespace DevExpress.XtraEditors
{
    public static class SolmerenMessageBox
    {
        #region Properties

        /// <summary>
        /// Backing value for ProductName; while it is null or empty the getter falls back to the
        /// application's product name.
        /// </summary>
        private static string productName;

        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        /// <value>
        /// The name of the product.
        /// </value>
        public static string ProductName
        {
            get
            {
                // An empty string counts as unset, so assigning either null or "" restores
                // Application.ProductName as the caption.
                if (string.IsNullOrEmpty(productName))
                {
                    return Application.ProductName;
                }

                return productName;
            }
            set
            {
                productName = value;
            }
        }
        #endregion

        #region Methods

        public static void ShowInfo(string message)
        {
            // A single OK button, so the DialogResult is discarded; the Asterisk icon is used for
            // information.
            XtraMessageBox.Show(message, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void ShowError(string message)
        {
            XtraMessageBox.Show(message, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowWarning(string message)
        {
            // Defaults to OK plus Cancel, so callers typically compare the result with
            // DialogResult.OK to decide whether to continue.
            return ShowWarning(message, MessageBoxButtons.OKCancel);
        }

        public static DialogResult ShowWarning(string message, MessageBoxButtons buttons)
        {
            return XtraMessageBox.Show(message, ProductName, buttons, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowQuestion(string message)
        {
            // YesNo buttons, so with a normal button press the result is Yes or No.
            return XtraMessageBox.Show(message, ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult Show(string message, string dataToSent, Exception exception)
        {
            // The using block disposes the form once ShowDialog returns; the result is returned
            // from inside the block, so it is read before disposal.
            using (var messageBoxForm = new SolmerenMessageBoxForm())
            {
                // Initialize receives all three arguments before the form is shown, so the form's
                // content is set before ShowDialog.
                messageBoxForm.Initialize(message, dataToSent, exception);
                messageBoxForm.TopLevel = true;
                messageBoxForm.StartPosition = FormStartPosition.CenterParent;
                // TopMost, together with TopLevel, keeps this dialog above other windows while it
                // is open.
                messageBoxForm.TopMost = true;
                return messageBoxForm.ShowDialog();
            }
        }

        public static DialogResult MultilineBox(string title, string promptText, ref string value)
        {
            // A value that passes the IsNull check is replaced with string.Empty before it becomes
            // the memo's starting text.
            if (value.IsNull())
            {
                value = string.Empty;
            }

            using (var form = new XtraForm())
            {
                form.Text = title;
                form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                form.ShowIcon = false;
                form.ShowInTaskbar = false;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                form.Width = 300;
                form.Height = 300;

                #region Controls initializing

                #region Ok Button

                // Setting DialogResult on the button makes a click close the modal form with OK,
                // without a click handler; Cancel below works the same way.
                var okButton = new SimpleButton {Text = "Zastosuj", DialogResult = DialogResult.OK};
                okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                okButton.Size = new System.Drawing.Size(75, 23);
                // The OK button spans x 197 to 272 and the Cancel button spans x 116 to 191,
                // leaving a 6-pixel gap; both are anchored top-right within their panel.
                okButton.Location = new System.Drawing.Point(197, 10);

                #endregion

                #region Cancel Button

                var cancelButton = new SimpleButton {Text = "Anuluj", DialogResult = DialogResult.Cancel};
                cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                cancelButton.Size = new System.Drawing.Size(75, 23);
                cancelButton.Location = new System.Drawing.Point(116, 10);

                #endregion

                #region Top Panel (buttons)

                // The button strip is docked to the bottom edge with a fixed height of 48 pixels
                // and is left out of the tab order.
                var topPanel = new System.Windows.Forms.Panel {Dock = DockStyle.Bottom, Height = 48, TabStop = false};
                form.Controls.Add(topPanel);
                topPanel.Controls.Add(okButton);
                topPanel.Controls.Add(cancelButton);

                #endregion

                #region Center Panel (inputs)

                var centerPanel = new System.Windows.Forms.Panel {Dock = DockStyle.Fill, TabIndex = 0};
                form.Controls.Add(centerPanel);
                {
                    #region Label

                    // The prompt label is docked to the top of the input panel; with AutoSizeMode
                    // None it keeps the fixed 20-pixel height set below, whatever the prompt
                    // length.
                    var label = new LabelControl {Dock = DockStyle.Top, Padding = new System.Windows.Forms.Padding(10), Text = promptText };
                    label.AutoSizeMode = LabelAutoSizeMode.None;
                    label.Height = 20;

                    #endregion

                    centerPanel.Controls.Add(label);

                    #region WriterNoteEdit

                    var writerEdit = new MemoEdit();
                    writerEdit.Size = new System.Drawing.Size(260, 180);
                    // The memo has a fixed location and size, not docking, and starts at y 28,
                    // just under the 20-pixel label.
                    writerEdit.Location = new System.Drawing.Point(10, 28);
                    writerEdit.Text = value;
                    writerEdit.TabIndex = 0;
                    writerEdit.TabStop = true;

                    #endregion

                    centerPanel.Controls.Add(writerEdit);
                    #endregion
                    
                #endregion

                // Enter is routed to OK and Escape to Cancel through the form's accept and cancel
                // buttons.
                form.AcceptButton = okButton;
                form.CancelButton = cancelButton;

                
                centerPanel.TabIndex = 0;
                writerEdit.TabIndex = 0;
                
                DialogResult result = form.ShowDialog();
                // Copied back even when the dialog was cancelled, so a caller that ignores the
                // result also keeps edits made before Cancel.
                value = writerEdit.Text;
                return result;
            }
            }
        }


        /// <remarks>
        /// Springboard to the other overloads
        /// </remarks>
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            // Forwards with password off and no fixedList arguments, so the params array is empty
            // and a plain TextEdit is built.
            return InputBox(title, promptText, ref value, false);
        }

        /// <remarks>
        /// Springboard to the other overloads
        /// </remarks>
        public static DialogResult InputBox(string title, string promptText, ref string value, params string[] fixedList)
        {
            return InputBox(title, promptText, ref value, false, fixedList);
        }

        /// <summary>
        /// Changed to use the DevExpress components instead
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value, bool password, params string[] fixedList)
        {
            XtraForm form = new XtraForm();
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            // A non-empty fixed list selects a ComboBoxEdit, which is assignable to TextEdit;
            // otherwise a plain TextEdit is used. Later code tests the runtime type to set up the
            // list.
            TextEdit textBox = (fixedList.IsNotNull() && fixedList.Length > 0) ? (TextEdit)new ComboBoxEdit() : new TextEdit();
            SimpleButton buttonOk = new SimpleButton();
            SimpleButton buttonCancel = new SimpleButton();

            if (password == true)
            {
                // Masks typed characters with the system password character; it applies to either
                // editor type.
                textBox.Properties.UseSystemPasswordChar = true;
            }

            if (textBox is ComboBoxEdit)
            {
                var comboEdit = textBox as ComboBoxEdit;
                comboEdit.Properties.Items.AddRange(fixedList);
                // HideTextEditor turns off typing in the combo, so the user can only pick one of
                // the fixedList entries.
                comboEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

                // A preselection is made only when value passes IsNotNullOrEmpty; otherwise the
                // combo starts with nothing selected.
                if (value.IsNotNullOrEmpty())
                {
                    comboEdit.EditValue = value;
                }
            }
            else
            {
                textBox.Text = value;
            }

            form.Text = title;
            label.Text = promptText;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Anuluj";

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            // Label at y 20, editor at y 36 and buttons at y 72. The editor's right edge (12 + 372
            // = 384) lines up with Cancel's right edge (309 + 75 = 384).
            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // The client size is set before the controls are added, so right-anchored controls
            // measure their distance from a 396-pixel-wide client area.
            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Resized after the auto-sized label has been added: width is the larger of 300 and
            // label.Right + 10. For example, a label ending at x 150 gives 300, so the
            // right-anchored editor shrinks by 96 pixels to width 276 and both buttons shift 96
            // pixels left. A label ending at 500 gives 510 instead.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            // WaitForm.Hide is called immediately before the modal dialog opens.
            WaitForm.Hide();
            DialogResult dialogResult = form.ShowDialog();
            // Read back whichever button closed the form; for the combo it is the text shown for
            // the selected entry.
            value = textBox.Text;
            return dialogResult;
        }

        public static DialogResult InputLoginBox(string title, ref string password, ref string login, ref bool rememberMe)
        {
            XtraForm form = new XtraForm();
            System.Windows.Forms.Label labelName = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelPasword = new System.Windows.Forms.Label();
            TextEdit textBoxLogin = new TextEdit();
            TextEdit textBoxPassword = new TextEdit();
            SimpleButton buttonOk = new SimpleButton();
            SimpleButton buttonCancel = new SimpleButton();
            System.Windows.Forms.CheckBox checkBoxRemember = new System.Windows.Forms.CheckBox();

            // All three ref parameters seed the controls, so a caller can prefill the last login
            // and the remember choice.
            checkBoxRemember.Checked = rememberMe;
            textBoxPassword.Properties.UseSystemPasswordChar = true;
            textBoxPassword.Text = password;
            textBoxLogin.Text = login;
            // Tab order runs login, password, checkbox, OK, Cancel; the labels are given no
            // TabIndex.
            textBoxLogin.TabIndex = 1;
            textBoxPassword.TabIndex = 2;
            checkBoxRemember.TabIndex = 3;
            buttonOk.TabIndex = 4;
            buttonCancel.TabIndex = 5;

            form.Text = title;
            labelName.Text = "Nazwa użytkownika";
            labelPasword.Text = "Hasło";
            checkBoxRemember.Text = "Zapamiętaj";
            buttonOk.Text = "OK";
            buttonCancel.Text = "Anuluj";
            
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            // Labels sit in a column at x 9 and inputs at x 145, width 300, ending at 445, the
            // same right edge as Cancel (370 + 75).
            labelName.SetBounds(9, 6, 80, 20);
            labelPasword.SetBounds(9, 30, 80, 20);
            textBoxLogin.SetBounds(145, 6, 300, 20);
            textBoxPassword.SetBounds(145, 30, 300, 20);
            checkBoxRemember.SetBounds(145, 60, 300, 20);
            buttonOk.SetBounds(290, 90, 75, 23);
            buttonCancel.SetBounds(370, 90, 75, 23);

            labelName.AutoSize = true;
            labelPasword.AutoSize = true;
            textBoxLogin.Anchor |= AnchorStyles.Right;
            textBoxPassword.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            checkBoxRemember.Anchor |= AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(450, 130);
            form.Controls.AddRange(new Control[] { checkBoxRemember, labelName, labelPasword, textBoxPassword, textBoxLogin, buttonOk, buttonCancel });
            // Width becomes the larger of 300 and textBoxLogin.Right + 10. With the bounds above,
            // 445 + 10 gives 455, and the right-anchored inputs stretch by the 5 extra pixels.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, textBoxLogin.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            WaitForm.Hide();
            DialogResult dialogResult = form.ShowDialog();
            // All three ref parameters are overwritten after the dialog closes, including on
            // Cancel, so callers must check the result before using them.
            password = textBoxPassword.Text;
            login = textBoxLogin.Text;
            rememberMe = checkBoxRemember.Checked;
            return dialogResult;
        }
        #endregion
    }
}
