/*
 * Declares a disposable browser control contract covering navigation, paging guarded by CanNext
 * and CanPrevious, zoom, hiding toolbars and closing the loaded file.
 */
using System;

namespace System.Windows.Forms
{
    public interface IBrowserControl : IDisposable
    {
        void Navigate(string url);
        void HideToolbars();
        void GoToPage(int pageNumber);
        bool Enabled { get; set; }
        void SetZoom(int factor);
        void NextPage();
        void PreviousPage();
        bool CanPrevious { get; }
        bool CanNext { get; }
        void CloseFile();
        bool IsBlank { get; }
    }
}
