using System.Drawing;

namespace Solmeren.WindowsForms.Splash.Common.Icons
{
    /// <summary>
    /// Size of the icons in a system image list.
    /// </summary>
    internal enum SysImageListSize
    {
        smallIcons,
        largeIcons,
        extraLargeIcons,
        jumbo
    }

    /// <summary>
    /// The system's icons of files, at one size.
    /// </summary>
    internal class SysImageList
    {
        private readonly int size;

        public SysImageList()
            : this(SysImageListSize.smallIcons)
        {
        }

        public SysImageList(SysImageListSize size)
        {
            switch (size)
            {
                case SysImageListSize.largeIcons: this.size = 32; break;
                case SysImageListSize.extraLargeIcons: this.size = 48; break;
                case SysImageListSize.jumbo: this.size = 256; break;
                default: this.size = 16; break;
            }
        }

        /// <summary>
        /// The icon the system shows for the file, at this list's size.
        /// </summary>
        public System.Drawing.Icon Icon(string fileName)
        {
            using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(fileName))
            {
                return new System.Drawing.Icon(icon, size, size);
            }
        }
    }
}
