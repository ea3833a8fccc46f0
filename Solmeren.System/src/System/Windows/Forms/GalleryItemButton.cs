/*
 * Paints one gallery tile on top of the base control's own painting. On hover it adds a rounded
 * blue frame whose fill is stronger while the tile is pressed. It then draws the image and the
 * text. ButtonImageSize sets the image square and so where the text begins. ShowSimpleText chooses
 * between one vertically centred header line and a header above a wrapped description. Setting
 * either property repaints the tile.
 */
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Gallery tile: an image of ButtonImageSize on the left with the header (bold) and description
    /// beside it, or, with ShowSimpleText, the header alone (centred when there is no image) in
    /// ForeColor. Hover and press tint the tile.
    /// </summary>
    public class GalleryItemButton : AppMenuBaseControl
    {
        /// <summary>
        /// Chooses the side that ImageSide returns: Regular 16, Large 32, Medium80 64 pixels.
        /// </summary>
        public enum GalleryItemButtonSize
        {
            Regular,

            Large,

            Medium80
        }

        private GalleryItemButtonSize m_ButtonImageSize = GalleryItemButtonSize.Regular;
        private bool m_ShowSimpleText;

        public GalleryItemButton()
        {
            // Lets BackColor be transparent, so the parent shows through wherever the tile is not
            // hovered.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        [Category("Application Menu")]
        [Browsable(true), DefaultValue(GalleryItemButtonSize.Regular)]
        public GalleryItemButtonSize ButtonImageSize
        {
            get { return m_ButtonImageSize; }
            set
            {
                m_ButtonImageSize = value;
                Invalidate();
            }
        }

        [Category("Application Menu")]
        [Browsable(true), DefaultValue(false)]
        public bool ShowSimpleText
        {
            get { return m_ShowSimpleText; }
            set
            {
                m_ShowSimpleText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Side of the image square: 16, 32 or 64 pixels.
        /// </summary>
        protected int ImageSide
        {
            get
            {
                switch (m_ButtonImageSize)
                {
                    case GalleryItemButtonSize.Large:
                        return 32;
                    case GalleryItemButtonSize.Medium80:
                        return 64;
                    default:
                        return 16;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var width = (float)Width;
            var height = (float)Height;
            if (m_IsHovered)
            {
                Color border = Color.FromArgb(82, 125, 224);
                // The fill is inset by one pixel inside the frame drawn next, with alpha going
                // from 30 to 45 on hover and from 60 to 100 while pressed.
                DrawGradient(e.Graphics, 1, 1, width - 2, height - 2, Color.FromArgb(m_IsDown ? 60 : 30, border), Color.FromArgb(m_IsDown ? 100 : 45, border), 3);
                DrawRoundRectangle(e.Graphics, new Pen(border, 1), new RectangleF(0, 0, width - 1, height - 1), 3);
            }

            float textLeft = 4;
            if (Image != null)
            {
                int side = ImageSide;
                int x = 6;
                // The image is centred vertically, e.g. height 40 with Large gives (40 - 32) / 2 =
                // 4; Math.Max keeps y at 0 when the tile is shorter than the image, so the image
                // is clipped at the bottom.
                int y = Math.Max(0, (Height - side) / 2);
                if (Enabled)
                    e.Graphics.DrawImage(Image, new Rectangle(x, y, side, side));
                else
                    ControlPaint.DrawImageDisabled(e.Graphics, Image, x, y, Color.Transparent);
                // The text starts 8 pixels right of the image: 30 for Regular, 46 for Large and 78
                // for Medium80; with no image it starts at 4.
                textLeft = x + side + 8;
            }

            // When the tile is disabled its text is drawn in GrayText, whatever ForeColor is set.
            Color foreColor = Enabled ? ForeColor : SystemColors.GrayText;
            if (m_ShowSimpleText)
            {
                if (!string.IsNullOrEmpty(HeaderText))
                {
                    // With no image the header is centred across the whole tile; next to an image
                    // it is left-aligned after it.
                    var format = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = Image == null ? StringAlignment.Center : StringAlignment.Near };
                    e.Graphics.DrawString(HeaderText, Font, new SolidBrush(foreColor), new RectangleF(textLeft, 0, width - textLeft, height), format);
                }
                return;
            }

            float headerHeight = 0;
            if (!string.IsNullOrEmpty(HeaderText))
            {
                // The header font is one point larger than Font and is bold only when
                // HeaderTextBold is set.
                var headerFont = new Font(Font.FontFamily, Font.Size + 1, HeaderTextBold ? FontStyle.Bold : FontStyle.Regular);
                // The header box is one line plus a 4-pixel gap; the description below it begins
                // at 4 + this height, or at 4 when there is no header.
                headerHeight = headerFont.GetHeight(e.Graphics) + 4;
                // LineLimit lays out only whole lines, so header text that does not fit the
                // one-line box is dropped rather than half drawn.
                e.Graphics.DrawString(HeaderText, headerFont, new SolidBrush(foreColor), new RectangleF(textLeft, 4, width - textLeft - 4, headerHeight), new StringFormat(StringFormatFlags.LineLimit));
            }
            if (!string.IsNullOrEmpty(DescriptionText))
            {
                var top = 4 + headerHeight;
                e.Graphics.DrawString(DescriptionText, Font, new SolidBrush(foreColor), new RectangleF(textLeft, top, width - textLeft - 4, height - top), new StringFormat(StringFormatFlags.LineLimit));
            }
        }
    }
}
