/*
 * Shows and hides the start-up splash and keeps the version name shown on it. IsStarted makes
 * Start and Close idempotent: a second Start, or a Close without a Start, does nothing, and
 * SplashClosed fires only on a real close.
 */
using Solmeren.WindowsForms.Splash;
using Solmeren.WindowsForms.Splash.Common;
using System;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// Hands on to the Metro splash of Solmeren.WindowsForms.Splash, which shows nothing when the
    /// configuration file sets SplashDisabled.
    /// </summary>
    public class SplashControllerSingleton : ISplashControllerSingleton
    {
        private string legislatorVersionName = string.Empty;

        public SplashControllerSingleton()
        {
        }

        public bool IsStarted { get; private set; }

        public string LegislatorVersionName
        {
            get { return legislatorVersionName; }
            set
            {
                // Null is stored as empty; while the splash is up, the new name is shown at once,
                // otherwise it is shown by the next Start.
                legislatorVersionName = value ?? string.Empty;
                if (IsStarted)
                    MetroSplashForm.ShowApplicationType(legislatorVersionName, true, true);
            }
        }

        public event EventHandler SplashClosed;

        public void Start()
        {
            if (IsStarted) return;

            IsStarted = true;
            MetroSplashForm.Initialize(MetroSplashTheme.Gray, LogoColorType.Orginal);
            MetroSplashForm.Show("Uruchamianie...");
            MetroSplashForm.ShowApplicationType(legislatorVersionName, true, true);
        }

        public void Close()
        {
            if (!IsStarted) return;

            // Cleared before hiding, so a SplashClosed handler sees the splash as stopped and can
            // start it again.
            IsStarted = false;
            MetroSplashForm.Hide();

            if (SplashClosed != null)
                SplashClosed(this, EventArgs.Empty);
        }
    }
}
