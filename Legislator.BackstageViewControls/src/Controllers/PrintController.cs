/*
 * Prints or opens a PDF through the shell's program registered for the file, after checking that
 * the file exists; a missing file throws FileNotFoundException before any process starts.
 */
using System.Diagnostics;
using System.IO;

namespace Legislator.BackstageViewControls.Controllers
{
    public class PrintController : IPrintController
    {
        public void Print(string pdfFilePath)
        {
            if (!File.Exists(pdfFilePath))
                throw new FileNotFoundException("Nie znaleziono pliku do wydruku!", pdfFilePath);
            // The print verb needs shell execution.
            Process.Start(new ProcessStartInfo(pdfFilePath) { Verb = "print", UseShellExecute = true });
        }

        public void Preview(string pdfFilePath)
        {
            if (!File.Exists(pdfFilePath))
                throw new FileNotFoundException("Nie znaleziono pliku do wydruku!", pdfFilePath);
            Process.Start(new ProcessStartInfo(pdfFilePath) { UseShellExecute = true });
        }
    }
}
