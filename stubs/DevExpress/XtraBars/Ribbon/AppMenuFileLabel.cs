// Stand-in for DevExpress XtraBars Ribbon (written for this project, not DevExpress code): an entry of a
// recent-files list in the application menu. It draws its number caption, image and file name, shows
// SelectedImage while the mouse is over it, and raises Click like any control.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public class AppMenuFileLabel : Control
    {
        private string caption = string.Empty;
        private Image image, selectedImage, glyph;
        private bool isChecked, showCheckButton = true, autoHeight = true, hot;

        public AppMenuFileLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            Cursor = Cursors.Hand;
            Height = 22;
        }

        /// <summary>
        /// SuperTip is only stored in this stub and is never shown on hover, unlike DevExpress,
        /// where the label's super tooltip appears when the mouse rests on it.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }

        /// <summary>Text before the file name, e.g. "&amp;1"; an ampersand marks the underlined mnemonic.</summary>
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; Invalidate(); } }
        public Image Image { get { return image; } set { image = value; Invalidate(); } }
        public Image SelectedImage { get { return selectedImage; } set { selectedImage = value; Invalidate(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Invalidate(); } }
        public bool Checked { get { return isChecked; } set { isChecked = value; Invalidate(); } }
        public bool ShowCheckButton { get { return showCheckButton; } set { showCheckButton = value; Invalidate(); } }
        public bool AutoHeight { get { return autoHeight; } set { autoHeight = value; FitHeight(); } }

        public override string Text { get { return base.Text; } set { base.Text = value; FitHeight(); Invalidate(); } }

        private void FitHeight()
        {
            if (autoHeight) Height = Math.Max(TextRenderer.MeasureText(Text ?? string.Empty, Font).Height + 8, 20);
        }

        protected override void OnMouseEnter(EventArgs e) { hot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hot = false; Invalidate(); base.OnMouseLeave(e); }

        /// <summary>A click on the check button at the right toggles Checked.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (showCheckButton && e.X >= Width - Height) Checked = !isChecked;
            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (hot) using (var brush = new SolidBrush(SystemColors.GradientInactiveCaption)) g.FillRectangle(brush, ClientRectangle);
            int x = 4;
            if (caption.Length > 0)
            {
                Size size = TextRenderer.MeasureText(caption, Font);
                TextRenderer.DrawText(g, caption, Font, new Rectangle(x, 0, size.Width, Height), ForeColor, TextFormatFlags.VerticalCenter);
                x += size.Width + 2;
            }
            Image shown = glyph ?? (hot && selectedImage != null ? selectedImage : image);
            if (shown != null)
            {
                int side = Math.Min(shown.Height, Height - 4);
                g.DrawImage(shown, new Rectangle(x, (Height - side) / 2, side * shown.Width / Math.Max(1, shown.Height), side));
                x += side * shown.Width / Math.Max(1, shown.Height) + 4;
            }
            int right = Width;
            if (showCheckButton)
            {
                right -= Height;
                ControlPaint.DrawCheckBox(g, new Rectangle(right + 4, 4, Height - 8, Height - 8), isChecked ? ButtonState.Checked : ButtonState.Normal);
            }
            TextRenderer.DrawText(g, Text, Font, new Rectangle(x, 0, Math.Max(0, right - x), Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }
}
