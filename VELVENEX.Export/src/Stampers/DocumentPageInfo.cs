using System;
using System.Drawing;

namespace VELVENEX.Export.Stampers
{
    /// <summary>
    /// Informacje o stronie dokumentu PDF
    /// </summary>
    internal class DocumentPageInfo
    {
        /// <summary>
        /// Numer strony
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Rozmiar strony
        /// </summary>
        public SizeF PageSize { get; set; }

        /// <summary>
        /// Czy strona ustawiona jest horyzontalnie
        /// </summary>
        public Boolean IsLandscape { get; set; }
    }
}
