/*
 * Prints a WPF paginated document after letting the user choose a printer. Print shows the print
 * dialog and returns at once if it is cancelled. It then copies the chosen print ticket onto the
 * chosen queue and writes the document's paginator to that queue through an XpsDocumentWriter.
 */
using System.Windows.Documents;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Controls;

namespace VELVENEX.Export.Controls
{
    internal class XamlTemplatePrinter
    {
        /// <summary>
        /// Gets the print Xps document writer.
        /// </summary>
        /// <param name="printQueue">The selected print queue.</param>
        /// <returns></returns>
        private static XpsDocumentWriter GetPrintXpsDocumentWriter(PrintQueue printQueue)
        {
            // The writer is bound to the given queue, so it prints with the UserPrintTicket that
            // Print set on that queue.
            XpsDocumentWriter writer =
            PrintQueue.CreateXpsDocumentWriter(printQueue);
            return writer;
        }

        /// <summary>
        /// Print Xps document.
        /// </summary>
        /// <param name="xpsDocumentWriter">The Xps document writer.</param>
        /// <param name="document"></param>
        private static void PrintDocumentPaginator(XpsDocumentWriter xpsDocumentWriter,
        DocumentPaginator document)
        {
            // Write sends all pages synchronously, returning once the paginator has been fully
            // written.
            xpsDocumentWriter.Write(document);
        }

        /// <summary>
        /// Print Xps document.
        /// </summary>
        /// <param name="printQueue">The selected printer.</param>
        /// <param name="document">The document to be printed.</param>
        private static void PrintFlowDocument(PrintQueue printQueue, DocumentPaginator document)
        {
            #region Printing xps document
            // Get print Xps document writer.
            XpsDocumentWriter writer = GetPrintXpsDocumentWriter(printQueue);

            // Print xps document.
            PrintDocumentPaginator(writer, document);
            #endregion
        }

        /// <summary>
        /// Gets the print dialog.
        /// </summary>
        /// <returns></returns>
        private static PrintDialog GetPrintDialog()
        {
            PrintDialog printDialog = null;
            PrintDialog pd = new PrintDialog();
            // ShowDialog returns a nullable bool; comparing it with true treats both false and
            // null as a cancel, and the method then returns null.
            if (true == pd.ShowDialog())
            {
                printDialog = pd;
            }
            return printDialog;
        }

        /// <summary>
        /// Print the specified document.
        /// </summary>
        /// <param name="document">The document to be printed.</param>
        public static void Print(IDocumentPaginatorSource document)
        {
            #region Getting print dialog
            PrintDialog printDialog = GetPrintDialog();
            if (null == printDialog) return;
            #endregion

            #region Getting print queue
            // Get print queue.
            PrintQueue printQueue = printDialog.PrintQueue;
            // Copying the dialog's ticket makes choices such as copies or orientation apply to
            // this job.
            printQueue.UserPrintTicket = printDialog.PrintTicket;
            #endregion

            // Printing.
            PrintFlowDocument(printQueue, document.DocumentPaginator);
        }
    }
}
