using System;
using System.Runtime.InteropServices;

namespace Legislator.Win32
{
    public static class User32
    {
        [DllImport("user32.dll", EntryPoint = "SetProcessDPIAware")]
        private static extern bool SetProcessDPIAware();

        /// <summary>
        /// Declares the process DPI aware (Windows Vista and later), so Windows scales no bitmap of
        /// its windows and the forms scale themselves. Where user32 or the call is missing (older
        /// Windows, Mono on another system) nothing is done.
        /// </summary>
        public static void UseWindowsScaling()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6)
                return;

            try
            {
                SetProcessDPIAware();
            }
            catch
            {
            }
        }
    }
}
