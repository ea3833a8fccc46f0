/*
 * Declares three window kinds and three native functions in wizja2eapm.dll, each taking a parent
 * window handle and a path and returning an ANSI string.
 */
using System;

namespace VELVENEX.Editor.Import.Wizja {
    public enum WizjaWindow {
        Budget,
        WPI,
        WPF,
    }

    /// <summary>
    /// No EntryPoint is set, so each function is looked up by its method name, and renaming a
    /// method breaks that lookup.
    /// </summary>
    public static class WizjaAPI {

        /// <summary>
        /// LPStr passes the path as a null-terminated ANSI string and copies the native result back
        /// into a managed string; SetLastError lets callers read Marshal.GetLastWin32Error
        /// afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wizja2eapm.dll", SetLastError = true)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static extern string getUchwaly(
            IntPtr parentWindow,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
            string path);


       [System.Runtime.InteropServices.DllImport("wizja2eapm.dll", SetLastError = true)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static extern string getWPF(
            IntPtr parentWindow,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
            string path);

       [System.Runtime.InteropServices.DllImport("wizja2eapm.dll", SetLastError = true)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static extern string getWPI(
            IntPtr parentWindow,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
            string path);
    }
}
