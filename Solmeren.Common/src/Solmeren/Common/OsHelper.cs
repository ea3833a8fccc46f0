using System;

namespace Solmeren.Common
{
    /// <summary>
    /// The operating system as programs show it: in a browser's user agent and in log headers.
    /// </summary>
    public static class OsHelper
    {
        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }

        /// <summary>
        /// The system as a user agent names it, e.g. "Windows NT 6.1" or "X11; Linux".
        /// </summary>
        public static string GetSimpleName()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT)
            {
                return string.Format("Windows NT {0}.{1}", os.Version.Major, os.Version.Minor);
            }

            return os.Platform == PlatformID.MacOSX ? "Macintosh" : "X11; Linux";
        }

        /// <summary>
        /// The user agent's addition for the bitness: "; WOW64" for a 32-bit program on 64-bit
        /// Windows, "; Win64; x64" for a 64-bit one, " x86_64" on other 64-bit systems, else empty.
        /// </summary>
        public static string GetWowString()
        {
            if (!Environment.Is64BitOperatingSystem)
            {
                return string.Empty;
            }

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return Environment.Is64BitProcess ? "; Win64; x64" : "; WOW64";
            }

            return " x86_64";
        }
    }
}
