/*
 * Ribbon button base that follows a rich-edit controller: assigning Controller unhooks the old
 * controller's ContentPlaceChanged and UpdateUI handlers, hooks the new one's, and calls
 * OnContentPlaceChanged at once so a derived item sets its state immediately. Derived items
 * override the two empty virtual handlers and read Editor to reach the active editor control.
 */
using System;
using System.Drawing;
using DevExpress.XtraBars;
using VELVENEX.Editor.Core.Controls;

namespace Legislator.Editor.Services.Commands.UI
{
    /// <summary>
    /// Element wstęgi działający na aktywnym edytorze, który podaje mu <see cref="LegislatorRichEditBarController"/>.
    /// </summary>
    public class LegislatorBarButtonItem : BarButtonItem
    {
        private LegislatorRichEditBarController controller;

        public LegislatorBarButtonItem()
        {
        }

        public LegislatorBarButtonItem(BarManager barManager, string caption)
            : base(barManager, caption)
        {
        }

        public LegislatorBarButtonItem(string caption, Image largeGlyph, LegislatorRichEditBarController controller)
        {
            this.Caption = caption;
            this.LargeGlyph = largeGlyph;
            this.Controller = controller;
        }

        public LegislatorRichEditBarController Controller
        {
            get { return this.controller; }
            set
            {
                if (this.controller != null)
                {
                    // Unhooking first stops a replaced controller from still calling into this
                    // item.
                    this.controller.ContentPlaceChanged -= this.OnContentPlaceChanged;
                    this.controller.UpdateUI -= this.OnUpdateUI;
                }
                // Assigning null only unhooks, and no handler runs, so a derived item's state
                // stays as it was.
                this.controller = value;
                if (this.controller != null)
                {
                    this.controller.ContentPlaceChanged += this.OnContentPlaceChanged;
                    this.controller.UpdateUI += this.OnUpdateUI;
                    this.OnContentPlaceChanged(this.controller, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The active editor; null when the window shows no editor.
        /// </summary>
        public EditorControl Editor
        {
            // The as cast gives null when the control is not an EditorControl, so callers must
            // check for null.
            get { return this.controller != null ? this.controller.RichEditControl as EditorControl : null; }
        }

        protected virtual void OnContentPlaceChanged(object sender, EventArgs e)
        {
        }

        protected virtual void OnUpdateUI(object sender, EventArgs e)
        {
        }
    }
}
