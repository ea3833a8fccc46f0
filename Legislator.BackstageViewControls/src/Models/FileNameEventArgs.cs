using System;

namespace Legislator.BackstageViewControls.Models
{
    /// <summary>
    /// The file a backstage item stands for.
    /// </summary>
    public class FileNameEventArgs : EventArgs
    {
        public FileNameEventArgs(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; private set; }
    }
}
