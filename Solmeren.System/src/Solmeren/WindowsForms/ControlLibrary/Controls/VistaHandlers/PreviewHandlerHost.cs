/*
 * Hosts a shell preview handler COM object inside this control to render a file. Open looks up the
 * handler's class id in the registry by file extension, then creates the handler and gives it the
 * file path or a stream opened on the file. It then attaches the handler to this control's window
 * and starts the preview. Only one handler is held at a time; UnloadPreviewHandler releases it
 * before each Open, on failure and on Dispose. OnResize keeps the preview area matched to the
 * client area, and PdfHandler exposes the same host through IPdfViewer.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Solmeren.WindowsForms.ControlLibrary.Controls.VistaHandlers
{
    /// <summary>
    /// Shows a file through the shell preview handler registered for its extension (Windows Vista
    /// and later), inside this control's window.
    /// </summary>
    public class PreviewHandlerHost : Control
    {
        /// <summary>
        /// Subkey name, under an extension or file type key, whose default value holds the
        /// handler's class id.
        /// </summary>
        private const string PreviewHandlerKey = "shellex\\{8895b1c6-b41f-4c1c-a562-0d564250836f}";

        /// <summary>
        /// PreserveSig false turns a failing HRESULT into an exception, which Open's catch records
        /// in Error.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, PreserveSig = false)]
        private static extern void SHCreateStreamOnFileEx(string pszFile, uint grfMode, uint dwAttributes, bool fCreate, IntPtr pstmTemplate, out System.Runtime.InteropServices.ComTypes.IStream ppstm);

        /// <summary>
        /// The live handler, or null; created only in Open and released only through
        /// UnloadPreviewHandler.
        /// </summary>
        private object currentHandler;

        /// <summary>
        /// Preview handlers exist only in the Windows shell from version 6 (Vista) on; under Mono
        /// there is no shell to host them.
        /// </summary>
        public static bool IsSupported
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT
                    && Environment.OSVersion.Version.Major >= 6
                    && Type.GetType("Mono.Runtime") == null;
            }
        }

        /// <summary>
        /// The last failure of Open; null after a successful one.
        /// </summary>
        public Exception Error { get; set; }

        /// <summary>
        /// Unloads the previous file and previews the new one. False, with Error set, when no
        /// handler is registered for the extension or the handler fails.
        /// </summary>
        public bool Open(string filePath)
        {
            UnloadPreviewHandler();
            // Cleared before the attempt, so a successful Open leaves Error null.
            Error = null;
            try
            {
                Guid clsid = GetPreviewHandlerGuid(filePath);
                // An empty Guid means no handler is registered; throwing lets the catch below
                // record the reason in Error.
                if (clsid == Guid.Empty)
                {
                    throw new InvalidOperationException("Brak programu do podglądu plików " + Path.GetExtension(filePath) + ".");
                }

                // With throwOnError true, an unknown class id throws instead of returning a null
                // type.
                currentHandler = Activator.CreateInstance(Type.GetTypeFromCLSID(clsid, true));
                // File initialization is tried first; a handler with neither interface goes
                // straight to the IPreviewHandler check without being given the file.
                if (currentHandler is IInitializeWithFile)
                {
                    ((IInitializeWithFile)currentHandler).Initialize(filePath, 0);
                }
                else if (currentHandler is IInitializeWithStream)
                {
                    System.Runtime.InteropServices.ComTypes.IStream stream;
                    // A grfMode of 0 opens the stream for reading only, and fCreate false requires
                    // the file to exist.
                    SHCreateStreamOnFileEx(filePath, 0, 0, false, IntPtr.Zero, out stream);
                    ((IInitializeWithStream)currentHandler).Initialize(stream, 0);
                }

                var handler = currentHandler as IPreviewHandler;
                if (handler == null)
                {
                    throw new InvalidOperationException("Program podglądu nie obsługuje tego pliku.");
                }

                System.Drawing.Rectangle rect = ClientRectangle;
                // Reading Handle creates the control's window if it does not exist yet, so the
                // handler always gets a real window to draw into.
                handler.SetWindow(Handle, ref rect);
                handler.DoPreview();
                return true;
            }
            catch (Exception e)
            {
                Error = e;
                // Releases a handler that failed halfway, so currentHandler is null again after
                // any failure.
                UnloadPreviewHandler();
                return false;
            }
        }

        public void UnloadPreviewHandler()
        {
            var handler = currentHandler as IPreviewHandler;
            if (handler != null)
            {
                try
                {
                    // Errors from Unload are ignored so that the COM release below still runs.
                    handler.Unload();
                }
                catch { }
            }

            // FinalReleaseComObject drops every runtime reference to the handler at once; the
            // IsComObject check is needed because it throws for objects that are not COM objects.
            if (currentHandler != null && Marshal.IsComObject(currentHandler))
            {
                Marshal.FinalReleaseComObject(currentHandler);
            }

            currentHandler = null;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            var handler = currentHandler as IPreviewHandler;
            if (handler != null)
            {
                System.Drawing.Rectangle rect = ClientRectangle;
                handler.SetRect(ref rect);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is released before the base class destroys the window it draws into.
            UnloadPreviewHandler();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handler is registered under the extension itself or under its file type.
        /// </summary>
        private static Guid GetPreviewHandlerGuid(string filePath)
        {
            // The extension keeps its leading dot, so it names the extension's key directly under
            // the classes root.
            string extension = Path.GetExtension(filePath);
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension))
            {
                if (key == null)
                {
                    return Guid.Empty;
                }

                using (RegistryKey handlerKey = key.OpenSubKey(PreviewHandlerKey))
                {
                    if (handlerKey != null && handlerKey.GetValue(null) != null)
                    {
                        return new Guid(handlerKey.GetValue(null).ToString());
                    }
                }

                // Fallback: the extension key's default value names a file type key, and the
                // handler subkey is looked up under that key instead.
                object fileType = key.GetValue(null);
                if (fileType != null)
                {
                    using (RegistryKey handlerKey = Registry.ClassesRoot.OpenSubKey(fileType + "\\" + PreviewHandlerKey))
                    {
                        if (handlerKey != null && handlerKey.GetValue(null) != null)
                        {
                            // A value that is not a valid Guid throws FormatException, which Open
                            // records in Error.
                            return new Guid(handlerKey.GetValue(null).ToString());
                        }
                    }
                }
            }

            return Guid.Empty;
        }
    }

    /// <summary>
    /// PDF viewer on the shell's PDF preview handler.
    /// </summary>
    public class PdfHandler : PreviewHandlerHost, IPdfViewer
    {
        public string Dir { get; private set; }

        public int AppletWidth { get; set; }

        public int AppletHeight { get; set; }

        public void Navigate(string url)
        {
            // Dir is set before Open, so it names the last requested folder even when the preview
            // fails.
            Dir = Path.GetDirectoryName(url);
            // Open's result is not passed on; failures are visible only through Error.
            Open(url);
        }

        public void Close()
        {
            UnloadPreviewHandler();
        }

        public void RemoveViewer()
        {
            Close();
            if (Parent != null)
            {
                // Removing the control from its parent does not dispose it.
                Parent.Controls.Remove(this);
            }
        }

        public Control GetSelfControl()
        {
            return this;
        }
    }
}
