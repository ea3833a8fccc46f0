using System;
using System.Drawing;
using System.Windows.Forms;


namespace VELVENEX.Editor.Core.Controls
{
    /// <summary>
    /// Kontrolka reprezentująca kliknięty kolor.
    /// </summary>
	public sealed class ChangeColorBoxControl : Control
	{
        bool m_IsHovered;
        bool m_RightAndLeftBordersOnly = false;

        /// <summary>
        /// <para>
        /// Ustawia lub zwraca, wartość logiczną, określającą, czy pokazywana jest tylko linia po bokach.
        /// </para>
        /// 
        /// <para>
        /// Gets or sets a value indicating whether this instance is right or left side border only.
        /// </para>
        /// </summary>
        /// <value><c>true</c> if this instance is right or left side border only; otherwise, <c>false</c>.</value>
        public bool RightAndLeftBordersOnly
        {
            get { return m_RightAndLeftBordersOnly; }
            set
            {
                m_RightAndLeftBordersOnly = value;
                // Repaint so the border style changes at once.
                Invalidate();
            }
        }

        /// <summary>
        /// <para>
        /// Tworzy nową instancję klasy <see cref="ChangeColorBoxControl"/>.
        /// </para>
        /// 
        /// <para>
        /// Initializes a new instance of the <see cref="ChangeColorBoxControl"/> class.
        /// </para>
        /// </summary>
        public ChangeColorBoxControl()
        {
            // Double buffering stops the stacked fills from flickering on every hover repaint.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.Opaque, false);
            // Selectable lets the swatch take focus like a button.
            this.SetStyle(ControlStyles.Selectable, true);
            this.Width = 13;
            this.Height = 13;
        }

        /// <summary>
        /// Raises the E:MouseMove event.
        /// </summary>
        /// <param name="e">The <paramref name="e"/> instance containing the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Any move over the control sets the hover state and repaints; it is cleared only on
            // MouseLeave.
            m_IsHovered = true;
            this.Invalidate();            
        }

        /// <summary>
        /// Raises the <see cref="E:MouseLeave"/> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_IsHovered = false;
            this.Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="E:Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (m_IsHovered == true)
            {
                // Hover look is three nested fills, each inset by one pixel: an outer ring, an
                // inner ring, then BackColor. At the default 13x13 size the swatch is 9x9 at
                // offset 2.
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(242, 148, 54)),
                    new Rectangle(new Point(0, 0), new Size(Width, Height))
                    );

                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 226, 148)),
                    new Rectangle(new Point(1, 1), new Size(Width - 2, Height - 2))
                    );

                e.Graphics.FillRectangle(new SolidBrush(this.BackColor),
                    new Rectangle(new Point(2, 2), new Size(Width - 4, Height - 4))
                    );
            }
            else
            {
                // Both non-hover styles fill with ForeColor and then cover all but a border with
                // BackColor, so the border colour is ForeColor.
                if (RightAndLeftBordersOnly)
                {
                    e.Graphics.FillRectangle(new SolidBrush(ForeColor),
                        new Rectangle(new Point(0, 0), new Size(Width, Height))
                        );

                    // Inset only horizontally and kept at full height, leaving one-pixel lines on
                    // the left and right edges only.
                    e.Graphics.FillRectangle(new SolidBrush(BackColor),
                        new Rectangle(new Point(1, 0), new Size(Width - 2, Height))
                        );
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(ForeColor),
                        new Rectangle(new Point(0, 0), new Size(Width, Height))
                        );

                    // Inset by one pixel on every side, giving a full one-pixel frame; at 13x13
                    // the inner area is 11x11.
                    e.Graphics.FillRectangle(new SolidBrush(BackColor),
                        new Rectangle(new Point(1, 1), new Size(Width - 2, Height - 2))
                        );
                }
            }
        }
    }
}
