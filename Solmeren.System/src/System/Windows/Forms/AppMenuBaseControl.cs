/*
 * Base control for menu-style items. It stores header text, description, image and a bold flag,
 * and each setter invalidates the control to repaint it. Mouse handlers keep the protected hover
 * and pressed flags current, invalidate, and raise HoverChanged, so derived classes can draw each
 * state in their own OnPaint. OnPaint itself only turns on anti-aliasing and ClearType text; an
 * override that calls it first draws with those settings. Protected helpers supply a background
 * colour sampled from the current DevExpress skin, a readable text colour for a given background,
 * and gradient fills clipped to rounded or capsule-shaped paths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Solmeren;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraTab;

namespace System.Windows.Forms
{
    public class AppMenuBaseControl : Control
    {

        #region Variables

        private bool m_HeaderTextBold = true;

        private string m_HeaderText = string.Empty;
        private string m_DescriptionText = string.Empty;

        private Image m_Image;

        /// <summary>
        /// Hover and pressed flags are set by the mouse handlers below and are protected so derived
        /// painting code can read them.
        /// </summary>
        protected bool m_IsHovered;
        protected bool m_IsDown;

        /// <summary>
        /// Default drawing offset of (10, 10) for the image, held for derived classes.
        /// </summary>
        protected PointF m_ImagePosition = new PointF(10, 10);

        #endregion

        #region Events
        /// <summary>
        /// Raised when the mouse first moves over the control and on every mouse leave; the
        /// EventArgs passed are those of the triggering mouse event.
        /// </summary>
        public event EventHandler HoverChanged;
        #endregion

        #region Properties

        public bool IsHovered
        {
            get { return m_IsHovered; }
        }

        [Category("Application Menu")]
        [Localizable(true), Browsable(true), Description("Gets or sets a value indicating whether header text is bold."), Bindable(true), DefaultValue(true), EditorBrowsable(EditorBrowsableState.Always)]
        public virtual bool HeaderTextBold
        {
            get { return this.m_HeaderTextBold; }
            set
            {
                this.m_HeaderTextBold = value;
                this.Invalidate();
            }
        }

        [Category("Application Menu")]
        [Localizable(true), Browsable(true), Description("Get or sets header text of the control."), Bindable(true), DefaultValue(""), EditorBrowsable(EditorBrowsableState.Always)]
        public virtual string HeaderText
        {
            get { return this.m_HeaderText; }
            set
            {
                // Null is stored as string.Empty, so the getter never returns null and drawing
                // code can measure the text without a null check.
                if (value != null)
                    this.m_HeaderText = value;
                else
                    this.m_HeaderText = String.Empty;

                this.Invalidate();
            }
        }

        [Category("Application Menu")]
        [Localizable(true), Browsable(true), Description("Get or sets description text of the control."), Bindable(true), DefaultValue(""), EditorBrowsable(EditorBrowsableState.Always)]
        public virtual string DescriptionText
        {
            get { return this.m_DescriptionText; }
            set
            {
                if (value != null)
                    this.m_DescriptionText = value;
                else
                    this.m_DescriptionText = String.Empty;

                this.Invalidate();
            }
        }

        [Description("Gets or sets the image."), Category("Application Menu"), DefaultValue(""), Localizable(true)]
        public Image Image
        {
            get
            {
                return m_Image;
            }
            set
            {
                m_Image = value;
                this.Invalidate();
            }
        }

        #endregion

        public AppMenuBaseControl()
        {
            // Double buffering keeps repaints flicker-free, since every mouse move invalidates the
            // control; Selectable lets it take focus.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.Selectable, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Graphics settings are applied after the base paint, so they apply to any drawing
            // done after this call on the same Graphics.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        }

        #region Events override

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Any mouse button sets the pressed flag; it stays set until OnMouseUp clears it.
            m_IsDown = true;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            this.m_IsDown = false;
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Every move sets hover to true and repaints, but HoverChanged fires only on the
            // change from false to true, that is, once per entry.
            bool oldHover = m_IsHovered;

            m_IsHovered = true;
            if (oldHover != m_IsHovered && this.HoverChanged != null)
                this.HoverChanged(this, e);

            this.Invalidate();
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Unlike OnMouseMove, this raises HoverChanged on every leave without comparing with
            // the previous hover state.
            m_IsHovered = false;
            if (this.HoverChanged != null)
                this.HoverChanged(this, e);

            this.Invalidate();
        }
        #endregion

        /// <summary>
        /// Inside an XtraTabPage it samples pixel (1, 1) of the tab-pane skin image; elsewhere it
        /// samples pixel (0, 0) of the dock-window skin image.
        /// </summary>
        protected Color getSkinColor()
        {
            Skin skin;
            SkinElement element;
            String name;

            if (this.Parent is XtraTabPage)
            {
                skin = TabSkins.GetSkin(UserLookAndFeel.Default);
                name = TabSkins.SkinTabPane;
                element = skin[name];
            }
            else
            {
                skin = DockingSkins.GetSkin(UserLookAndFeel.Default);
                name = DockingSkins.SkinDockWindow;
                element = skin[name];
            }

            // If the element image is not a Bitmap, or any step throws, the method returns White.
            try
            {
                Bitmap image = element.Image.Image as Bitmap;

                if (image != null)
                {
                    if (this.Parent is XtraTabPage)
                        return image.GetPixel(1, 1);
                    else
                        return image.GetPixel(0, 0);
                }
            }
            catch { }

            return Color.White;
        }

        protected Color GetContrastedColor(Color colorToContrast)
        {
            // Perceived brightness uses the 299/587/114 luma weights with integer division. Pure
            // blue (0, 0, 255) gives 29070 / 1000 = 29, below 128, so WhiteSmoke is returned; mid
            // grey (128, 128, 128) gives exactly 128, so the dark grey (40, 40, 40) is returned.
            int brightness = ((colorToContrast.R * 299) + (colorToContrast.G * 587) + (colorToContrast.B * 114)) / 1000;

            if (brightness < 128)
                return Color.WhiteSmoke;
            else
                return Color.FromArgb(40, 40, 40);
        }

        protected void DrawGradient(System.Drawing.Graphics g, int x, int y, float width, float height, System.Drawing.Color color1, System.Drawing.Color color2)
        {
            // Default corner radius of 5 pixels.
            this.DrawGradient(g, x, y, width, height, color1, color2, 5);
        }

        protected void DrawGradient(System.Drawing.Graphics g, int x, int y, float width, float height, System.Drawing.Color color1, System.Drawing.Color color2, int radius)
        {
            RectangleF baseRect = new RectangleF(x, y, width, height);
            // The gradient runs from (0, 0) to (0, height) in control coordinates, whatever x and
            // y are, so it lines up with the rectangle only when y is 0; outside that band a
            // LinearGradientBrush repeats by default.
            Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, height.ToInt()), color1, color2);
            this.FillRoundRectangle(g, brush, baseRect, radius);
        }

        protected void DrawGradientHorizontal(System.Drawing.Graphics g, int x, int y, float width, float height, System.Drawing.Color color1, System.Drawing.Color color2)
        {
            this.DrawGradientHorizontal(g, x, y, width, height, color1, color2, 5);
        }

        protected void DrawGradientHorizontal(System.Drawing.Graphics g, int x, int y, float width, float height, System.Drawing.Color color1, System.Drawing.Color color2, int radius)
        {
            RectangleF baseRect = new RectangleF(x, y, width, height);
            // Same as DrawGradient, but the colour changes along x from 0 to width.
            Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(width.ToInt(), 0), color1, color2);
            this.FillRoundRectangle(g, brush, baseRect, radius);
        }

        /// <summary>
        /// Draws the round rectangle.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <param name="pen">The pen.</param>
        /// <param name="rect">The rectangle.</param>
        /// <param name="radius">The radius.</param>
        protected void DrawRoundRectangle(Graphics g, Pen pen, RectangleF rect, float radius)
        {
            GraphicsPath path = GetRoundedRect(rect, radius);
            g.DrawPath(pen, path);
        }

        /// <summary>
        /// Fills the round rectangle.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="rect">The rectangle.</param>
        /// <param name="radius">The radius.</param>
        protected void FillRoundRectangle(Graphics g, Brush brush, RectangleF rect, float radius)
        {
            GraphicsPath path = GetRoundedRect(rect, radius);
            g.FillPath(brush, path);
        }

        protected GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
        {
            // A radius of zero or less produces a plain rectangle with square corners.
            if (radius <= 0.0F)
            {
                GraphicsPath mPath = new GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();
                return mPath;
            }

            // A radius reaching half the shorter side gives a capsule instead. For example, a
            // 100×20 rectangle with radius 10 becomes a capsule, while radius 5 gets four 10-pixel
            // corner arcs.
            if (radius >= Math.Min(baseRect.Width, baseRect.Height) / 2)
                return GetCapsule(baseRect);

            // Four quarter arcs are added clockwise from the top-left corner by moving one
            // diameter-sized box from corner to corner. Consecutive arcs in one figure are joined
            // by straight lines, which form the four edges.
            float diameter = radius * 2.0F;
            SizeF sizeF = new SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(baseRect.Location, sizeF);
            GraphicsPath path = new GraphicsPath();

            path.AddArc(arc, 180, 90);
            arc.X = baseRect.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = baseRect.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = baseRect.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }

        protected GraphicsPath GetCapsule(RectangleF baseRect)
        {
            float diameter;
            RectangleF arc;
            GraphicsPath path = new GraphicsPath();

            try
            {
                // A wider rectangle gets half-circles of diameter equal to its height at the left
                // and right ends. A taller one gets half-circles of diameter equal to its width at
                // the top and bottom. A square becomes a circle.
                if (baseRect.Width > baseRect.Height)
                {
                    // Horizontal capsule 
                    diameter = baseRect.Height;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 90, 180);
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    // Vertical capsule 
                    diameter = baseRect.Width;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 180, 180);
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else // Circle 
                {
                    path.AddEllipse(baseRect);
                }
            }
            catch 
            {
                // Any exception while adding the arcs falls back to an ellipse over the same
                // rectangle; the finally block closes the figure on both paths.
                path.AddEllipse(baseRect);
            }
            finally 
            {
                path.CloseFigure();
            }
            
            return path;
        }
    }
}
