/*
 * Stamps footers on every page of the merged PDF, walking DocumentInfo.Parts alongside the pages
 * to know which part each page belongs to. Page numbering can restart per part, and the per-part
 * flags are worked out as the walk proceeds. For each page it draws the bottom rule, the left text
 * and the right text through separate stampers. A StamperId is passed into each stamper and read
 * back afterwards, so ids continue from stamper to stamper.
 */
using System;
using System.Linq;
using System.Drawing;
using System.IO;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Pdf;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Common.Extensions;
using CommonShared.Extensions;

namespace VELVENEX.Export.Stampers
{
    internal class FooterStamper : StamperBase
    {
        /// <summary>
        /// Dodanie na stronch projektu aktu prawnego elementu stopki odwzorowania graficznego
        /// </summary>
        /// <param name="documentInfo">Informacje o dokumencie PDF</param>
        public void Add(DocumentInfo documentInfo, Func<string, int> progressMethod = null)
        {
            // Stamper ids start at 1000 and are carried through every stamper on every page.
            int stamperId = 1000;
            if (documentInfo.IsNull())
            {
                throw new ArgumentNullException("documentInfo");
            }
            // With no Document set, the first part's file is opened; if there are no parts either,
            // the check below throws.
            if (documentInfo.Document.IsNull() && documentInfo.Parts.Count > 0)
            {
                documentInfo.Document = this.GetDocument(documentInfo.Parts.First().FileName);
            }

            if (documentInfo.Document.IsNull())
            {
                throw new ArgumentNullException("documentInfo.Document");
            }

            Document doc             = documentInfo.Document;
            // The format can become "Strona {0} z {1}", "{0}" or an empty string when page numbers
            // are hidden.
            string footerFormat      = string.Empty;
            var font                 = this.GetFont(documentInfo.Formatting.Footer.FontFamily);

            // When the footer is hidden, nothing is stamped, even though the document may already
            // have been loaded.
            if (documentInfo.Formatting.Footer.Visible)
            {
                if (documentInfo.Formatting.Footer.PageNumberVisible)
                {
                    if (documentInfo.Formatting.Footer.ShowPageTotalText)
                    {
                        footerFormat += "Strona ";
                    }

                    footerFormat         += "{0}";
                    if (documentInfo.Formatting.Footer.ShowPageTotal)
                    {
                        footerFormat     += " z {1}";
                    }
                }

                // pageNo is the printed number; currPageNoInCurrentPart is the 1-based position
                // within the current part.
                int pageNo                          = documentInfo.Formatting.Footer.PageStartingNumber;
                int currPageNoInCurrentPart         = 1;
                int currPartNo                      = 0;
                DocumentPartInfo part               = documentInfo.Parts.First();
                part.RestartNumbering               = documentInfo.Formatting.Footer.RestartPageNumberingForAttachments;
                // Parts of these three relation types never restart numbering.
                if (part.RelationType == InternalRelationType.OtherInitiatorType || part.RelationType == InternalRelationType.Brief || part.RelationType == InternalRelationType.Consultation)
                {
                    part.RestartNumbering = false;
                }

                foreach (Page page in doc.Pages)
                {
                   
                    // The loop is a while so that parts with zero pages, such as those whose file
                    // was missing, are skipped; past the last part, the remaining pages stay with
                    // that part.
                    while (currPageNoInCurrentPart>part.PagesCount && currPartNo + 1 < documentInfo.Parts.Count)
                    {
                        currPageNoInCurrentPart        = 1;
                        currPartNo++;
                        part                           = documentInfo.Parts[currPartNo];
                        part.RestartNumbering          = documentInfo.Formatting.Footer.RestartPageNumberingForAttachments;
                        if (part.RelationType == InternalRelationType.OtherInitiatorType || part.RelationType == InternalRelationType.Brief || part.RelationType == InternalRelationType.Consultation)
                        {
                            part.RestartNumbering = false;
                        }
                        // When totals are shown, a non-restarting part is still flagged to restart
                        // if any part is already flagged; parts not yet reached keep their earlier
                        // value.
                        if (!part.RestartNumbering && documentInfo.Formatting.Footer.ShowPageTotal)
                        {
                            part.RestartNumbering      = documentInfo.Parts.Where(x => x.RestartNumbering).Count() > 0;

                        }
                        // Numbering restarts at 1 for this part, not at PageStartingNumber.
                        if (part.RestartNumbering)
                        {
                            pageNo     = 1;
                        }
                    }

                    string footerProjectInfo = string.Empty;
                    if (documentInfo.Formatting.Footer.IdVisible)
                    {
                        footerProjectInfo += "Id: " + documentInfo.Id + ". ";
                    }
                    if (documentInfo.Formatting.Footer.StatusVisible) 
                    {
                        footerProjectInfo     += documentInfo.Status.GetCategory();
                    }
                    // For example, page 2 of a restarting 4-page part gives "Strona 2 z 4";
                    // otherwise the total counts every page of the merged document.
                    string textPageNumber          = string.Format(footerFormat, pageNo, part.RestartNumbering ? part.PagesCount : doc.Pages.Count);
                    string textLeft          = string.Empty;
                    string textRight         = string.Empty;
                    // With DifferentOddAndEvenPages, even physical pages swap the sides of the
                    // number and the project info.
                    if (documentInfo.Formatting.Footer.DifferentOddAndEvenPages && page.Number % 2 == 0)
                    {
                        textLeft             = textPageNumber;
                        textRight            = footerProjectInfo;
                    }
                    else
                    {
                        textLeft             = footerProjectInfo;
                        textRight            = textPageNumber;
                    }
                    // Order per page: the bottom rule, then the left text, then the right text,
                    // each with the id left by the previous stamper.
                    using (BottomLineStamper stamper = new BottomLineStamper() { StamperId = stamperId })
                    {
                        stamper.Add(documentInfo, page);
                        stamperId = stamper.StamperId;
                    }
                    using (LeftFooterTextStamper stamper = new LeftFooterTextStamper() { StamperId = stamperId })
                    {
                        stamper.Add(documentInfo, page, textLeft);
                        stamperId = stamper.StamperId;
                    }
                    using (RightFooterTextStamper stamper = new RightFooterTextStamper() { StamperId = stamperId })
                    {
                        stamper.Add(documentInfo, page, textRight);
                        stamperId = stamper.StamperId;
                    }

                    // The progress callback receives the page text for each page, and its return
                    // value is ignored.
                    progressMethod?.Invoke("Dodanie informacji w stopce pliku PDF.\r\n"+ textPageNumber + "...");
                    currPageNoInCurrentPart++;
                    pageNo++;
                }
            }
        }

        /// <summary>
        /// Pobranie informacji o dokumencie PDF z plików
        /// </summary>
        /// <param name="fileName">Nazwa pliku PDF</param>
        /// <returns>Zwraca plik PDF.</returns>
        private Document GetDocument(string fileName)
        {
            // Reads the whole file into memory and opens the document from a MemoryStream instead
            // of the path.
            return new Document(new MemoryStream(File.ReadAllBytes(fileName)));
        }
    }
}
