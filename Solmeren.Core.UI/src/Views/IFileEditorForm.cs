/*
 * File editor contract: open or save-as by name, Save returning Boolean, close, and a
 * DocumentSaved event.
 */
using System;

namespace Solmeren.Core.UI.Views
{
    public interface IFileEditorForm
    {
        event EventHandler DocumentSaved;

        String FileName { get; }

        void OpenFile(String fileName);

        void SaveAsFile(String fileName);

        Boolean Save();

        void SaveAs();

        void Close();
    }
}
