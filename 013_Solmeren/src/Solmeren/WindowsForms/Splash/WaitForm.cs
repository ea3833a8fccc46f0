using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.WindowsForms.Splash.Forms;

namespace Solmeren.WindowsForms.Splash
{
    /// <summary>
    /// The program's one "please wait" window. Like the splash, it lives on its own thread, which
    /// reads the texts and the state set here about every 50 ms, so it keeps moving while the
    /// caller's thread is busy.
    /// </summary>
    public static class WaitForm
    {
        private static readonly object sync = new object();
        private static Thread thread;
        private static volatile bool visible;
        private static string header = "Proszę czekać...";
        private static string message = string.Empty;
        private static WaitFormPosition position = WaitFormPosition.CenterScreen;
        private static Rectangle dockBounds = Rectangle.Empty;
        private static Color backColor = Color.Empty;
        private static int version;

        /// <summary>
        /// Raised on the caller's thread each time the window is shown or hidden; the sender is the
        /// new visibility (true or false).
        /// </summary>
        public static event EventHandler VisibleChanged;

        /// <summary>
        /// Shows the window again with the texts it had last.
        /// </summary>
        public static void Show()
        {
            Show(header, message, position);
        }

        public static void Show(string message)
        {
            Show(header, message, position);
        }

        public static void Show(string header, string message)
        {
            Show(header, message, position);
        }

        /// <summary>
        /// Shows the window with the header and message at the given place. The place is kept for
        /// the later calls that name none.
        /// </summary>
        public static void Show(string header, string message, WaitFormPosition position)
        {
            lock (sync)
            {
                WaitForm.header = header ?? string.Empty;
                WaitForm.message = message ?? string.Empty;
                WaitForm.position = position;
                Form active = Form.ActiveForm;
                dockBounds = active != null && !(active is WaitFormWindow) ? active.Bounds : Rectangle.Empty;
                version++;
                if (thread == null)
                {
                    thread = new Thread(Run) { IsBackground = true, Name = "WaitForm" };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                }
            }
            SetVisible(true);
        }

        public static void Hide()
        {
            SetVisible(false);
        }

        public static bool IsVisible()
        {
            return visible;
        }

        /// <summary>
        /// Background colour of the window, usually the form colour of the current skin; the text
        /// takes black or white, whichever reads better on it.
        /// </summary>
        public static void SetColors(Color background)
        {
            lock (sync)
            {
                backColor = background;
                version++;
            }
        }

        public static void SetPosition(WaitFormPosition position)
        {
            lock (sync)
            {
                WaitForm.position = position;
                version++;
            }
        }

        private static void SetVisible(bool value)
        {
            bool changed = visible != value;
            visible = value;
            if (changed && VisibleChanged != null)
            {
                VisibleChanged(value, EventArgs.Empty);
            }

            try
            {
                Application.DoEvents();
            }
            catch { }
        }

        private static void Run()
        {
            var form = new WaitFormWindow();
            int shownVersion = -1;
            while (true)
            {
                Thread.Sleep(50);
                if (visible)
                {
                    lock (sync)
                    {
                        if (shownVersion != version || !form.Visible)
                        {
                            form.SetTexts(header, message);
                            form.SetColors(backColor);
                            form.Place(position, dockBounds);
                            shownVersion = version;
                        }
                    }
                    if (!form.Visible)
                    {
                        form.Show();
                    }
                }
                else if (form.Visible)
                {
                    form.Hide();
                }
                Application.DoEvents();
            }
        }
    }
}
