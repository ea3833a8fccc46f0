/*
 * Builds a fixed 340 by 96 window with no frame, kept on top and left out of the taskbar, holding
 * a bold header, a two-line message and a marquee bar. SetTexts fills the labels and SetColors
 * repaints the background with readable text. Place sets Location, which counts because
 * StartPosition is Manual. With no frame of its own, the window draws a one-pixel border in
 * OnPaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Solmeren.WindowsForms.Splash.Common;

namespace Solmeren.WindowsForms.Splash.Forms
{
    /// <summary>
    /// Borderless window of WaitForm: a header, a message and a running bar.
    /// </summary>
    internal class WaitFormWindow : Form
    {
        private readonly Label lblHeader;
        private readonly Label lblMessage;
        private readonly ProgressBar progress;

        /// <summary>
        /// Showing the window does not take focus from the window the user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public WaitFormWindow()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(340, 96);
            Padding = new Padding(1);
            BackColor = SystemColors.Control;

            lblHeader = new Label { Location = new Point(14, 10), Size = new Size(312, 22), Font = new Font(Font.FontFamily, 11f, FontStyle.Bold), AutoEllipsis = true };
            lblMessage = new Label { Location = new Point(14, 34), Size = new Size(312, 32), AutoEllipsis = true };
            progress = new ProgressBar { Location = new Point(14, 72), Size = new Size(312, 12), Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 40 };
            Controls.AddRange(new Control[] { lblHeader, lblMessage, progress });
        }

        public void SetTexts(string header, string message)
        {
            lblHeader.Text = header;
            lblMessage.Text = message;
        }

        public void SetColors(Color background)
        {
            // An empty colour keeps the default Control background and label colours.
            if (background.IsEmpty)
            {
                return;
            }

            BackColor = background;
            // Same weighting of red, green and blue as the forms use for contrasting text.
            int brightness = (background.R * 299 + background.G * 587 + background.B * 114) / 1000;
            // Dark backgrounds get light text, e.g. (0, 0, 128) gives 128 * 114 / 1000 = 14 < 128,
            // so WhiteSmoke; white gives 255 and dark gray text.
            lblHeader.ForeColor = lblMessage.ForeColor = brightness < 128 ? Color.WhiteSmoke : Color.FromArgb(40, 40, 40);
        }

        public void Place(WaitFormPosition position, Rectangle dockBounds)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            if (position == WaitFormPosition.UpperRight)
            {
                // UpperRight puts the window 10 pixels in from the top right corner of the primary
                // screen's working area.
                Location = new Point(area.Right - Width - 10, area.Top + 10);
                return;
            }

            // DockCenter with empty dock bounds, and every other position, centres the window on
            // the primary working area.
            if (position == WaitFormPosition.DockCenter && !dockBounds.IsEmpty)
            {
                area = dockBounds;
            }

            // Centring, e.g. a 1920 by 1040 area at (0, 0) gives ((1920 - 340) / 2, (1040 - 96) /
            // 2) = (790, 472).
            Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
