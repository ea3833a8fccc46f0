/*
 * Declares the handler signature for events raised when an XSP is saved.
 */
using System;

namespace VELVENEX.UI.Viewer.Home
{
    public delegate void XSPSavedHandler(object sender, EventArgs e);
}
