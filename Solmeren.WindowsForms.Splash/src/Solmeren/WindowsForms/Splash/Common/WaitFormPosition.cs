namespace Solmeren.WindowsForms.Splash.Common
{
    /// <summary>
    /// Where the wait window is placed when it is shown.
    /// </summary>
    public enum WaitFormPosition
    {
        /// <summary>
        /// In the middle of the screen's working area.
        /// </summary>
        CenterScreen,
        /// <summary>
        /// In the middle of the window that was active when the wait window was shown.
        /// </summary>
        DockCenter,
        /// <summary>
        /// In the upper right corner of the screen's working area.
        /// </summary>
        UpperRight
    }
}
