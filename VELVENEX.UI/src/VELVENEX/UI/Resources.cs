/*
 * Defines two small value holders for save operations. One pairs a Windows Forms dialog result
 * with the chosen file name, and the other reports whether a document was saved and under what
 * name.
 */
namespace VELVENEX.UI
{
    /// <summary>
    /// Struktura przechowująca informację o wyniku z dialogu Save główny wynik + informację o zapisanym pliku
    /// </summary>
    public struct SaveDialogResult
    {
        /// <summary>
        /// Wynik dialogu
        /// </summary>
        public System.Windows.Forms.DialogResult Result { get; set; }
        /// <summary>
        /// Zapisany plik
        /// </summary>
        public string FileName { get; set; }
    }

    /// <summary>
    /// Wynik operacji zapisu w oknie dokumentu
    /// </summary>
    public sealed class SaveResult
    {
        /// <summary>
        /// Czy dokument został zapisany
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// Nazwa zapisanego dokumentu
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Pusty wynik zapisu
        /// </summary>
        public static SaveResult Empty
        {
            // Each read builds a new instance, so a caller that changes the returned object never
            // alters what later reads of Empty return, and FileName starts as an empty string
            // rather than null.
            get { return new SaveResult {FileName = string.Empty, Result = false}; }
        }
    }

}
