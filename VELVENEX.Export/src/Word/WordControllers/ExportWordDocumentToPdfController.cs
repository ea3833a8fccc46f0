using System;
using System.IO;

namespace VELVENEX.Export.Word.WordControllers
{
    /// <summary>
    /// Turns a text document (doc, docx, rtf, odt) into a PDF file. A document that cannot be
    /// read or written gives false, and the caller lays it out again itself.
    /// </summary>
    public class ExportWordDocumentToPdfController : IDisposable
    {
        public bool ExportWordDocumentToPdf(string sourceFilePath, string pdfFilePath)
        {
            if (!File.Exists(sourceFilePath))
                return false;

            try
            {
                var document = new Aspose.Words.Document(sourceFilePath);
                document.Save(pdfFilePath, Aspose.Words.SaveFormat.Pdf);
                return File.Exists(pdfFilePath);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
        }
    }
}
