/*
 * A small window that runs one command given on the command line and shows its outcome. The first
 * activation reads the first argument, updates the labels and dispatches to the matching
 * SignZipxController operation. Any unrecognised first argument is treated as a ZIPX path to sign,
 * with optional positional flags after it. Messages raised by SignZipxController through a static
 * event, and exceptions caught here, switch the window into a state that waits for the user to
 * press OK. Otherwise the window closes itself when the operation finishes. Result exposes the
 * operation's success to the code that created the form.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using System.Windows.Forms;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using VELVENEX.ZipxSigner.Properties;
using VELVENEX.Export;
using CommonShared;
using CommonShared.Extensions;

namespace VELVENEX.ZipxSigner.UI
{
    /// <summary>
    /// The allowClose and IsSigning flags decide whether the window closes on its own and whether
    /// activation starts the work.
    /// </summary>
    public class MainForm : XtraForm
    {
        private IMessageBoxControllerSingleton MessageBoxController;
        private ILogFileControllerSingleton LogFileController;
        private IConfigFileControllerSingleton ConfigFileController;

        /// <summary>
        /// Wskazuje czy zakończono proces przetwarzań pliku ZIPX
        /// </summary>
        private bool allowClose = true;

        /// <summary>
        /// Indykator trwającego procesu podpisywania 
        /// </summary>
        private bool IsSigning;

        /// <summary>
        /// Tytuł aplikacji
        /// </summary>
        private readonly string appTitle = "Legislator (x86)";

        /// <summary>
        /// Wynik działania procedur SignZipxAPI() i VerifyZipxAPI()
        /// true - powodzenie, false - porażka
        /// </summary>
        public bool Result { get; private set; }

        /// <summary>
        /// Wymagania podpisywania
        /// </summary>
        private string[] Args;

        public MainForm()
        {
            InitializeComponent();

            // The message box controller is taken from the container, and the log and config
            // controllers are reached through it. The argument constructor chains here, so they
            // are set before any event handler can run.
            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            this.LogFileController = this.MessageBoxController.LogFileController;
            this.ConfigFileController = this.LogFileController.ConfigFileController;
        }

        public MainForm(string[] args, string _appTitle)
            : this()
        {
            this.appTitle = _appTitle;

            this.Args = args;
            // The icon is set here and replaced in the PDF branches with a different one.
            this.Icon = global::VELVENEX.ZipxSigner.Properties.Resources.sim;

            // subskrypcja zdarzenia komunikatów z klasy VELVENEX.ZipxSigner.SignZipxController
            SignZipxController.SignZipxAPIMessageNotifyEvent += new SignZipxController.MessageNotifyDelegate(this.SignZipxController_SignZipxAPIMessageNotifyEvent);
        }

        /// <summary>
        /// Obsługa zdarzenia komunikatów z klasy VELVENEX.ZipxSigner.SignZipxController
        /// </summary>
        private void SignZipxController_SignZipxAPIMessageNotifyEvent(MessageType messageType, string message, Exception ex)
        {
            // LogException messages are only logged and leave the window untouched. Every other
            // type is shown to the user.
            if (messageType != MessageType.LogException)
            {
                this.Activate();

                //zakończenie działania przez użytkownika
                this.allowClose = false;

                this.btnClose.Visible = true;

                // The header shows the enum's Description text, for example "Uwaga" for
                // ShowWarning.
                this.lblHeader.Text = messageType.GetDescription();
                // The message text takes priority, then the exception text, then an empty string.
                this.lblInfo.Text = message.IsNotNullOrEmpty() ? message : ex.IsNotNull() ? ex.Message : string.Empty;

                // An exception is always logged. A ShowError without one is logged as a new
                // exception carrying the message. Information and warnings without an exception
                // are not logged.
                if (ex.IsNotNull())
                {
                    this.LogFileController.LogException(ex);
                }
                else if (messageType == MessageType.ShowError)
                {
                    this.LogFileController.LogException(new Exception(message));
                }
            }
            else
            {
                if (ex.IsNotNull())
                {
                    this.LogFileController.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Obsługa zdarzenia aktywacji okna MainForm
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // jeżeli trwa proces podpisywania, to Akcja przeważnie wyzwala MessageBox z informacjami o błędach
            // MessageBox aktywuje formę, to znowu wyzwoli Akcję, to znowu MessageBox, itd. ponieważ nigdy nie przechodzi do ustawienia IsSigning=false na końcu tej procedury

            if (this.IsSigning)
            {
                // IsSigning is never reset in the code shown, so the command runs only on the
                // first activation of this form.
                return;
            }

            try
            {
                this.IsSigning = true;

                // An empty argument list is reported through the catch block as an error that the
                // user must acknowledge.
                if (this.Args == null || this.Args.Length == 0)
                {
                    throw new Exception("Nie przekazano parametrów wywołania aplikacji!");
                }

                #region Load config

                var defaultConfigFilePath = this.ConfigFileController.GetDefaultFilePath();

                // The default config file is loaded only when no configuration is loaded yet and
                // the file exists on disk.
                if (this.ConfigFileController.ConfigFile.IsNull() && defaultConfigFilePath.FileExists())
                {
                    this.ConfigFileController.LoadConfigFile(defaultConfigFilePath, true);
                }
                #endregion

                // The first argument is either a command switch or, in the final branch, the path
                // of the ZIPX to sign.
                string command = this.Args[0];
                this.lblInfo.Text = "Wykonywanie kolejnych kroków procesu podpisywania...";

                if (command == "-verify" || command == "-v")
                {
                    this.Text = $"{this.appTitle} - Weryfikacja podpisu";
                    this.lblHeader.Text = "Weryfikacja podpisu";
                    this.lblInfo.Visible = false;

                    // weryfikacja podpisu na pliku
                    this.Result = SignZipxController.VerifyZipxApi(this.Args[1]);
                }
                else if (command == "-show" || command == "-s")
                {
                    this.Text = $"{this.appTitle} - Lista podpisów";
                    this.lblHeader.Text = "Lista podpisów";
                    this.lblInfo.Visible = false;

                    // wyświetlenie listy podpisów
                    this.Result = SignZipxController.ShowSignatures(this.Args[1]);
                }
                else if (command == "-pades" || command == "-p")
                {
                    this.Text = $"{this.appTitle} - Podpisywanie PAdES";
                    this.lblHeader.Text = "Podpisywanie PAdES";

                    // Podpisywanie pliku PDF podpisem PAdES
                    this.Result = SignZipxController.SignPdfPadesAPI(Convert.ToDateTime(this.Args[1]), this.Args[2]);
                }
                else if (command == "-pdf")
                {
                    this.Text = $"{this.appTitle} - Tworzenie pliku PDF";
                    this.Icon = global::VELVENEX.ZipxSigner.Properties.Resources.Legislator4G;
                    this.lblHeader.Text = "Tworzenie pliku PDF";
                    this.lblInfo.Text = "Proszę czekać...";
                    // DoEvents repaints the labels before the long operation blocks the UI thread.
                    Application.DoEvents();

                    // Wymagane licencjonowanie Aspose podczas aktualizacji wersji na droneach
                    ControllerLegislator.GetAsposeLicenses();

                    // utworzenie pliku PDF
                    this.Result = SignZipxController.CreatePdfAPI(this.Args[1], this.Args[2]);
                }
                else if (command == "-pdffooter" || command == "-f")
                {
                    this.Text = $"{this.appTitle} - Tworzenie stopki pliku PDF";
                    this.Icon = global::VELVENEX.ZipxSigner.Properties.Resources.Legislator4G;
                    this.lblHeader.Text = "Tworzenie stopki pliku PDF";
                    this.lblInfo.Text = "Proszę czekać...";
                    Application.DoEvents();

                    // Wymagane licencjonowanie Aspose podczas aktualizacji wersji na droneach
                    ControllerLegislator.GetAsposeLicenses();

                    // utworzenie stopki pliku PDF
                    this.Result = SignZipxController.CreatePdfFooterAPI(this.Args[1], this.Args[2], this.Args[3].ToBool());
                }
                else if (command == "-mergePdf" || command == "-m")
                {
                    this.Text = $"{this.appTitle} - Łączenie plików PDF";
                    this.Icon = global::VELVENEX.ZipxSigner.Properties.Resources.Legislator4G;
                    this.lblHeader.Text = "Łączenie plików PDF";
                    this.lblInfo.Text = "Proszę czekać...";
                    Application.DoEvents();

                    // Wymagane licencjonowanie Aspose podczas aktualizacji wersji na droneach
                    ControllerLegislator.GetAsposeLicenses();

                    // połączenie plików PDF.
                    this.Result = SignZipxController.MergePdfFiles(this.Args.Where(x => x != command).ToArray());
                }
                else if (command == "-delete" || command == "-d" || command == "-remove" || command == "-r")
                {
                    this.Text = $"{this.appTitle} - Usuwanie podpisów";
                    this.lblHeader.Text = "Usuwanie podpisów";
                    this.lblInfo.Text = "Proszę czekać...";
                    Application.DoEvents();

                    // usunięcie wszystkich podpisów elektronicznych
                    this.Result = SignZipxController.RemoveSignatures(this.Args[1]);
                }
                else if (command == "-ah")
                {
                    this.Text = $"{this.appTitle} - Dodawanie nagłówka załącznika";
                    this.lblHeader.Text = "Dodawanie nagłówka załącznika";
                    this.lblInfo.Text = "Proszę czekać...";
                    Application.DoEvents();

                    // nagłówek pliku załącznikowego (binarny)
                    this.Result = SignZipxController.AppendBinaryAttachmentHeader(this.Args[1], this.Args[2], this.Args[3]);
                }
                else
                {
                    this.Text = $"{this.appTitle} - Podpisywanie";
                    this.lblHeader.Text = "Podpisywanie";

                    // These defaults apply when the corresponding positional argument is absent.
                    // Only trailing arguments may be left out.
                    bool counterSign = false,
                         checkXnpZNP = true,
                         checkMetryczkaIsMain = true;
                    string metryczkaOrgType = null;
                    DateTime? documentDate = null;

                    // pobranie opcji odnośnie zezwolenia na podpis poziomy
                    if (this.Args.Length > 1)
                    {
                        // Convert.ToBoolean accepts only "True" or "False" in any case. Any other
                        // text throws, and the error is shown through the catch block.
                        counterSign = Convert.ToBoolean(this.Args[1]);
                    }

                    // pobranie opcji odnośnie sprawdzenia, czy podpis z negatywnym wynikiem nowego podpisu wynikającym z różnic pomiędzy XNP a ZNP
                    if (this.Args.Length > 2)
                    {
                        checkXnpZNP = Convert.ToBoolean(this.Args[2]);
                    }

                    // pobranie opcji odnośnie sprawdzenia, czy w metryczce załączono main-a, jeżeli nie, to blokada podpisu
                    if (this.Args.Length > 3)
                    {
                        checkMetryczkaIsMain = Convert.ToBoolean(this.Args[3]);
                    }

                    if (this.Args.Length > 4)
                    {
                        metryczkaOrgType = this.Args[4];
                    }

                    // pobranie opcji odnośnie czyszczenia metadanych
                    if (this.Args.Length > 5)
                    {
                        // The date is parsed with the current culture. A value that cannot be
                        // parsed throws and is handled as an error.
                        documentDate = Convert.ToDateTime(this.Args[5]);
                    }

                    // Podpisywanie pliku ZIPX podpisem XADES
                    this.Result = SignZipxController.SignZipxAPI(this.Args[0], counterSign, checkXnpZNP, checkMetryczkaIsMain, metryczkaOrgType, documentDate);
                   
                    if (this.Result)
                    {
                        // On success the window closes in finally, even if a message raised during
                        // signing had set allowClose to false. On failure it stays as the handler
                        // left it.
                        this.allowClose = this.Result;
                    }
                }
            }
            catch (Exception ex)
            {
                this.allowClose = false;
                // Routes the exception through the same handler as SignZipxController messages, so
                // it is shown and logged the same way.
                this.SignZipxController_SignZipxAPIMessageNotifyEvent(MessageType.ShowError, ex.Message, ex);
            }
            finally
            {
                if (this.allowClose)
                {
                    // Calling Activate in the else branch raises Activated again, but the
                    // IsSigning guard returns immediately.
                    this.Close();
                }
                else
                {
                    this.Activate();
                }
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // This is the only way to close the window after a message was shown.
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.lblHeader = new DevExpress.XtraEditors.LabelControl();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2016 Colorful";
            // 
            // lblHeader
            // 
            this.lblHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblHeader.Appearance.Options.UseBackColor = true;
            this.lblHeader.Appearance.Options.UseFont = true;
            this.lblHeader.Location = new System.Drawing.Point(11, 18);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(132, 23);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Proszę czekać";
            // 
            // lblInfo
            // 
            this.lblInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Appearance.Options.UseBackColor = true;
            this.lblInfo.Appearance.Options.UseTextOptions = true;
            this.lblInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInfo.Location = new System.Drawing.Point(12, 51);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(275, 133);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "...";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(443, 161);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "OK";
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.None;
            this.BackgroundImageStore = global::VELVENEX.ZipxSigner.Properties.Resources.MagicIconOrange256;
            this.ClientSize = new System.Drawing.Size(530, 196);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblHeader);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Legislator";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The container owns the look-and-feel component and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DefaultLookAndFeel defaultLookAndFeel;
        private LabelControl lblHeader;
        private LabelControl lblInfo;
        private SimpleButton btnClose;

    }
}
