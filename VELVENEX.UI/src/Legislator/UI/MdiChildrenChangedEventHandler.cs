using System;

namespace Legislator.UI
{
    /// <summary>
    /// Raised by the main window when a document tab is added or removed, with the number of
    /// documents left open.
    /// </summary>
    public delegate void MdiChildrenChangedEventHandler(object sender, int mdiChildrenCount, EventArgs e);
}
