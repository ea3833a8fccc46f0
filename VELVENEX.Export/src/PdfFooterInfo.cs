/*
 * Holds the footer formatting, status and id for an export, together with one item per output PDF
 * file. It totals their pages so that numbering can run across all items.
 */
using System.Collections.Generic;
using System.Linq;
using VELVENEX.Configuration.Export;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export
{
    internal class PdfFooterInfo
    {
        public DocumentOptionsData Formatting { get; set; }

        public string Status { get; set; }

        public string Id { get; set; }

        public List<PdfFooterInfoItem> Items { get; private set; }

        public int TotalPageCount
        {
            get
            {
                if (Items.Count > 0)
                    return Items.Sum(x => x.PageCount);
                return 0;
            }
        }

        public PdfFooterInfo()
        {
            Items = new List<PdfFooterInfoItem>();
        }
    }
}
