/*
 * Shows a modal preview form for a package document. The form is built only through the static
 * ShowDocument methods. An optional notify strip holds a message and Accept/Cancel buttons, and
 * the body shows either a fixed-layout document loaded from a file or a large button. That button
 * calls a caller-supplied generator and, where supported, embeds a PDF preview in its place. The
 * dialog result reports which notify button closed the form.
 */
using Solmeren.WindowsForms.ControlLibrary;
using Solmeren.WindowsForms.ControlLibrary.Xps;
using Solmeren.Wpf.ControlLibrary.Xps;
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace VELVENEX.ZipxSigner
{
    public partial class FixedDocumentViewerForm : XtraForm
    {
        /// <summary>
        /// Private, so callers must use ShowDocument, which configures and disposes each instance.
        /// </summary>
        private FixedDocumentViewerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the form without a notify strip or buttons and discards the dialog result.
        /// </summary>
        public static void ShowDocument(string fileName, string title, bool showFixedDocument, Func<bool, string> generatePdfMethod)
        {
            ShowDocument(fileName, title, false, null, false, showFixedDocument, generatePdfMethod);
        }

        public static DialogResult ShowDocument(string fileName, string title, bool showNotifyPanel, string notifyText, bool showButtons,
            bool showFixedDocument, Func<bool, string> generatePdfMethod)
        {
            // The wait splash is hidden first so it does not sit over the modal form.
            Solmeren.WindowsForms.Splash.WaitForm.Hide();
            DialogResult ret = DialogResult.Cancel;
            using (var frm = new FixedDocumentViewerForm())
            {
                frm.SetFormOwner();
                frm.CenterToParent();
                frm.Text = title;

                // When the strip is hidden, its buttons and label are never created, so the dialog
                // can only end as Cancel via the window's close button.
                frm.notifyPanel.Visible = showNotifyPanel;
                if (showNotifyPanel)
                {
                    frm.notifyPanel.LookAndFeel.UseDefaultLookAndFeel = false;
                    frm.notifyPanel.Appearance.ForeColor = Color.FromArgb(27, 41, 62);
                    frm.notifyPanel.Appearance.BackColor = Color.FromArgb(254, 239, 174);
                    frm.notifyPanel.Appearance.BackColor2 = Color.FromArgb(250, 230, 146);
                    frm.notifyPanel.Appearance.GradientMode = LinearGradientMode.Vertical;

                    var btnCacel = new SimpleButton() { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
                    btnCacel.Font = new Font(btnCacel.Font.FontFamily, 11);

                    var btnAccept = new SimpleButton() { Text = "Zatwierdź", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
                    btnAccept.Font = new Font(btnCacel.Font.FontFamily, 11);

                    // The buttons exist even when hidden, and their widths still count in the
                    // label width below.
                    btnCacel.Visible = showButtons;
                    btnAccept.Visible = showButtons;

                    frm.notifyPanel.Controls.Add(btnAccept);
                    frm.notifyPanel.Controls.Add(btnCacel);

                    // The label spans the strip minus both buttons and a 20-pixel margin. For
                    // example, with 75-pixel buttons on the 884-pixel strip, it is 884 − 170 = 714
                    // pixels.
                    var label = new LabelShrinkable()
                    {
                        Dock = DockStyle.None,
                        Anchor = AnchorStyles.Left | AnchorStyles.Right,
                        Top = 8,
                        Left = 10,
                        Width = frm.notifyPanel.Width - (btnCacel.ClientSize.Width + btnAccept.ClientSize.Width + 20),
                        AutoSize = false,
                        TextAlign = ContentAlignment.MiddleLeft,
                        BackColor = Color.Transparent,
                        Text = notifyText
                    };
                    label.Font = new Font(label.Font.FontFamily, 11);
                    label.SrinkText();
                    frm.notifyPanel.Controls.Add(label);
                }

                // Without a file name, or when the fixed view is not wanted, the body gets a
                // button that generates content on demand.
                if (fileName.IsNotNull() && showFixedDocument)
                {
                    var panel = new FixedDocumentViewerWindowsControl();
                    panel.Dock = DockStyle.Fill;
                    panel.LinkClicked += viewer_LinkClicked;
                    frm.panel.Controls.Add(panel);
                    panel.LoadFile(fileName);
                }
                else
                {
                    var btn = new SimpleButton() { Text = "Wyświetl treść XML", DialogResult = DialogResult.None, Dock = DockStyle.Fill };
                    // The generator is stored in the button's Tag so the static click handler can
                    // retrieve it.
                    btn.Tag = generatePdfMethod;
                    btn.Font = new Font(frm.Font.FontFamily, 24, FontStyle.Bold);
                    btn.Click += btnPreview_Click;
                    frm.panel.Padding = new Padding(25);
                    frm.panel.Controls.Add(btn);
                }
                // A button's DialogResult closes the form with OK or Cancel, and closing the
                // window returns Cancel.
                ret = frm.ShowDialog();
                return ret;
            }
        }

        private static void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                (sender as SimpleButton).Enabled = false;
                // The button stays disabled while the generator runs and is re-enabled in finally,
                // even when it throws.
                var generatePdfMethod = (sender as SimpleButton).Tag as Func<bool, string>;
                if (generatePdfMethod.IsNotNull())
                {
                    var c = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
                    // The embedded preview is used only when the PDF viewer is supported and the
                    // editor setting asks for it.
                    bool usePreview = PdfViewerController.IsSupported && c.ConfigFile.EditorSettings.OpenPdfInPreviewWindow;
                    // The generator gets true when the embedded preview will not be used; when
                    // false is passed, the returned file is shown below.
                    string fn = generatePdfMethod(!usePreview);
                    if (usePreview && fn.FileExists())
                    {
                        var prevForm = PdfViewerController.GetPdfViewerControl();
                        // The preview control replaces the button inside its parent panel, and the
                        // padding is removed so it fills the panel.
                        var pnl = (sender as SimpleButton).Parent;
                        if (pnl.IsNotNull())
                        {
                            (sender as SimpleButton).Visible = false;
                            pnl.Padding = new Padding(0);
                            var ctrl = prevForm.GetSelfControl();
                            ctrl.Dock = DockStyle.Fill;
                            pnl.Controls.Add(ctrl);
                            prevForm.Navigate(fn);
                        }
                    }
                }
            }
            finally
            {
                (sender as SimpleButton).Enabled = true;
            }
        }

        private static void viewer_LinkClicked(object sender, LinkClickedArgs e)
        {
            try
            {
                if (e != null)
                {
                    // Only Url and Text links start a process with the link's Uri; other link
                    // types are ignored.
                    if (e.Type == LinkType.Url || e.Type == LinkType.Text)
                    {
                        Process.Start(e.Uri);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from starting the process are shown to the user instead of escaping the
                // event handler.
                BetterDialog.ShowDialog(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
