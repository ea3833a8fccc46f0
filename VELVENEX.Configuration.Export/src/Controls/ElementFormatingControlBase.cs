using System;
using DevExpress.XtraEditors;

namespace VELVENEX.Configuration.Export.Controls
{
    /// <summary>
    /// Base of the formatting panels: every editor change of a panel is reported once through
    /// Modified.
    /// </summary>
    public class ElementFormatingControlBase : XtraUserControl
    {
        public event EventHandler Modified;

        protected void DoEditValueChanged(object sender, EventArgs e)
        {
            RaiseModifiedEvent(sender, e);
        }

        protected void RaiseModifiedEvent(object sender, EventArgs e)
        {
            if (Modified != null)
            {
                Modified(sender, e);
            }
        }
    }
}
