/*
 * Flattens a PDF that has more than one optional content layer by rasterizing each page and
 * writing the images into a new PDF that replaces the original file. Execute checks for layers
 * with iTextSharp through DocumentHasLayers, renders pages with the DevExpress viewer held in
 * PdfViewer, and builds the image PDF with Aspose.Pdf in a temp file. That file is copied over the
 * input only if it exists after saving. Files without layers, or that fail the check, are left
 * untouched, and the viewer document is closed in finally whatever happens.
 */
using Aspose.Pdf;
using Aspose.Pdf.Text;
using System.IO;
using System;
using iTextSharp.text.pdf;
using DevExpress.XtraPdfViewer;
using System.Collections.Generic;

namespace VELVENEX.Export.Stampers
{
    public class ReprintMultiLayerPdf : IDisposable
    {
        /// <summary>
        /// Kept between calls of Execute on the same instance; a later call closes the previous
        /// document and reuses the viewer instead of creating a new one.
        /// </summary>
        private PdfViewer PdfViewer;
        public void Execute(string pdfFilePath)
        {
            try
            {
                if (StringExtensions.FileExists(pdfFilePath))
                {
                    bool executed = false;
                    // The temp file goes in a "Legislator" subfolder of the temp path. That folder
                    // is created before Save if it does not exist yet.
                    string tempFilePath = Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId() + ".pdf");
                    // Only layered files are reprinted; otherwise executed stays false and nothing
                    // is copied.
                    if (DocumentHasLayers(pdfFilePath))
                    {
                        if (PdfViewer.IsNull())
                        {
                            PdfViewer = new PdfViewer();
                        }
                        else
                        {
                            try
                            {
                                // Errors while closing the earlier document are ignored so loading
                                // the new one can proceed.
                                PdfViewer.CloseDocument();
                            }
                            catch
                            {

                            }
                            
                        }
                        // Page numbers for the viewer start at 1, which is why the loop below runs
                        // from 1 through PageCount.
                        PdfViewer.LoadDocument(pdfFilePath);

                        /// https://docs.aspose.com/pdf/net/add-images-to-pdf-file/
                        using (Document doc = new Document())
                        {
                            // To jest ekstremalnie długa konwersja i przy dużych plikach całość routynowości zapisu długa.
                            for (int i = 1; i < PdfViewer.PageCount + 1; i++)
                            {
                                // set required image size to increase image quality
                                System.Drawing.SizeF size = PdfViewer.GetPageSize(i);
                                // Get max size from A4, landscape or portrait.
                                int imageSize = (size.Width > size.Height) ? ((int)size.Width * 72 * 4) : ((int)size.Height * 72 * 4);

                                // imageSize takes the longer page side, truncated to int before
                                // multiplying by 288: a page reported as 8.5 by 11 gives 11 * 72 *
                                // 4 = 3168.
                                MemoryStream ms = new MemoryStream();

                                // generate image
                                PdfViewer.CreateTiff(ms, imageSize, new List<int> { i });

                                // Margins are zeroed so the image rectangle chosen below can cover
                                // the whole page.
                                Page page = doc.Pages.Add();
                                page.PageInfo.Margin.Bottom = 0;
                                page.PageInfo.Margin.Top = 0;
                                page.PageInfo.Margin.Left = 0;
                                page.PageInfo.Margin.Right = 0;

                                // The stream is read twice, once by FromStream to learn the image
                                // dimensions and once by AddImage, so it is rewound before each
                                // read.
                                ms.Position = 0;
                                System.Drawing.Image newImage = System.Drawing.Image.FromStream(ms);
                                // Starts at the image's pixel size; each of the four branches
                                // below replaces it with the chosen page size.
                                Rectangle imageRectangle = new Rectangle(0, 0, newImage.Width, newImage.Height);
                                // An image wider than tall gets a landscape page (height and width
                                // swapped), otherwise a portrait one; in both cases a width above
                                // A3's long side selects A3, otherwise A4, and the rectangle
                                // matches the full page so the image is scaled to fill it.
                                if (newImage.Width > newImage.Height)
                                {
                                    // albo A3 albo A4 
                                    if (newImage.Width > Aspose.Pdf.PageSize.A3.Height)
                                    {
                                        page.SetPageSize(Aspose.Pdf.PageSize.A3.Height, Aspose.Pdf.PageSize.A3.Width);
                                        imageRectangle = new Rectangle(0, 0, Aspose.Pdf.PageSize.A3.Height, Aspose.Pdf.PageSize.A3.Width);
                                    }
                                    else
                                    {
                                        page.SetPageSize(Aspose.Pdf.PageSize.A4.Height, Aspose.Pdf.PageSize.A4.Width);
                                        imageRectangle = new Rectangle(0, 0, Aspose.Pdf.PageSize.A4.Height, Aspose.Pdf.PageSize.A4.Width);
                                    }
                                }
                                else
                                {
                                    if (newImage.Width > Aspose.Pdf.PageSize.A3.Height)
                                    {
                                        page.SetPageSize(Aspose.Pdf.PageSize.A3.Width, Aspose.Pdf.PageSize.A3.Height);
                                        imageRectangle = new Rectangle(0, 0, Aspose.Pdf.PageSize.A3.Width, Aspose.Pdf.PageSize.A3.Height);
                                    }
                                    else
                                    {
                                        page.SetPageSize(Aspose.Pdf.PageSize.A4.Width, Aspose.Pdf.PageSize.A4.Height);
                                        imageRectangle = new Rectangle(0, 0, Aspose.Pdf.PageSize.A4.Width, Aspose.Pdf.PageSize.A4.Height);
                                    }
                                }
                                // Rewound so AddImage reads the image from the beginning again
                                // after FromStream.
                                ms.Position = 0;
                                page.AddImage(ms, imageRectangle);
                            }

                            Directory.CreateDirectory(Path.GetDirectoryName(tempFilePath));
                            doc.Save(tempFilePath);
                            // executed depends on the file actually existing after Save, not just
                            // on Save returning.
                            executed = StringExtensions.FileExists(tempFilePath);
                        }
                        // The viewer document is closed before the copy below writes over the
                        // input path.
                        CloseDocument();
                    }

                    if (executed)
                    {
                        StringExtensions.FileCopy(tempFilePath, pdfFilePath);
                    }
                }
            }
            finally
            {
                CloseDocument();
            }
        }

