/*
 * Describes one most-recently-used entry by name, path and date, and lazily creates a FileInfo for
 * its path.
 */
using System;
using System.IO;

namespace System.Windows.Forms
{
    public sealed class MRUListItem
    {
        private FileInfo m_FileInfo;

        public String FileName { get; set; }

        public String FilePath { get; set; }

        public DateTime Date { get; set; }

        public FileInfo GetFileInfo()
        {
            // A new FileInfo is built when none is cached or when the cached one reported the file
            // missing, so a file that reappears is noticed. A cached FileInfo whose file exists is
            // returned as is.
            if (this.m_FileInfo.IsNull())
            {
                this.m_FileInfo = new FileInfo(this.FilePath);
            }
            else if (this.m_FileInfo.IsNotNull() && (!this.m_FileInfo.Exists))
            {
                this.m_FileInfo = new FileInfo(this.FilePath);
            }
            return this.m_FileInfo;
        }
    }
}
