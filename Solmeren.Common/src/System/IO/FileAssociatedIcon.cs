using System.Drawing;

namespace System.IO {
    /// <summary>
    /// The icon the system shows for a file. Icon stays null when the file is not on disk or its
    /// icon cannot be read, so callers check it before use.
    /// </summary>
    public class FileAssociatedIcon {
        public Icon Icon { get; private set; }

        public FileAssociatedIcon(string path) {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return;
            try {
                Icon = Icon.ExtractAssociatedIcon(path);
            }
            catch (Exception) {
                Icon = null;
            }
        }
    }
}
