/*
 * Chooses which PDF viewer to create, preferring the preview-handler viewer unless the applet
 * viewer is requested or preview handlers are unsupported.
 */
using Solmeren.WindowsForms.ControlLibrary.Controls.VistaHandlers;

namespace System.Windows.Forms
{
    public static class PdfViewerController
    {
        public static bool IsSupported
        {
            get { return PreviewHandlerHost.IsSupported; }
        }
 
        public static IPdfViewer GetPdfViewerControl()
        {
            return GetPdfViewerControl(false);
        }

        public static IPdfViewer GetPdfViewerControl(bool useJava)
        {
            if (useJava)
                return new AppletPDFViewer();
            if (PreviewHandlerHost.IsSupported)
                return new PdfHandler();

            // Fallback when preview handlers are unavailable, so every call returns a new viewer.
            return new AppletPDFViewer();
        }
    }
}
