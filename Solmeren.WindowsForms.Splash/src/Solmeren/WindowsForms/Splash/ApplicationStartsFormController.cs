using System;
using System.ComponentModel;
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.WindowsForms.Splash.Extensions;

namespace Solmeren.WindowsForms.Splash
{
    /// <summary>
    /// Controller for the splash screen loader
    /// </summary>
    internal static class ApplicationStartsFormController
    {
        /// <summary>
        /// Worker thread
        /// </summary>
        private static BackgroundWorker ProgressThread = null;
        /// <summary>
        /// Default progress value
        /// </summary>
        private static int ProgressValue            = 0;
        /// <summary>
        /// Default message text
        /// </summary>
        private static string MessageText           = string.Empty;
        /// <summary>
        /// Default theme
        /// </summary>
        private static MetroSplashTheme Theme       = MetroSplashTheme.Gray;
        /// <summary>
        /// Default logo of the program
        /// </summary>
        private static LogoColorType ColorType      = LogoColorType.Orginal;
        /// <summary>
        /// Version (name) of the program to set in splash screen
        /// </summary>
        private static string ApplicationType               = string.Empty;
        /// <summary>
        /// Determines whether the year is added to the version string
        /// </summary>
        private static bool ApplicationType_AddYear         = false;
        /// <summary>
        /// Display version string.
        /// </summary>
        private static bool ApplicationType_AddVersionInfo  = false;
        /// <summary>
        /// Full version string returned by the splash screen
        /// </summary>
        public static string ApplicationFullType { get; private set; }
        /// <summary>
        /// Initializes the <see cref="ApplicationStartsFormController"/> class.
        /// </summary>
        static ApplicationStartsFormController()
        {
            // CancelAsync in Hide requires WorkerSupportsCancellation; without it CancelAsync
            // throws InvalidOperationException.
            ProgressThread = new BackgroundWorker() { WorkerSupportsCancellation = true };
            ProgressThread.DoWork += ProgressThread_DoWork;
        }

        /// <summary>
        /// Shows the splash screen
        /// </summary>
        public static void Show()
        {
            // The worker starts only on the first call. Later calls only pump messages, because
            // the running loop reads the static fields itself about every 50 ms.
            if (!ProgressThread.IsBusy)
            {
                ProgressThread.RunWorkerAsync();
            }

            try
            {
                // This pumps the caller's own message queue. Any exception raised there is
                // swallowed.
                System.Windows.Forms.Application.DoEvents();
            }
            catch { }
        }

        /// <summary>
        /// Sets the theme
        /// </summary>
        /// <param name="theme"></param>
        public static void SetTheme(MetroSplashTheme theme)
        {
            Theme = theme;
            Show();
        }

        /// <summary>
        /// Sets the message text
        /// </summary>
        /// <param name="text"></param>
        public static void SetMessageText(string text)
        {
            MessageText = text;
            Show();
        }

        /// <summary>
        /// Sets the progress of the progress bar
        /// </summary>
        /// <param name="value"></param>
        public static void ShowProgress(int value)
        {
            ProgressValue = value;
            Show();
        }

        /// <summary>
        /// Sets the color type of the logo
        /// </summary>
        /// <param name="colorType"></param>
        public static void SetProgramLogo(LogoColorType colorType)
        {
            ColorType = colorType;
            Show();
        }

        /// <summary>
        /// Sets the version of the program
        /// </summary>
        /// <param name="text"></param>
        /// <param name="addYear"></param>
        /// <param name="addVerInfo"></param>
        public static void SetProgramVersion(string text, bool addYear, bool addVerInfo)
        {
            ApplicationType                 = text;
            ApplicationType_AddYear         = addYear;
            ApplicationType_AddVersionInfo  = addVerInfo;
            Show();
        }

        /// <summary>
        /// Hides splash screen
        /// </summary>
        public static void Hide()
        {
            if (ProgressThread.IsBusy)
            {
                // CancelAsync only sets a flag. The form closes on the worker's next pass, so Hide
                // returns before the window is gone.
                ProgressThread.CancelAsync();
            }

            try
            {
                System.Windows.Forms.Application.DoEvents();
            }
            catch { }
        }

        /// <summary>
        /// Determines whethere splash is busy or not
        /// </summary>
        /// <returns></returns>
        public static bool IsBusy()
        {
            return ProgressThread.IsNotNull() && ProgressThread.IsBusy;
        }

        /// <summary>
        /// Initializes the progress
        /// </summary>
        private static void ProgressThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // The form is created and shown on the worker thread, so every call on it must stay
            // inside this loop. The DoEvents calls act as its message pump.
            var bg = sender as BackgroundWorker;
            var f = new Forms.ApplicationStartsForm();
            f.Show();

            while (true)
            {
                // This is the polling interval. A new value becomes visible up to 50 ms after a
                // setter stores it.
                System.Threading.Thread.Sleep(50);

                System.Windows.Forms.Application.DoEvents();

                // Cancellation is checked before any update, so a closed form is never touched
                // again.
                if (bg.CancellationPending)
                {
                    f.Close();
                    f = null;
                    e.Cancel = true;
                    return;
                }

                // Zero means the indeterminate animation. Any other value shows a normal bar, so
                // ShowProgress(40) followed by ShowProgress(0) switches back to the animation.
                if (ProgressValue == 0)
                {
                    f.ShowOffice2013Progress();
                }
                else
                {
                    f.ShowStandardProgress(ProgressValue);
                }

                f.SetTheme(Theme);
                f.SetMessageText(MessageText);
                f.SetProgramLogo(ColorType);
                // This is refreshed on every pass. It stays null until the worker has completed
                // one pass.
                ApplicationFullType = f.SetProgramVersion(ApplicationType, ApplicationType_AddYear, ApplicationType_AddVersionInfo);
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
