using Solmeren.WindowsForms.Splash.Common;

namespace Solmeren.WindowsForms.Splash
{
    /// <summary>
    /// Splash screen shown while a program starts. Nothing is shown when the program's config
    /// sets SplashDisabled.
    /// </summary>
    public static class MetroSplashForm
    {
        static MetroSplashForm()
        {
            // Mono posts the calls of every thread (a BackgroundWorker's end, BeginInvoke) through one
            // control, made on the thread that makes the first form. Made here, on the thread that
            // starts the splash, and not on the splash's own thread, whose posts are lost once it ends.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
        }

        /// <summary>
        /// Shows the splash in the given theme with the program logo coloured as given.
        /// </summary>
        public static void Initialize(MetroSplashTheme theme, LogoColorType colorType)
        {
            if (Utils.IsSplashDisabled()) return;
            ApplicationStartsFormController.SetTheme(theme);
            ApplicationStartsFormController.SetProgramLogo(colorType);
        }

        /// <summary>
        /// Shows the splash with the message in its footer.
        /// </summary>
        public static void Show(string message)
        {
            if (Utils.IsSplashDisabled()) return;
            ApplicationStartsFormController.SetMessageText(message);
        }

        /// <summary>
        /// Shows the edition of the program under its name, optionally with the year and CTP/RTM.
        /// </summary>
        public static void ShowApplicationType(string text, bool addYear, bool addVerInfo)
        {
            if (Utils.IsSplashDisabled()) return;
            ApplicationStartsFormController.SetProgramVersion(text, addYear, addVerInfo);
        }

        /// <summary>
        /// Closes the splash and returns once its window is gone: under Mono, text drawn on the
        /// splash's thread while the caller's thread draws its own windows crashes the process.
        /// </summary>
        public static void Hide()
        {
            ApplicationStartsFormController.Hide();
            while (ApplicationStartsFormController.IsBusy())
            {
                System.Threading.Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
