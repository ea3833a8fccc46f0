namespace Solmeren.Core.UI.Controls
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// A drag and drop capable version of the windows treeview control
    /// </summary>
    public class DragDropTreeView : TreeView
    {
        #region Feature Properties
        /// <summary>
        /// Gets and sets wether or not text only values can be dragged over the treeview
        /// </summary>
        public bool AllowDropTextOnly
        {
            get
            {
                return m_AllowDropTextOnly;
            }

            set
            {
                m_AllowDropTextOnly = value;
            }
        }
        #endregion

        #region Private Members Variables
        private bool m_AllowDropTextOnly = true;
        #endregion

        #region External References
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
        #endregion

        /// <summary>
        /// Create a new drag drop treeview
        /// </summary>
        public DragDropTreeView() : base()
        {
        }

        /// <summary>
        /// Being drag operation
        /// </summary>
        /// <param name="e">drag event args</param>
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            // Every effect is offered on entry whatever the data is; OnDragOver narrows it while
            // AllowDropTextOnly is set.
            e.Effect = DragDropEffects.All;
        }
        /// <summary>
        /// Scroll the treeview while drag items over it
        /// </summary>
        /// <param name="e">drag event args</param>
        protected override void OnDragOver(DragEventArgs e)
        {
            // With the flag off, base handling applies and no edge message is sent.
            if (m_AllowDropTextOnly)
            {
                // Drag coordinates come in screen space and are converted to client space for the
                // edge checks.
                Point p = PointToClient(new Point(e.X, e.Y));

                if (e.Data.GetDataPresent(DataFormats.Text))
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }

                // Within 100 pixels of the bottom edge, the message goes out with wParam 1. It is
                // sent again on every drag-over event while the pointer stays in that band.
                if (p.Y + 100 > Height)
                {
                    SendMessage(Handle, 277, 1, 0);
                }
                else
                {
                    // Only checked when the bottom test fails; this branch sends wParam 0.
                    if (p.Y < 100)
                    {
                        SendMessage(Handle, 277, 0, 0);
                    }
                }
            }
            else
            {
                base.OnDragOver(e);
            }
        }

    }
}
