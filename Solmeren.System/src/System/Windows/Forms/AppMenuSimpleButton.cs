/*
 * A compact menu button that paints a translucent rounded highlight, tinted from BorderColor, only
 * while m_IsHovered is set, and uses a stronger tint when m_IsDown is also set. Its text is drawn
 * from x=37 and its image in a 16x16 box at (15,5), so the text sits to the right of the image.
 * The header and description properties it inherits pass straight through to the base class and
 * are hidden from designers, because OnPaint here never draws them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms
{
    public sealed class AppMenuSimpleButton:AppMenuBaseControl
    {
        private bool _customColorSelected;
        /// <summary>
        /// Default tint for both the border and the translucent highlight fill; changing it
        /// triggers a repaint.
        /// </summary>
        private Color m_BorderColor = Color.FromArgb(82, 125, 224);

        public Color BorderColor
        {
            get { return m_BorderColor; }
            set
            {
                m_BorderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only adds a repaint, because OnPaint draws Text itself.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }
        #region nonebrowsable properties

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Bindable(false)]
        public override string HeaderText
        {
            get
            {
                return base.HeaderText;
            }
            set
            {
                base.HeaderText = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Bindable(false)]
        public override bool HeaderTextBold
        {
            get
            {
                return base.HeaderTextBold;
            }
            set
            {
                base.HeaderTextBold = value;
            }
        }
        [Bindable(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string DescriptionText
        {
            get
            {
                return base.DescriptionText;
            }
            set
            {
                base.DescriptionText = value;
            }
        }
        #endregion




        /// <summary>
        /// Starts at 110x26 with the background taken from getSkinColor.
        /// </summary>
        public AppMenuSimpleButton()
        {
            BackColor = getSkinColor();
            Height = 26;
            Width = 110;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // BackColor is read again from getSkinColor on every paint, so the background follows
            // whatever that call currently returns.
            BackColor = getSkinColor();
            var width = (float) Width;
            var height = (float) Height;
            const int radius = 2;
            // No background is painted unless the control is hovered. Pressed uses a gradient from
            // alpha 50 to alpha 100, and hover uses 35 to 30. For a 110x26 button the fill is
            // (2,2,106,22) and the 1px border is (1,1,108,24), both with radius 2.
            if (m_IsHovered)
            {
                if (m_IsDown)
                {
                    DrawGradient(e.Graphics, 2, 2, width - 4, height - 4, Color.FromArgb(50, BorderColor), Color.FromArgb(100, BorderColor), radius);
                    DrawRoundRectangle(e.Graphics, new Pen(new SolidBrush(BorderColor), 1), new RectangleF(1, 1, width - 2, height - 2), radius);
                }
                else
                {
                    DrawGradient(e.Graphics, 2, 2, width - 4, height - 4, Color.FromArgb(35, BorderColor), Color.FromArgb(30, BorderColor), radius);
                    DrawRoundRectangle(e.Graphics, new Pen(new SolidBrush(BorderColor), 1), new RectangleF(1, 1, width - 2, height - 2), radius);
                }
            }
            if(!String.IsNullOrEmpty(Text))
            {
                // x=37 leaves room for the 16px image drawn at x=15, which ends at x=31.
                var textPosition = new RectangleF(37, 6, width - 37, height - 6);
                // Disabled text switches to SystemColors.InactiveCaptionText, whatever ForeColor
                // is.
                e.Graphics.DrawString(Text, new System.Drawing.Font(Font, FontStyle.Regular), new SolidBrush(Enabled?ForeColor:SystemColors.InactiveCaptionText), textPosition, new StringFormat(StringFormatFlags.LineLimit));
            }
            if(Image!=null)
            {
                
                // The image position is reset to (15,5) on every paint, overwriting any earlier
                // value. When enabled the image is scaled to 16x16. When disabled,
                // DrawImageDisabled receives only a position, not the 16x16 rectangle.
                m_ImagePosition = new PointF(15, 5);
                var iRect = new RectangleF(m_ImagePosition, new SizeF(16, 16));
                if(Enabled)
                {
                    e.Graphics.DrawImage(Image, iRect);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(e.Graphics, Image, m_ImagePosition.X.ToInt(), m_ImagePosition.Y.ToInt(), Color.Transparent);
                }

            }
        }
    }
}
