using System;

namespace Legislator.BackstageViewControls.Models
{
    /// <summary>
    /// The format an export tile stands for, by its file extension (pdf, docx, ...).
    /// </summary>
    public class ExportFormatEventArgs : EventArgs
    {
        public ExportFormatEventArgs(string extension)
        {
            Extension = extension;
        }

        public string Extension { get; private set; }
    }
}
