/*
 * Converts an SVG file to PDF in two steps, first to a temporary PNG and then through
 * ImageToPdfService into the output path. The PNG is deleted in finally whether or not the
 * conversion succeeds.
 */
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties.Formatting;
using System;
using System.IO;

namespace VELVENEX.Export.Stampers
{
    internal class SvgToPdfConverter : IDisposable
    {
        public void Execute(string svgFilePath,
            string pdfOutputFilePath, 
            DocumentOptionsData formatting, 
            IXmlInfo attachment)
        {
            var tempPngFilePath = Path.Combine(Path.GetTempPath(), string.Empty.GenerateId() + ".png");
            try
            {
                // A missing SVG throws outside the inner try, so that message is never wrapped
                // with attachment details.
                if (StringExtensions.FileExists(svgFilePath))
                {
                    try
                    {
                        using (PngSvgConverter pngSvgConverter = new PngSvgConverter())
                        {
                            pngSvgConverter.Execute(svgFilePath, tempPngFilePath);
                        }

                        // A conversion that leaves no PNG behind throws here and is caught below
                        // like any other failure.
                        if (StringExtensions.FileExists(tempPngFilePath))
                        {
                            Images.ImageToPdfService.ExportImageToPdf(formatting, tempPngFilePath, pdfOutputFilePath);
                        }
                        else
                        {
                            throw new Exception("Nie udało się dokonać konwersji SVG do PNG!");
                        }
                    }
                    catch (Exception exception)
                    {
                        // With an attachment, errors are rethrown with its number and file name in
                        // the message and the original as inner exception; without one the caught
                        // exception is rethrown unchanged.
                        if (attachment.IsNotNull())
                        {
                            throw new Exception("Program nie potrafi przetworzyć obrazu w załączniku binarnym nr " + attachment.Number + " (plik " + attachment.FileName + ") do formatu PDF. " + exception.Message, exception);
                        }
                        else
                        {
                            throw exception;
                        }
                    }
                }
                else
                {
                    throw new Exception("Nie udało się przekonwertować pliku SVG!");
                }
            }
            finally
            {
                StringExtensions.FileDelete(tempPngFilePath);
            }
        }

        public void Dispose()
        {

        }
    }
}