        /// <summary>
        /// Closes the viewer's document only if a viewer exists and ignores any error, so it can
        /// run both after a reprint and again from Execute's finally.
        /// </summary>
        private void CloseDocument()
        {
            if (PdfViewer.IsNotNull())
            {
                try
                {
                    if (PdfViewer.IsNotNull())
                    {
                        PdfViewer.CloseDocument();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// https://itextpdf.com/sites/default/files/assets/book/part/chapter/pdf/13%20Layers.pdf
        /// An optional content group can be seen as a layer that can be hidden or shown.
        /// </summary>
        /// <param name="pdfFilePath"></param>
        /// <returns></returns>
        private bool DocumentHasLayers(string pdfFilePath)
        {
            bool result = false;
            if (StringExtensions.FileExists(pdfFilePath))
            {
                PdfReader reader = null;
                Stp stamper = null;
                // Any failure, including a null reference or access violation from the reader, is
                // swallowed and result stays false, so Execute treats an unreadable file as not
                // layered.
                try
                {
                    reader = new PdfReader(pdfFilePath);
                    // The stamper writes into a throwaway memory stream; it is opened only to read
                    // the layer list.
                    stamper = new Stp(reader, new System.IO.MemoryStream());
                    var pdfLayers = stamper.GetPdfLayers();
                    // More than one layer is required, so a file with a single layer counts as not
                    // layered.
                    result = pdfLayers.Count > 1;
                    reader.Close();
                    stamper.Close();
                }
                catch (NullReferenceException nullEx)
                {
                    string errorMessage = nullEx.Message;
                    stamper = null;
                    reader = null;
                    GC.Collect();
                }
                catch (AccessViolationException avr)
                {
                    string errorMessage = avr.Message;
                    stamper = null;
                    reader = null;
                    GC.Collect();
                }
                catch (Exception e)
                {
                    string errorMessage = e.Message;
                    stamper = null;
                    reader = null;
                    GC.Collect();
                }

                return result;
            }
            return result;
        }

        /// <summary>
        /// Musi być bo zostaje blokada na pliku (PdfLayerMembership) trzeba bylo zrobić obejście.
        /// </summary>
        public class Stp : PdfStamper
        {
            /// <summary>
            /// The three constructors pass straight through to the matching PdfStamper
            /// constructors.
            /// </summary>
            public Stp(PdfReader reader, System.IO.Stream os)
                : base(reader, os)
            {
            }

            public Stp(PdfReader reader, System.IO.Stream os, char pdfVersion)
                : base(reader, os, pdfVersion)
            {
            }

            public Stp(PdfReader reader, System.IO.Stream os, char pdfVersion, bool append)
                : base(reader, os, pdfVersion, append)
            {
            }

            /// <summary>
            /// Hides PdfStamper.Close with a method that closes only the reader, so
            /// DocumentHasLayers releases the file without the stamper's own Close running on a
            /// variable typed as Stp.
            /// </summary>
            public void Close()
            {
                this.Reader.Close();
            }
        }

        /// <summary>
        /// Dispose only requests a garbage collection; it does not close PdfViewer itself.
        /// </summary>
        public void Dispose()
        {
            System.GC.Collect();
        }
    }
}
