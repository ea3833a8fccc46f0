using System;
using System.Drawing;
using System.Windows.Forms;
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.WindowsForms.Splash.Forms;

namespace Solmeren.WindowsForms.Splash
{
    /// <summary>
    /// The program's one "please wait" window. It is made on the thread that first shows it (the
    /// UI thread) and painted at once on each Show; a second UI thread for it raced the caller's
    /// windows in the font and drawing libraries under Mono and crashed or hung the process.
    /// </summary>
    public static class WaitForm
    {
        private static readonly object sync = new object();
        private static WaitFormWindow form;
        private static volatile bool visible;
        private static string header = "Proszę czekać...";
        private static string message = string.Empty;
        private static WaitFormPosition position = WaitFormPosition.CenterScreen;
        private static Rectangle dockBounds = Rectangle.Empty;
        private static Color backColor = Color.Empty;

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
            }
            Update();
        }

        public static void SetPosition(WaitFormPosition position)
        {
            lock (sync)
            {
                WaitForm.position = position;
            }
            Update();
        }

        private static void SetVisible(bool value)
        {
            bool changed = visible != value;
            visible = value;
            if (changed && VisibleChanged != null)
            {
                VisibleChanged(value, EventArgs.Empty);
            }

            Update();
            try
            {
                Application.DoEvents();
            }
            catch { }
        }

        /// <summary>
        /// Brings the window in line with the state; a call from another thread is passed to the
        /// window's own thread.
        /// </summary>
        private static void Update()
        {
            if (form == null || form.IsDisposed)
            {
                if (!visible)
                {
                    return;
                }
                form = new WaitFormWindow();
            }
            if (form.InvokeRequired)
            {
                form.BeginInvoke(new MethodInvoker(Update));
                return;
            }

            if (visible)
            {
                lock (sync)
                {
                    form.SetTexts(header, message);
                    form.SetColors(backColor);
                    form.Place(position, dockBounds);
                }
                if (!form.Visible)
                {
                    form.Show();
                }
                form.Refresh();
            }
            else if (form.Visible)
            {
                form.Hide();
            }
        }
    }
}
