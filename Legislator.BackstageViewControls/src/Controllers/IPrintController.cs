namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Prints a document's PDF with the system's program for PDF files.
    /// </summary>
    public interface IPrintController
    {
        void Print(string pdfFilePath);

        /// <summary>
        /// Opens the PDF for viewing.
        /// </summary>
        void Preview(string pdfFilePath);
    }
}
