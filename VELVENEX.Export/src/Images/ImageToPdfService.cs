/*
 * Converts an image file to a PDF using Aspose.Imaging. The public overload loads the image and
 * hands it to the private overload, which saves it with PDF options. Afterwards the output path is
 * checked, and an exception naming the input file is thrown if that check fails.
 */
using Aspose.Imaging;
using Aspose.Imaging.FileFormats.Pdf;
using Aspose.Imaging.ImageOptions;
using System;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export.Images
{
    public class ImageToPdfService
    {
        private static void ExportImageToPdf(Image image, string outpath)
        {
            // JPEG quality 100 is the top of the 0–100 scale for JPEG-compressed image data, and
            // PDF/A-1a compliance is requested for the saved file.
            PdfOptions pdfOptions = new PdfOptions()
            {
                PdfCoreOptions = new PdfCoreOptions()
                {
                    JpegQuality = 100,
                    PdfCompliance = PdfComplianceVersion.PdfA1a
                },
                //Set up pdf document info
                PdfDocumentInfo = new PdfDocumentInfo()
            };
            image.Save(outpath, pdfOptions);
        }

        public static void ExportImageToPdf(DocumentOptionsData formatting, string inputPath, string outpath)
        {
            // The image is disposed before the output file is checked.
            using (Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(inputPath))
            {

                ExportImageToPdf(image, outpath);
            }
            if (!outpath.FileExistsAndIsNotEmpty())
            {
                throw new Exception("Nie udało się skonwertować '{0}' do pliku PDF!".FormatString(inputPath.FileGetName()));
            }
        }

      
    }
}
