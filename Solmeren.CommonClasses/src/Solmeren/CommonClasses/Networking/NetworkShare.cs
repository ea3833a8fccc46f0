using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// Paths on mapped network drives.
    /// </summary>
    public static class NetworkShare
    {
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);

        /// <summary>
        /// A path on a mapped network drive (Z:\apps\a.lic) is given as its UNC path
        /// (\\SERVER\share\apps\a.lic); any other path (local drive, UNC, a system without
        /// drive mappings) is returned unchanged.
        /// </summary>
        public static string PathToUnc(string path)
        {
            if (string.IsNullOrEmpty(path) || path.Length < 2 || path[1] != ':' ||
                Environment.OSVersion.Platform != PlatformID.Win32NT)
                return path;
            StringBuilder remoteName = new StringBuilder(1024);
            int length = remoteName.Capacity;
            if (WNetGetConnection(path.Substring(0, 2), remoteName, ref length) != 0)
                return path;
            return remoteName.ToString().TrimEnd('\\') + path.Substring(2);
        }
    }
}
