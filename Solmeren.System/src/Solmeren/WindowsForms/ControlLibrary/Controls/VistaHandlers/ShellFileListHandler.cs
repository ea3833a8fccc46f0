/*
 * Declares COM interop views of the Windows Shell preview handler interfaces, bound to the native
 * ones by their GUIDs as IUnknown-based interfaces. A handler is first initialised with either a
 * file path or an IStream. It is then given a host window and rectangle, DoPreview renders into
 * that window, and Unload releases the preview.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Shell;

namespace Solmeren.WindowsForms.ControlLibrary.Controls.VistaHandlers
{
    #region COM Interop

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("b7d14566-0509-4cce-a71f-0a554233bd9b")]
    interface IInitializeWithFile
    {
        void Initialize([MarshalAs(UnmanagedType.LPWStr)] string pszFilePath, uint grfMode);
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("b824b49d-22ac-4161-ac8a-9916e8fa3f7f")]
    interface IInitializeWithStream
    {
        void Initialize(System.Runtime.InteropServices.ComTypes.IStream pstream, uint grfMode);
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8895b1c6-b41f-4c1c-a562-0d564250836f")]
    interface IPreviewHandler
    {
        /// <summary>
        /// Members of an IUnknown-based interface map to vtable slots in declaration order, so
        /// reordering them would call the wrong native methods.
        /// </summary>
        void SetWindow(IntPtr hwnd, ref System.Drawing.Rectangle rect);
        void SetRect(ref System.Drawing.Rectangle rect);
        void DoPreview();
        void Unload();
        void SetFocus();
        void QueryFocus(out IntPtr phwnd);
        /// <summary>
        /// PreserveSig hands back the raw HRESULT as a uint instead of throwing, so a caller can
        /// tell a handled key from an unhandled one.
        /// </summary>
        [PreserveSig]
        uint TranslateAccelerator(ref Message pmsg);
    }
    #endregion
}
