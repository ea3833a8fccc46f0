using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Legislator.UI
{
    /// <summary>
    /// The user32 calls by which a second start of the program finds the running main window
    /// (tagged with a window property) and hands it its command line through WM_COPYDATA.
    /// </summary>
    public static class Win32
    {
        public const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        public delegate Int32 EnumWindowsProc(IntPtr hWnd, int lParam);

        [DllImport("user32.dll")]
        public static extern int EnumWindows(EnumWindowsProc callback, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "GetProp")]
        private static extern IntPtr GetWindowProp(IntPtr hWnd, string lpString);

        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "SetProp")]
        private static extern int SetWindowProp(IntPtr hWnd, string lpString, int hData);

        // Where there is no user32 (Mono on another system), the window properties of this process's windows.
        private static readonly Dictionary<Tuple<IntPtr, string>, int> windowProps = new Dictionary<Tuple<IntPtr, string>, int>();

        public static IntPtr GetProp(IntPtr hWnd, string lpString)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return GetWindowProp(hWnd, lpString);
            int hData;
            return windowProps.TryGetValue(Tuple.Create(hWnd, lpString), out hData) ? new IntPtr(hData) : IntPtr.Zero;
        }

        public static int SetProp(IntPtr hWnd, string lpString, int hData)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return SetWindowProp(hWnd, lpString, hData);
            windowProps[Tuple.Create(hWnd, lpString)] = hData;
            return 1;
        }

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam);
    }
}
