/*
 * Pairs an image with the file name it is saved under.
 */
using System.Drawing;

namespace VELVENEX.Project.NORDARIA
{
    public class ImageInfo
    {
        public Image Image { get; set; }
        public string FileName { get; set; }
    }
}
