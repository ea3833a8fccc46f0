using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Aspose.Pdf.Facades;

namespace VELVENEX.Export.Controllers
{
    /// <summary>
    /// Kontroler odpowiedzialny za obsługę scalania dokumentów PDF w jeden plik
    /// </summary>
    public class MergePdfFilesToOneController: IMergePdfFilesToOneController
    {
        /// <summary>
        /// Złącza poszczególne pliki pdf w jeden i usuwa wykorzystane pliki
        /// </summary>
        public string MergePdfFilesToOne(string outFilePath, IList<string> pdfList)
        {
            // A null list and an empty list are rejected with different messages.
            if (pdfList.IsNull())
                throw new Exception("Nie przekazano listy plików do złączenia w jeden plik PDF!");

            if (pdfList.Count == 0)
                throw new Exception("Nie przekazano żadnych plików do złączenia w jeden plik PDF!");

            // A single file is copied to the output path without Aspose, and the source file is
            // kept.
            if (pdfList.Count == 1)
            {
                pdfList.First().FileCopy(outFilePath);
                return outFilePath;
            }

            // Concatenation stops with an error on a corrupted input file, so no partial merge
            // skips it.
            PdfFileEditor fe = new PdfFileEditor { CorruptedFileAction = PdfFileEditor.ConcatenateCorruptedFileAction.StopWithError };
            var result = fe.Concatenate(pdfList.ToArray(), outFilePath);

            // Source files are deleted only after a successful concatenation. When it fails they
            // stay on disk for inspection.
            if (result)
                foreach (var fileName in pdfList)
                    fileName.FileDelete();

            // The output is checked on disk because Concatenate can return false without throwing.
            var file = new FileInfo(outFilePath);
            if (!file.Exists)
                throw new FileNotFoundException("Nie znaleziono scalonego pliku. Scalanie dokumentów PDF nie powiodło się!", file.FullName);

            // A failed concatenation or an output file of zero bytes also counts as a failed merge.
            if (!result || file.Length == 0)
                throw new Exception("Scalanie dokumentów PDF nie powiodło się!");

            return outFilePath;
        }


        public void Dispose() { }
    }
}
