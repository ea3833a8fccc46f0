/*
 * Holds one page's 1-based number, its size in points, an orientation flag and its odd/even footer
 * type.
 */
using System.Drawing;

namespace VELVENEX.Export
{
    internal class PdfPageInformation
    {
        public int pageNumber { get; set; }

        public SizeF pageSize { get; set; }

        public bool isLandscape { get; set; }

        public PageFooterType pageType { get; set; }

        public PdfPageInformation()
        {
        }
    }
}
