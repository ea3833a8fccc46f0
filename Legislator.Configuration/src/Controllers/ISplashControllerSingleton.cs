using System;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// The splash screen shown while the program starts.
    /// </summary>
    public interface ISplashControllerSingleton
    {
        bool IsStarted { get; }

        /// <summary>
        /// Edition of the program shown under its name.
        /// </summary>
        string LegislatorVersionName { get; set; }

        event EventHandler SplashClosed;

        void Start();

        void Close();
    }
}
