/*
 * Three application-menu controls built on AppMenuBaseControl, each painting itself completely in
 * OnPaint. ApplicationMenuFilterBox draws a gradient header band with header and description text.
 * When ShowFilter is set, it also draws a rounded search frame with a magnifier glyph behind an
 * embedded borderless TextBox, whose contents are copied into Text on key-up. AppMenuBox draws a
 * fixed 80x70 tile that changes colour on hover and press, with the image inside it and coloured
 * text to its right. AppMenuButton supports a Check mode in which latching one button clears Down
 * on every sibling AppMenuButton under the same parent, giving radio-style grouping.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms
{
    public class ApplicationMenuFilterBox : AppMenuBaseControl
    {
        /// <summary>
        /// Created in the constructor and added to Controls; it holds the filter text while the
        /// user types.
        /// </summary>
        private TextBox m_TextBox;
        private bool m_ShowFilter = true;

        /// <summary>
        /// Toggles the visibility of the embedded TextBox together with the search frame that
        /// OnPaint draws around it.
        /// </summary>
        [Category("Application Menu")]
        [DefaultValue("")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Gets or sets a value indicating whether [show filter].")]
        [Browsable(true)]
        [Localizable(true)]
        [Bindable(true)]
        public bool ShowFilter
        {
            get { return m_ShowFilter; }
            set
            {
                m_ShowFilter = value;
                if (m_TextBox != null)
                {
                    m_TextBox.Visible = value;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// The box is placed at Width-170 and is 145 wide, which leaves a 25px right margin. The
        /// top-right anchor keeps that margin as the control resizes, so the box stays inside the
        /// painted search frame. Text is copied from the control's current Text.
        /// </summary>
        public ApplicationMenuFilterBox()
        {
            m_TextBox = new TextBox
                {
                    Width = 145, Height = 20, Location = new System.Drawing.Point(Width - 170, 20),
                    Anchor = AnchorStyles.Top | AnchorStyles.Right,
                    Text = Text, BorderStyle = BorderStyle.None, Font = new System.Drawing.Font(Font.FontFamily, 10, FontStyle.Regular),
                    ForeColor = GetContrastedColor(BackColor), BackColor = Color.White
                };
            // Text is updated only on key-up, so the filter text reaches Text once per released
            // key.
            m_TextBox.KeyUp += m_TextBox_KeyUp;
            Controls.Add(m_TextBox);
        }

        private void m_TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Text = m_TextBox.Text;
        }

        /// <summary>
        /// Forwards focus to the inner box, but only when it is visible and can take focus, so
        /// clicking or tabbing to the control lands on the filter field.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (m_TextBox != null && m_TextBox.Visible && m_TextBox.CanFocus)
            {
                m_TextBox.Focus();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            var width = (float) Width;
            var height = (float) Height;

            // Background layers: a vertical gradient from BackColor to a lighter shade, then a
            // 30px white strip fading to transparent on the left, then a separator line at x=30.
            DrawGradient(e.Graphics, 0, 0, width, height, BackColor, ControlPaint.Light(BackColor));
            DrawGradientHorizontal(e.Graphics, 0, 0, 30, height, Color.White, Color.FromArgb(0, Color.White));

            e.Graphics.DrawLine(new Pen(
                                    new LinearGradientBrush(new System.Drawing.Point(30, 0), new System.Drawing.Point(30, height.ToInt()), BackColor,
                                                            ControlPaint.Light(BackColor)), 1),
                                new System.Drawing.Point(30, 0), new System.Drawing.Point(30, height.ToInt()));
            // A square white frame around the whole control. Its top edge is then overdrawn: a
            // white-to-BackColor gradient from 0 to 30, and solid BackColor from 30 to the right
            // edge.
            DrawRoundRectangle(e.Graphics, new Pen(new SolidBrush(Color.White), 1), new RectangleF(new PointF(0, 0), new SizeF(width, height)), 0);
            e.Graphics.DrawLine(new Pen(new LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(30, 0), Color.White, BackColor), 1),
                                new System.Drawing.Point(0, 0), new System.Drawing.Point(30, 0)); //up-1
            e.Graphics.DrawLine(new Pen(new SolidBrush(BackColor), 1), new System.Drawing.Point(30, 0), new System.Drawing.Point(Width, 0)); //up-2

            // Falls back to 15 when there is no header, so the description then starts at y=20. If
            // the bold header measures 16px high, headerHeight becomes 19 and the description
            // starts at y=24.
            int headerHeight = 15;
            if (!string.IsNullOrEmpty(HeaderText))
            {
                var headerFont = new System.Drawing.Font(Font, FontStyle.Bold);
                headerHeight = TextRenderer.MeasureText(HeaderText, headerFont).Height + 3;
                // width-55 keeps the text clear of the right-hand area used by the search frame.
                var headerRect = new RectangleF(20, 10, width - 55, headerHeight);
                e.Graphics.DrawString(HeaderText, headerFont, new SolidBrush(GetContrastedColor(BackColor)), headerRect,
                                      new StringFormat(StringFormatFlags.LineLimit));
            }
            if (!string.IsNullOrEmpty(DescriptionText))
            {
                // The description is one point smaller than Font and uses a lighter version of the
                // contrasted header colour.
                var descriptionFont = new System.Drawing.Font(Font.FontFamily, (Font.Size - 1), FontStyle.Regular);
                var descriptionRect = new RectangleF(20, headerHeight + 5, width - 55, (height - (headerHeight + 5)));
                e.Graphics.DrawString(DescriptionText, descriptionFont, new SolidBrush(ControlPaint.Light(GetContrastedColor(BackColor))), descriptionRect,
                                      new StringFormat(StringFormatFlags.LineLimit));
            }
            if (m_ShowFilter)
            {
                // The search frame spans Width-200 to Width-20, from y=15 to y=40, with a slightly
                // larger gradient border drawn 1px outside it. The TextBox, from Width-170 to
                // Width-25, sits inside the frame to the right of the magnifier glyph.
                var x = Width - 200;
                DrawGradient(e.Graphics, x, 15, 180, 25, Color.White, Color.White, 10);
                DrawRoundRectangle(e.Graphics,
                                   new Pen(
                                       new LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 27),
                                                               ControlPaint.Light(BackColor), BackColor), 1),
                                   new RectangleF(x - 1, 14, 182, 27), 10);

                // Magnifier glyph: a 12x12 BackColor circle covered by a 10x10 white circle leaves
                // a 1px ring from x+5 to x+17. The 2px line from (x+15,30) to (x+20,36) is its
                // handle.
                DrawGradient(e.Graphics, x + 5, 20, 12, 12, BackColor, BackColor, 5);
                DrawGradient(e.Graphics, x + 6, 21, 10, 10, Color.White, Color.WhiteSmoke, 5);
                e.Graphics.DrawLine(new Pen(new SolidBrush(BackColor), 2), new System.Drawing.Point(x + 15, 30), new System.Drawing.Point(x + 20, 36));

                // Keeps the child TextBox above the frame just painted and makes it repaint over
                // it.
                m_TextBox.BringToFront();
                m_TextBox.Invalidate();
            }
        }
    }

    public class AppMenuBox : AppMenuBaseControl
    {
        /// <summary>
        /// Default text colours; each setter below repaints.
        /// </summary>
        private Color m_HeaderTextColor = Color.FromArgb(106, 106, 106);
        private Color m_DescriptionTextColor = Color.FromArgb(76, 76, 76);

        public AppMenuBox()
        {
            // Allows a transparent BackColor, so the area outside the painted tile can show the
            // parent behind it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        [Description("Gets or sets the color of the header text.")]
        [Localizable(true)]
        [Bindable(true)]
        [Browsable(true)]
        [Category("Application Menu")]
        public Color HeaderTextColor
        {
            get { return m_HeaderTextColor; }
            set
            {
                m_HeaderTextColor = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [Description("Gets or sets the color of the description text.")]
        [Localizable(true)]
        [Bindable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Application Menu")]
        public Color DescriptionTextColor
        {
            get { return m_DescriptionTextColor; }
            set
            {
                m_DescriptionTextColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Tile geometry is fixed and does not depend on the control's size: fill (2,2,78,68),
            // outer border (1,1,80,70), radius 5. Pressed uses an amber fill with a brown border;
            // hover uses a pale yellow fill. Both add a white sheen gradient starting at y=50.
            if (m_IsHovered)
            {
                if (m_IsDown)
                {
                    DrawGradient(e.Graphics, 2, 2, 78f, 68f, Color.FromArgb(255, 216, 107), Color.FromArgb(200, 255, 216, 107), 5);
                    DrawGradient(e.Graphics, 2, 50, 78f, 50f, Color.FromArgb(0, 255, 255, 255), Color.FromArgb(50, 255, 255, 255), 20);

                    DrawRoundRectangle(e.Graphics, new Pen(new LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 80), Color.FromArgb(194, 138, 48), Color.FromArgb(194, 165, 77)), 1),
                        new RectangleF(1, 1, 80, 70), 5);
                    // An inner highlight border just inside the outer one gives the tile a
                    // bevelled edge.
                    DrawRoundRectangle(e.Graphics, new Pen(new LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 80), Color.FromArgb(254, 250, 233), Color.FromArgb(200, 254, 250, 233)), 1),
                        new RectangleF(2, 2, 78f, 68f), 5);
                }
                else
                {
                    DrawGradient(e.Graphics, 2, 2, 78f, 68f, Color.FromArgb(255, 233, 148), Color.FromArgb(255, 250, 214), 5);
                    DrawGradient(e.Graphics, 2, 50, 78f, 50f, Color.FromArgb(0, 255, 255, 255), Color.FromArgb(50, 255, 255, 255), 20);

                    DrawRoundRectangle(e.Graphics, new Pen(new LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 80), Color.FromArgb(242, 202, 88), Color.FromArgb(248, 217, 76)), 1),
                        new RectangleF(1, 1, 80, 70), 5);
                    DrawRoundRectangle(e.Graphics, new Pen(new LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 80), Color.FromArgb(254, 250, 233), Color.FromArgb(200, 254, 250, 233)), 1),
                        new RectangleF(2, 2, 78f, 68f), 5);
                }
            }
            else
            {
                // Idle look: white to light grey fill with a grey border, and no sheen or inner
                // border.
                DrawGradient(e.Graphics, 2, 2, 78f, 68f, Color.White, Color.FromArgb(237, 239, 241), 5);
                DrawRoundRectangle(e.Graphics, new Pen(new LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 80), Color.FromArgb(222, 223, 224), Color.FromArgb(161, 162, 164)), 1),
                    new RectangleF(1, 1, 80, 70), 5);
            }

            if (Image != null)
            {
                if (Enabled)
                {
                    // Drawn at natural size at (17,12), inside the tile.
                    e.Graphics.DrawImage(Image, new System.Drawing.Point(17, 12));
                }
                else
                {
                    ControlPaint.DrawImageDisabled(e.Graphics, Image, 17, 12, Color.Transparent);
                }
            }

            var width = (float) Width;
            var height = (float) Height;

            if (!string.IsNullOrEmpty(HeaderText))
            {
                // Text starts at x=100, to the right of the 80px tile. width-105 leaves a 5px
                // right margin, so a 300px control gives text 195px wide. The header is 10pt bold
                // in a 20px-high band, and the description fills the rest from y=22.
                var headerPosition = new RectangleF(100, 1, width - 105, 20);
                e.Graphics.DrawString(HeaderText, new System.Drawing.Font(Font.FontFamily, 10, FontStyle.Bold), new SolidBrush(m_HeaderTextColor), headerPosition, new StringFormat(StringFormatFlags.LineLimit));
            }
            if (!string.IsNullOrEmpty(DescriptionText))
            {
                var descPosition = new RectangleF(100, 22, width - 105, height - 22);
                e.Graphics.DrawString(DescriptionText, new System.Drawing.Font(Font.FontFamily, Font.Size, FontStyle.Regular), new SolidBrush(m_DescriptionTextColor), descPosition, new StringFormat(StringFormatFlags.LineLimit));
            }
        }
    }

    public class AppMenuButton : AppMenuBaseControl
    {
        /// <summary>
        /// Latched checked state, used only in Check mode; OnPaint reads the field directly.
        /// </summary>
        protected bool m_Down;
        protected AppMenuButtonType m_ButtonType;
        /// <summary>
        /// Hover fill runs from m_Color1 to m_Color2; the pressed look fills with m_Color1 alone.
        /// </summary>
        protected Color m_Color1 = Color.FromArgb(255, 233, 148);
        protected Color m_Color2 = Color.FromArgb(255, 250, 214);

        /// <summary>
        /// Header text origin; OnPaint overwrites both values whenever Image is set.
        /// </summary>
        protected int m_HeaderTextX = 50;
        protected int m_HeaderTextY = 10;

        /// <summary>
        /// Border pair for the pressed look: a light inner line and a dark outer line.
        /// </summary>
        protected Color m_DownLightenBorderColor = Color.FromArgb(254, 250, 233);
        protected Color m_DownBorderColor = Color.FromArgb(194, 138, 48);

        /// <summary>
        /// Border pair for the hover look: a translucent white inner line and a gold outer line.
        /// </summary>
        protected Color m_LightenBorderColor = Color.FromArgb(200, 255, 255, 255);
        protected Color m_BorderColor = Color.FromArgb(247, 202, 59);

        public int HeaderTextX
        {
            get { return m_HeaderTextX; }
            set
            {
                m_HeaderTextX = value;
                Invalidate();
            }
        }

        public int HeaderTextY
        {
            get { return m_HeaderTextY; }
            set
            {
                m_HeaderTextY = value;
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Bindable(true)]
        [Category("Application Menu")]
        [Description("Gets or sets the image location.")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Localizable(true)]
        public System.Drawing.Point ImageLocation
        {
            // Exposes the float image position as a Point through ToInt; the setter stores it back
            // as floats and repaints.
            get { return new System.Drawing.Point(m_ImagePosition.X.ToInt(), m_ImagePosition.Y.ToInt()); }
            set
            {
                m_ImagePosition = new PointF(value.X, value.Y);
                Invalidate();
            }
        }

        [Browsable(true)]
        [Localizable(true)]
        [Bindable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Application Menu")]
        [Description("Gets or sets down button flag.")]
        public bool Down
        {
            // Reads false unless ButtonType is Check, even if m_Down is still true.
            get
            {
                if (m_ButtonType == AppMenuButtonType.Check)
                {
                    return m_Down;
                }
                return false;
            }
            set
            {
                // Outside Check mode the assignment is ignored, though the control still repaints.
                // Latching true clears Down on every other AppMenuButton directly in
                // Parent.Controls. Those calls pass false and so do not cascade further. For
                // example, with Check buttons A (down), B and C, setting C.Down=true clears A and
                // leaves B unchanged.
                if (m_ButtonType == AppMenuButtonType.Check)
                {
                    if (m_Down != value)
                    {
                        if (value && Parent != null)
                        {
                            foreach (Control control in Parent.Controls)
                            {
                                if (control != this)
                                {
                                    if (control is AppMenuButton)
                                    {
                                        ((control) as AppMenuButton).Down = false;
                                    }
                                }
                            }
                        }
                    }
                    m_Down = value;
                }
                Invalidate();
            }
        }

        [Description("Gets or sets the button type.")]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        [Category("Application Menu")]
        [Browsable(true)]
        [Localizable(true)]
        public AppMenuButtonType ButtonType
        {
            get { return m_ButtonType; }
            set
            {
                m_ButtonType = value;
                Invalidate();
            }
        }

        /// <summary>
        /// In Check mode a click only ever latches the button on. Clicking an already latched
        /// button changes nothing, so it is never toggled off by a click.
        /// </summary>
        public AppMenuButton()
        {
            Click += AppMenuButton_Click;
        }

        private void AppMenuButton_Click(object sender, EventArgs e)
        {
            if (m_ButtonType == AppMenuButtonType.Check)
            {
                Down = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            var width = (float) Width;
            var height = (float) Height;

            // State choice: latched and hovered shows the hover fill with the pressed border;
            // latched and not hovered shows the pressed look. Unlatched, hovered with the mouse
            // down shows the pressed look; hovered alone shows the hover look; otherwise nothing
            // is painted behind the content.
            if (m_Down)
            {
                if (m_IsHovered)
                {
                    drawGradient(e.Graphics, width, height, m_Color1, m_Color2);
                    DrawRoundRectangle(e.Graphics, new Pen(new SolidBrush(m_LightenBorderColor), 1), new RectangleF(2, 2, width - 4, height - 4), 5);
                    DrawRoundRectangle(e.Graphics, new Pen(new SolidBrush(m_DownBorderColor), 1), new RectangleF(1, 1, width - 2, height - 2), 5);
                }
                else
                {
                    drawDownButton(e, width, height);
                }
            }
            else if (m_IsHovered)
            {
                if (m_IsDown)
                {
                    drawDownButton(e, width, height);
                }
                else
                {
                    drawGradient(e.Graphics, width, height, m_Color1, m_Color2);
                    DrawRoundRectangle(e.Graphics, new Pen(new SolidBrush(m_LightenBorderColor), 1), new RectangleF(2, 2, width - 4, height - 4), 5);
                    DrawRoundRectangle(e.Graphics, new Pen(new SolidBrush(m_BorderColor), 1), new RectangleF(1, 1, width - 2, height - 2), 5);
                }
            }

            if (!string.IsNullOrEmpty(HeaderText))
            {
                if (Image != null)
                {
                    // With an image, the header follows it: X is image X plus image width plus 10,
                    // and Y is image Y plus 2. An image at (8,8) that is 32 wide gives (50,10),
                    // matching the defaults. This writes the fields, so the HeaderTextX and
                    // HeaderTextY getters report these values afterwards.
                    m_HeaderTextX = ImageLocation.X + Image.Width + 10;
                    m_HeaderTextY = ImageLocation.Y + 2;
                }

                // Without a description, the header is drawn at a point with no clipping. With
                // one, it is clipped to a 15px-high box with a 5px right margin.
                if (string.IsNullOrEmpty(DescriptionText))
                {
                    e.Graphics.DrawString(HeaderText, new System.Drawing.Font(Font, HeaderTextBold?FontStyle.Bold:FontStyle.Regular), new SolidBrush(Color.FromArgb(38, 38, 38)), new PointF(m_HeaderTextX, m_HeaderTextY));
                }
                else
                {
                    var headerPosition = new RectangleF(m_HeaderTextX, m_HeaderTextY, width - (m_HeaderTextX + 5), 15);
                    e.Graphics.DrawString(HeaderText, new System.Drawing.Font(Font, HeaderTextBold ? FontStyle.Bold : FontStyle.Regular), new SolidBrush(Color.FromArgb(38, 38, 38)), headerPosition, new StringFormat(StringFormatFlags.LineLimit));
                }
            }
            if (!string.IsNullOrEmpty(DescriptionText))
            {
                // The description starts at a fixed y=30, aligned with the header's X.
                var descPosition = new RectangleF(m_HeaderTextX, 30, width - (m_HeaderTextX + 5), height - 30);
                e.Graphics.DrawString(DescriptionText, new System.Drawing.Font(Font, FontStyle.Regular),
                                      new SolidBrush(Color.FromArgb(76, 76, 76)), descPosition, new StringFormat(StringFormatFlags.LineLimit));
            }

            if (Image != null)
            {
                // The image is drawn last at its own size, on top of any text, and uses the same
                // drawing whether enabled or disabled.
                e.Graphics.DrawImage(Image, m_ImagePosition);
            }
        }

        /// <summary>
        /// Pressed look: a flat m_Color1 fill, then the inner light border and the outer dark
        /// border, both with radius 5.
        /// </summary>
        private void drawDownButton(PaintEventArgs e, float _width, float _height)
        {
            drawGradient(e.Graphics, _width, _height, m_Color1, m_Color1);
            DrawRoundRectangle(e.Graphics, new Pen(new SolidBrush(m_DownLightenBorderColor), 1), new RectangleF(2, 2, _width - 4, _height - 4), 5);
            DrawRoundRectangle(e.Graphics, new Pen(new SolidBrush(m_DownBorderColor), 1), new RectangleF(1, 1, _width - 2, _height - 2), 5);
        }

        /// <summary>
        /// Insets the fill to start at (1,1), with width and height each reduced by 1, so it lies
        /// within the border rectangles.
        /// </summary>
        private void drawGradient(Graphics g, float width, float height, Color color1, Color color2)
        {
            DrawGradient(g, 1, 1, width - 1, height - 1, color1, color2);
        }
    }
}
