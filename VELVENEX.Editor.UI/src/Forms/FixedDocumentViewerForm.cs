/*
 * Shows a file in a ribbon window: PDF files go to a PDF viewer control when one is available, and
 * other files go to a fixed-document viewer. The public ShowDocument builds a caption for a custom
 * ribbon button from the file's associated application. It then passes that caption and
 * showFileInDefaultProgram to the private overload, which creates the form, styles the
 * notification strip, picks the viewer and shows the window. The form is modal with Apply and
 * Cancel buttons when no custom method is given. Otherwise it is shown modeless as an MDI child,
 * and the custom button calls the method through the CustomButtonInfo stored in the button's Tag.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Solmeren.ProjectsCommon;
using Solmeren.Wpf.ControlLibrary.Xps;
using Solmeren.WindowsForms.ControlLibrary.Xps;
using DevExpress.XtraBars;
using VELVENEX.Editor.Common.WinApi;
using VELVENEX.Editor.UI.Properties;
using Legislator.Forms.Controllers;
using Legislator.DependencyInjection;
using Legislator.Configuration.Controllers;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// Instances are created only through the static ShowDocument methods, which set every visible
    /// option before the form is shown.
    /// </summary>
    public class FixedDocumentViewerForm : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		 private System.ComponentModel.IContainer components;
        /// <summary>
        /// Strip docked under the ribbon that holds the notification label; it is hidden when the
        /// notification text is empty.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl notifyPanel;
        /// <summary>
        /// Host panel that receives either the PDF viewer control or the fixed-document viewer,
        /// docked to fill.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panel;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        /// <summary>
        /// Its Tag carries a CustomButtonInfo, so the click handler knows which file and which
        /// method to use.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem CustomButton;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpPreviewOptions;
        /// <summary>
        /// Shown only when a custom button method is given; it holds CustomButton.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFile;
        private DevExpress.XtraBars.BarButtonItem btnApply;
        /// <summary>
        /// Shown only when no custom button method is given; its Apply and Cancel buttons set the
        /// modal DialogResult.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOperations;
        private DevExpress.XtraBars.BarButtonItem btnCancel;

        /// <summary>
        /// Private so that callers must go through ShowDocument.
        /// </summary>
        private FixedDocumentViewerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing when fileName.FileExists() is false, so no form and no message appear for a
        /// missing file.
        /// </summary>
        public static void ShowDocument(string fileName, string title, Icon icon)
        {
            if (fileName.FileExists())
            {
                var customButtonText = "Otwórz plik w domyślnym programie";
                // When the association lookup yields no name, the generic caption set above is
                // kept.
                var applicationName = AssocQueryStringHelper.GetFriendlyAppName(fileName);
                if (applicationName.IsNotNullOrEmpty())
                {
                    customButtonText = "Otwórz za pomocą programu " + applicationName;
                }

                // Because a custom method is always passed here, the private overload shows the
                // form modeless with the File group and no Apply/Cancel group.
                ShowDocument(fileName, title, true, null, false, icon, customButtonText, showFileInDefaultProgram);
            }
        }

        /// <summary>
        /// pokaz doc z podglądem
        /// </summary>
        private static DialogResult ShowDocument(string fileName, string title,
            bool showNotifyPanel, string notifyText, bool showButtons, Icon icon,
            string customButtonText, Func<string, bool> customButtonMethod)
        {
            // Both controllers are resolved before the try block so that the outer catch and the
            // PDF fallback can report and log failures.
            var messageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            var logFileController = Legislator.DependencyInjection.DependencyInjectionController.Instance.GetInstance<Legislator.Configuration.Controllers.ILogFileControllerSingleton>();

                try
            {
                if (fileName.FileExists())
                {
                     var frm = new FixedDocumentViewerForm();
                    frm.Icon = icon;
                    frm.Text = title;
                    frm.notifyPanel.Visible = showNotifyPanel;
                    // Exactly one of the two ribbon groups is visible, chosen by whether a custom
                    // method was passed.
                    frm.rpgOperations.Visible = customButtonMethod.IsNull();
                    frm.rpgFile.Visible = customButtonMethod.IsNotNull();

                    if (showNotifyPanel)
                    {
                        // The warm yellow gradient applies when there is no custom method; the
                        // custom-method branch below overwrites all four appearance values.
                        frm.notifyPanel.LookAndFeel.UseDefaultLookAndFeel = false;
                        frm.notifyPanel.Appearance.ForeColor = Color.FromArgb(27, 41, 62);
                        frm.notifyPanel.Appearance.BackColor = Color.FromArgb(254, 239, 174);
                        frm.notifyPanel.Appearance.BackColor2 = Color.FromArgb(250, 230, 146);
                        frm.notifyPanel.Appearance.GradientMode = LinearGradientMode.Vertical;

                        if (customButtonMethod.IsNull())
                        {
                            ShowNotifyText(notifyText, frm);
                        }
                        else
                        {
                            frm.CustomButton.Caption = customButtonText;
                            frm.CustomButton.Tag = new CustomButtonInfo { FileName = fileName, Method = customButtonMethod, PdfViewer = null };
                            frm.CustomButton.LargeGlyph = AssocQueryStringHelper.GetLargeIcon(fileName);
                            frm.CustomButton.Glyph = AssocQueryStringHelper.GetSmallIcon(fileName);

                            // pole powiadomień zbliżamy do koloru skina
                            var skinColor = VELVENEX.VelvenexBaseFormHelper.GetSkinColor(frm.notifyPanel);
                            frm.notifyPanel.Appearance.ForeColor = VELVENEX.VelvenexBaseFormHelper.GetContrastedColor(skinColor);
                            // A white skin would give a flat white gradient, so Gainsboro is used
                            // for the top colour instead; any other skin colour gets a lighter
                            // tint on top and the skin colour itself at the bottom.
                            frm.notifyPanel.Appearance.BackColor = skinColor.CompareColors(Color.White) ? Color.Gainsboro : ControlPaint.Light(skinColor);
                            frm.notifyPanel.Appearance.BackColor2 = skinColor;
                            frm.notifyPanel.Appearance.GradientMode = LinearGradientMode.Vertical;

                            ShowNotifyText(notifyText, frm);
                        }
                    }


                    if (fileName.IsPdfFilePath())
                    {
                        if (PdfViewerController.IsSupported)
                        {

                            // A failure while creating, docking or navigating the viewer is caught
                            // locally: it is logged and the file is opened in its default program,
                            // and the form is still shown afterwards.
                            IPdfViewer pdfViewer = null;
                            try
                            {
                                pdfViewer = PdfViewerController.GetPdfViewerControl();
                                pdfViewer.GetSelfControl().Dock = DockStyle.Fill;
                                frm.panel.Controls.Add(pdfViewer.GetSelfControl());
                                pdfViewer.Navigate(fileName);
                                // Links the viewer to the button's CustomButtonInfo only when the
                                // File group is visible, since only then does the Tag hold one.
                                if (frm.rpgFile.Visible)
                                {
                                    var customButtonInfo = frm.CustomButton.Tag as CustomButtonInfo;
                                    if (customButtonInfo.IsNotNull()) customButtonInfo.PdfViewer = pdfViewer;
                                }

                                // Navigate can record a failure in Error instead of throwing;
                                // rethrowing sends it to the catch below and its fallback.
                                if (pdfViewer.Error.IsNotNull())
                                {
                                    throw pdfViewer.Error;
                                }
                            }
                            catch (Exception ex)
                            {
                                logFileController.LogException(ex, null);
                                showFileInDefaultProgram(fileName);
                            }
                        }
                        else
                        {
                            // Without PDF support the file is handed to the shell, and the form
                            // still opens with an empty viewer panel.
                            System.Diagnostics.Process.Start(fileName);
                        }
                    }
                    else
                    {
                        var viewer = new FixedDocumentViewerWindowsControl { Dock = DockStyle.Fill };
                        // The handler is static, so it does not keep a reference to this form.
                        viewer.LinkClicked += viewer_LinkClicked;
                        frm.panel.Controls.Add(viewer);

                        viewer.LoadFile(fileName);
                    }

                    // The form is shown only if it is still usable after the viewer setup above.
                    if (frm.IsNotNull() && !frm.IsDisposed)
                    {
                        if (customButtonMethod.IsNull())
                        {
                            // Only this modal path returns the user's choice; every other path
                            // ends with DialogResult.None.
                            return frm.ShowDialog();
                        }
                        else
                        {
                            // Modeless display inside the main window, so the method returns at
                            // once.
                            frm.MdiParent = frm.MainForm();
                            frm.Show();
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                // Any failure during setup or display, apart from those handled in the PDF block,
                // is shown to the user rather than propagated.
                messageBoxController.ShowException(err);
            }

            return DialogResult.None;
        }

        //-----------------------------------------------------------------------------

        private static void ShowNotifyText(string notifyText, FixedDocumentViewerForm frm)
        {
            // An empty or null text hides the whole strip instead of leaving a blank band.
            if (notifyText.IsNotNullOrEmpty())
            {
                // Left 10 matches the panel's 10-pixel left padding, and Top 8 sits the label
                // inside the 37-pixel strip; the left and right anchors make it resize with the
                // panel.
                var label = new LabelShrinkable
                                {
                                    Dock = DockStyle.None,
                                    Anchor = AnchorStyles.Left | AnchorStyles.Right,
                                    Top = 8,
                                    Left = 10, // 2*5
                                    Width = frm.notifyPanel.Width,
                                    AutoSize = false,
                                    TextAlign = ContentAlignment.MiddleLeft,
                                    BackColor = Color.Transparent,
                                    Text = notifyText
                                };
                // The font is set to 11 points before SrinkText so that the shrinking starts from
                // that size.
                label.Font = new Font(label.Font.FontFamily, 11);
                label.SrinkText();
                frm.notifyPanel.Controls.Add(label);
            }
            else
            {
                frm.notifyPanel.Visible = false;
            }
        }

        //--------------------------------------------------------------

        private static bool showFileInDefaultProgram(string fileName)
        {
            if (fileName.FileExists())
            {
                // Odpalamy plik w domyślnej aplikacji - ale kopiujemy go najpierw, ponieważ coś go blokuje w tym katalogu
                var tempFileName = Path.Combine(fileName.GetDirectory(), string.Empty.GenerateId() + "." + fileName.FileGetExt(true));
                fileName.FileCopy(tempFileName);
                if (tempFileName.FileExists())
                {
                    System.Diagnostics.Process.Start(tempFileName);
                    // Returns true once the copy is handed to the shell; the original file itself
                    // is never launched.
                    return true;
                }
                else
                {
                    // A failed copy throws instead of returning false. When called from the ribbon
                    // button, the click handler reports it in a message box.
                    throw new FileNotFoundException("Nie udało się skopiować pliku do podglądu w domyślnym programie!", tempFileName);
                }
            }

            // Returns false only when the source file does not exist.
            return false;
        }

        //--------------------------------------------------------------

        private static void viewer_LinkClicked(object sender, LinkClickedArgs e)
        {
            var messageBoxController = Legislator.DependencyInjection.DependencyInjectionController.Instance.GetInstance<Legislator.Forms.Controllers.IMessageBoxControllerSingleton>();

            try
            {
                if (e.IsNotNull())
                {
                    // Jeżeli wybrano link sieciowy, to nawiguj
                    if ((e.Type == LinkType.Url || e.Type == LinkType.LocalFile) && isWebLink(e.Uri))
                    {
                        System.Diagnostics.Process.Start(e.Uri);
                    }
                }
            }
            catch (Exception err)
            {
                messageBoxController.ShowException(err);
            }
        }

        private static bool isWebLink(string link)
        {
            Uri uri;
            return Uri.TryCreate(link, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private void btnApply_ItemClick(object sender, ItemClickEventArgs e)
        {
            // On a modal form, setting DialogResult closes it and becomes the return value of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void CustomButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var messageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            try
            {
                // The Tag set in ShowDocument supplies both the file name and the method to call.
                var customButtonInfo = e.Item.Tag as CustomButtonInfo;
                var method = customButtonInfo.Method;
                method(customButtonInfo.FileName);
            }
            catch (Exception err)
            {
                messageBoxController.ShowException(err);
            }
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), and then always lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components.IsNotNull())
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon with one page holding the File and Confirmation groups, the
        /// notification strip and the viewer panel. The item ids 1 to 3 stay below MaxItemId 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.notifyPanel = new DevExpress.XtraEditors.PanelControl();
            this.panel = new DevExpress.XtraEditors.PanelControl();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.CustomButton = new DevExpress.XtraBars.BarButtonItem();
            this.btnApply = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancel = new DevExpress.XtraBars.BarButtonItem();
            this.rpPreviewOptions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgOperations = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.notifyPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();

            this.notifyPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.notifyPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.notifyPanel.Location = new System.Drawing.Point(0, 143);
            this.notifyPanel.Name = "notifyPanel";
            this.notifyPanel.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.notifyPanel.Size = new System.Drawing.Size(984, 37);
            this.notifyPanel.TabIndex = 0;

            this.panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 180);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(984, 382);
            this.panel.TabIndex = 1;

            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.CustomButton,
            this.btnApply,
            this.btnCancel});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 4;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpPreviewOptions});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(984, 143);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;

            this.CustomButton.Caption = "CustomButton";
            this.CustomButton.Glyph = global::VELVENEX.Editor.UI.Properties.Resources.operatingsystem_16x16;
            this.CustomButton.Id = 1;
            this.CustomButton.LargeGlyph = global::VELVENEX.Editor.UI.Properties.Resources.operatingsystem_32x32;
            this.CustomButton.Name = "CustomButton";
            this.CustomButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CustomButton_ItemClick);
            this.btnApply.Caption = "Zatwierdź";
            this.btnApply.Glyph = global::VELVENEX.Editor.UI.Properties.Resources.apply_16x16;
            this.btnApply.Id = 2;
            this.btnApply.LargeGlyph = global::VELVENEX.Editor.UI.Properties.Resources.apply_32x32;
            this.btnApply.Name = "btnApply";
            this.btnApply.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnApply_ItemClick);
            this.btnCancel.Caption = "Anuluj";
            this.btnCancel.Glyph = global::VELVENEX.Editor.UI.Properties.Resources.cancel_16x16;
            this.btnCancel.Id = 3;
            this.btnCancel.LargeGlyph = global::VELVENEX.Editor.UI.Properties.Resources.cancel_32x32;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);

            this.rpPreviewOptions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgFile,
            this.rpgOperations});
            this.rpPreviewOptions.Name = "rpPreviewOptions";
            this.rpPreviewOptions.Text = "Plik";
            this.rpgFile.ItemLinks.Add(this.CustomButton);
            this.rpgFile.Name = "rpgFile";
            this.rpgFile.ShowCaptionButton = false;
            this.rpgFile.Text = "Plik";
            this.rpgOperations.ItemLinks.Add(this.btnApply);
            this.rpgOperations.ItemLinks.Add(this.btnCancel);
            this.rpgOperations.Name = "rpgOperations";
            this.rpgOperations.ShowCaptionButton = false;
            this.rpgOperations.Text = "Zatwierdzanie";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.notifyPanel);
            this.Controls.Add(this.ribbon);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(994, 567);
            this.Name = "FixedDocumentViewerForm";
            this.Ribbon = this.ribbon;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Podgląd dokumentu";
            ((System.ComponentModel.ISupportInitialize)(this.notifyPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Per-button state that ties a file name to the method run on click and to the PDF viewer
    /// created for that file.
    /// </summary>
    internal class CustomButtonInfo
    {
        /// <summary>
        /// Stays null unless a PDF viewer was created while the File group was visible.
        /// </summary>
        public IPdfViewer PdfViewer { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Receives the file name; showFileInDefaultProgram is the method passed by the public
        /// ShowDocument.
        /// </summary>
        public Func<string, bool> Method { get; set; }
    }

}
