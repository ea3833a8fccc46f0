/*
 * Starts the viewer by setting up Windows Forms, a splash screen, the working directory, skins,
 * signing and Chromium resources, then runs the main form until it closes. It also exposes two
 * process-wide values that are computed lazily: whether the internet is reachable through the
 * configured proxy, and the application type read from the license code. The license lookup reads
 * the connectivity value, so the first read of ApplicationType can also start the network check.
 */
using System;
using System.Windows.Forms;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.ProjectsCommon.VELVENEX;
using Solmeren.Security.Forms;
using Solmeren.WindowsForms.ControlLibrary;
using Solmeren.WindowsForms.Splash;
using Solmeren.WindowsForms.Splash.Common;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using VELVENEX.Export.XSP;
using VELVENEX.Configuration;
using VELVENEX.Configuration.Export;
using VELVENEX.UI.ExternalResources;
using DevExpress.LookAndFeel;
using Solmeren.Security.SBXML.Signing;
using System.IO;

namespace VELVENEX.UI.Viewer
{
    static class Program
    {
        /// <summary>
        /// Null means the check has not run yet; the first result, true or false, is kept for the
        /// rest of the process.
        /// </summary>
        private static bool? m_IsInternetConnected = null;

        public static bool IsInternetConnected
        {
            get
            {
                if (!m_IsInternetConnected.HasValue)
                    m_IsInternetConnected = InternetHelper.IsConnected(Configuration.ConfigFileElements.ProxyData.GetProxy());
                return m_IsInternetConnected.Value;
            }
        }

        /// <summary>
        /// Unknown means the type is not resolved yet; if the license itself reports Unknown, the
        /// lookup runs again on each read.
        /// </summary>
        private static APXType m_ApplicationType = APXType.Unknown;

        public static APXType ApplicationType
        {
            get
            {
                if (m_ApplicationType == APXType.Unknown)
                    RefreshApplicationType();
                return m_ApplicationType;
            }
        }

        /// <summary>
        /// The license lookup runs only when the config validates and holds license code data. A
        /// null license is turned into an exception so that it is logged with the host text. Every
        /// failure path, and a missing config, ends with None stored, and the getter reads the
        /// field rather than this return value.
        /// </summary>
        private static APXType RefreshApplicationType()
        {
            try
            {
                if (ConfigFile.Validate() && ConfigFile.HasLicenseCodeData())
                {
                    string host;

                    ApxLicense apxLicense = ApxLicenseHelper.GetApxLicense(ConfigFile.GetLicenseCode(), IsInternetConnected, out host);

                    if (apxLicense != null)

                        m_ApplicationType = apxLicense.Type;
                    else
                        throw new Exception("Nie można było utworzyć obiektu ApxLicense." + (!string.IsNullOrEmpty(host) ? "\r\n" + host : string.Empty));

                    return m_ApplicationType;
                }
            }
            catch (Exception ex)
            {
                try { ConfigFile.LogException("Błąd odczytu licencji.\r\n" + ex.Message, ex); }
                catch { /* Zabezpieczenie w plików w przypadku kiedy katalogu nie można stworzyć*/ }
            }
            m_ApplicationType = APXType.None;
            return m_ApplicationType;
        }

        /// <summary>
        /// Main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Unhandled exceptions on the UI thread are shown in a message box instead of reaching
            // the default handler.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            MetroSplashForm.Initialize(MetroSplashTheme.Blue, LogoColorType.TeamColor);
            MetroSplashForm.Show("Uruchamianie...");
            MetroSplashForm.ShowApplicationType("Standard", true, true);

            try
            {
                // The default config directory is created up front; a failure is ignored so that
                // start-up continues.
                if (!Directory.Exists(ConfigFile.DEFAULT_DIRECTORY))
                {
                    Directory.CreateDirectory(ConfigFile.DEFAULT_DIRECTORY);
                }
            }
            catch { /* Zabezpieczenie w plików w przypadku kiedy katalogu nie można stworzyć*/ }

            
            SkinManager.EnableFormSkins();
            // The custom skin's assembly must be registered before its style name is selected
            // below.
            SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.SOLMEREN2010VS).Assembly);

            SigningController.Initialize();

            UserLookAndFeel l_userLookAndFeel = UserLookAndFeel.Default;

            l_userLookAndFeel.SetSkinStyle("SOLMEREN 2010 Visual Studio");
            l_userLookAndFeel.UseWindowsXPTheme = false;

            // Pending messages are handled before and after the Chromium extraction, which runs on
            // this thread before the main form exists.
            Application.DoEvents();
            ResourcesController.ExtractChromium();
            Application.DoEvents();

            // The splash draws on a thread of its own; it is closed before the main window is built,
            // as the main program closes it once its start is done.
            MetroSplashForm.Hide();

            // Blocks until the main form closes; the code below runs only after that.
            Application.Run(new MainForm());

            // On a major OS version below 7, the process is ended outright instead of returning
            // from Main.
            if (Environment.OSVersion.Version.Major < 7)
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            VelvenexMessageBox.ShowException(e.Exception);
        }
    }
}
