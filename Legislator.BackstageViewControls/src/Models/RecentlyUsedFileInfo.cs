using System;
using System.IO;

namespace Legislator.BackstageViewControls.Models
{
    /// <summary>
    /// One entry of the recently used files list.
    /// </summary>
    public class RecentlyUsedFileInfo
    {
        public string FilePath { get; set; }

        /// <summary>
        /// When the file was last opened or saved in the program; the list is ordered by it.
        /// </summary>
        public DateTime ModifyDate { get; set; }

        /// <summary>
        /// A pinned file stays on the list: it is kept at the top, and neither the length limit
        /// nor clearing the list removes it.
        /// </summary>
        public bool Pinned { get; set; }

        public string FileName
        {
            get { return Path.GetFileName(FilePath); }
        }
    }
}
