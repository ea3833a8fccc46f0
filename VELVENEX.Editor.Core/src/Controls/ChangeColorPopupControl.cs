/*
 * Wraps a ChangeColorControl in a DevExpress popup container so a color can be picked from a
 * dropdown. Each constructor creates the inner control, fills the popup with it and subscribes to
 * the inner control's two events. On either event the popup closes and the event is passed on,
 * with the inner control still as sender. Only a normal color pick copies the color into
 * SelectedColor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;

namespace VELVENEX.Editor.Core.Controls
{
    class ChangeColorPopupControl : PopupControlContainer
    {
        #region Fileds

        ChangeColorControl control;

        #endregion

        #region Events

        public event EventHandler ColorSelected;

        public event EventHandler CustomColorChanged;
        #endregion

        #region Properties

        /// <summary>
        /// Holds the last color taken from ColorChanged; a custom color event leaves it as it was.
        /// </summary>
        public Color SelectedColor { get; private set; } 

        #endregion

        public ChangeColorPopupControl()
        {
            control = new ChangeColorControl()
            {
                Dock = DockStyle.Fill
            };

            control.ColorChanged += new EventHandler(control_ColorChanged);
            control.CustomColorChanged += new EventHandler(control_CustomColorChanged);

            Controls.Add(control);
        }

        void control_CustomColorChanged(object sender, EventArgs e)
        {
            // The popup is hidden before the event is raised, so handlers run with it already
            // closed.
            HidePopup();
            if (CustomColorChanged != null)
            {
                CustomColorChanged(sender, e);
            }
        }

        void control_ColorChanged(object sender, EventArgs e)
        {
            // Set before ColorSelected is raised, so handlers that read SelectedColor see the new
            // pick.
            SelectedColor = control.SelectedColor;
            HidePopup();
            if (ColorSelected != null)
            {
                ColorSelected(sender, e);
            }
        }

        /// <summary>
        /// This constructor adds and wires the ChangeColorControl in the same way as the default one.
        /// </summary>
        public ChangeColorPopupControl(IContainer container)
            : base(container)
        {
            control = new ChangeColorControl()
            {
                Dock = DockStyle.Fill
            };

            control.ColorChanged += new EventHandler(control_ColorChanged);
            control.CustomColorChanged += new EventHandler(control_CustomColorChanged);

            Controls.Add(control);
        }
    }
}
