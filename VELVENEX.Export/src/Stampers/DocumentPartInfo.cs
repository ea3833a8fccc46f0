using System.Collections.Generic;
using System.Drawing;

namespace VELVENEX.Export.Stampers
{
    using Aspose.Pdf;
    using Solmeren.Zipx.Package.Properties.RelationsElements;
    using System;

    /// <summary>
    /// Informacja o części odwzorowania graficznego projektu aktu prawnego
    /// </summary>
    internal class DocumentPartInfo
    {
        /// <summary>
        ///  Nazwa pliku
        /// </summary>
        public string FileName { get; set; }

        public InternalRelationType RelationType { get; set; }

        /// <summary>
        /// Czy stronicowanie ma zostać zresetowane
        /// </summary>
        public bool RestartNumbering { get; set; }

        /// <summary>
        /// Czy stopka ma być wyświetlana.
        /// </summary>
        public bool FooterEnabled { get; set; } = true;

        /// <summary>
        /// Lista stron
        /// </summary>
        public List<DocumentPageInfo> Pages { get; set; }

        /// <summary>
        /// Ilość stron.
        /// </summary>
        public int PagesCount
        {
            get
            {
                // A part whose file was not found has no page list and counts as zero pages.
                return this.Pages.IsNotNull() ? Pages.Count : 0;
            }
        }


        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="fileName">Nazwa pliku.</param>
        public DocumentPartInfo(string fileName)
        {
            this.FileName = fileName;
            // When the file is missing, Pages stays null and PagesCount gives 0.
            if (System.StringExtensions.FileExists(fileName))
            {
                // Page info is copied out before the document is disposed; only sizes and numbers
                // are kept.
                using (Aspose.Pdf.Document doc = new Aspose.Pdf.Document(fileName))
                {
                    this.Pages = this.GetPages(doc);
                }
            }
        }

        /// <summary>
        /// Pobranie listy stron z pliku PDF.
        /// </summary>
        /// <param name="doc">Dokument PDF.</param>
        /// <returns>Zwraca listę informacji o stronach.</returns>
        private List<DocumentPageInfo> GetPages(Aspose.Pdf.Document doc)
        {
            List<DocumentPageInfo> pagesInfo = new List<DocumentPageInfo>();

            foreach (var page in doc.Pages)
            {
                Rectangle pageRectangle = page.GetPageRect(true);
                DocumentPageInfo pageInfo = new DocumentPageInfo()
                {
                    PageNumber = page.Number,
                    PageSize = new SizeF((float)pageRectangle.Width, (float)pageRectangle.Height),
                    IsLandscape = pageRectangle.Width > pageRectangle.Height
                };

                pagesInfo.Add(pageInfo);
            }

            return pagesInfo;
        }
    }
}
