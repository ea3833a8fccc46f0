using Legislator.BackstageViewControls.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The print tab: the PDF of the document last handed to it.
    /// </summary>
    public interface IPrintContentControlController : IContentControlController
    {
        IPrintController PrintController { get; }

        /// <summary>
        /// The PDF the tab prints; null until one is handed over.
        /// </summary>
        string PdfFilePath { get; }

        void ShowPrintPreview(string pdfFilePath);
    }
}
