/*
 * Describes one file on disk for display, labelled in Polish through DisplayName and Description
 * attributes. It is built from a FileInfo and stores only the path, name and directory strings.
 * Size, icon and a fresh FileInfo are read from disk on every access, so they follow later changes
 * to the file. For a missing or deleted file these give "0 MB", the empty icon resource and null.
 */
using System;
using VELVENEX.Editor.Sollalor.Properties;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace VELVENEX.Editor.Sollalor.Data
{
    public class SessionFile
    {
        [DisplayName("Katalog")]
        [Description("Katalog")]
        public string Directory { get; set; }

        [DisplayName("Ścieżka pliku")]
        [Description("Ścieżka pliku")]
        public string Path { get; set; }

        [DisplayName("Nazwa pliku")]
        [Description("Nazwa pliku")]
        public string FileName { get; set; }

        [DisplayName("Rozmiar")]
        [Description("Rozmiar")]
        public string FileSize
        {
            get
            {
                if (!string.IsNullOrEmpty(Path) && File.Exists(Path))
                {
                    var fileInfo = new FileInfo(Path);
                    // 1048576 is 1024 × 1024 bytes; a 3145728-byte file shows "3.00 MB", with the
                    // separator depending on the current culture.
                    return string.Format("{0:n2} MB", fileInfo.Length / 1048576d);
                }
                else
                {
                    return "0 MB";
                }
            }
        }

        [DisplayName("Typ")]
        [Description("Typ")]
        public Image IconImage
        {

            get
            {
                // Any failure while reading the icon is swallowed, and the empty icon is returned
                // instead.
                try
                {
                    if (!string.IsNullOrEmpty(Path) && File.Exists(Path))
                    {
                        var associatedIcon = new FileAssociatedIcon(Path);
                        if (associatedIcon.Icon.IsNotNull())
                        {
                            return associatedIcon.Icon.ToBitmap();
                        }
                    }
                }
                catch { }
                return Resources.EmptyIcon.ToBitmap();
            }
        }
        [DisplayName("FileInfo")]
        [Description("FileInfo")]

        public FileInfo FileInfo
        {
            get
            {
                if (!string.IsNullOrEmpty(Path) && System.IO.File.Exists(Path))
                {
                    return new FileInfo(Path);
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Private, so an instance can only be created from a FileInfo.
        /// </summary>
        private SessionFile()
        {

        }

        public SessionFile(FileInfo file) : this()
        {
            // file must be non-null; DirectoryName is null for a root directory path.
            this.Path = file.FullName;
            this.FileName = file.Name;
            this.Directory = file.DirectoryName;
        }
    }
}
