/*
 * Describes one output PDF: its path, its relation type, whether page numbering restarts, and its
 * list of pages. PageCount is zero while the page list is unset.
 */
using System.Collections.Generic;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Common;
using System;

namespace VELVENEX.Export
{
    internal class PdfFooterInfoItem
    {
        public string OutPdfFilePath { get; set; }
        public InternalRelationType RelationType { get; set; }
        public bool RestartNumbering { get; set; }

        public int PageCount
        {
            get
            {
                if ( PageList.IsNotNull() )
                    return PageList.Count;
                return 0;
            }
        }

        public List<PdfPageInformation> PageList { get; set; }
    }
}
