/*
 * Declares a disposable PDF viewer contract to navigate, close or remove the viewer, size the
 * applet, and expose its last Error and its hosting Control.
 */
using System;

namespace System.Windows.Forms
{
    public interface IPdfViewer : IDisposable
    {
        string Dir { get; }
        int AppletWidth { get; set; }
        int AppletHeight { get; set; }
        Exception Error { get; }
        void Navigate(string url);
        void Close();
        void RemoveViewer();
        System.Windows.Forms.Control GetSelfControl();
    }
}
