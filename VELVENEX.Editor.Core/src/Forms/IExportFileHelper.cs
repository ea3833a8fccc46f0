namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Eksport dokumentu otwartego w oknie edytora.
    /// </summary>
    public interface IExportFileHelper
    {
        /// <summary>
        /// Zapisuje dokument w katalogu dir jako "akt.&lt;ext&gt;".
        /// </summary>
        void Export(string ext, string dir);

        /// <summary>
        /// Zapisuje dokument w katalogu dir w podanym formacie.
        /// </summary>
        void Export(System.IO.ExportSaveFormat previewFileType, string dir);

        bool ExportAttachmentToPdf(string filePath, string pdfFilePath);

        /// <summary>
        /// Zapisuje dokument w podanym formacie do pliku wskazanego przez użytkownika; zwraca jego ścieżkę.
        /// </summary>
        string Export(System.IO.ExportSaveFormat previewFileType);

        void ShowPdfPreview();

        void ShowXpsPreview();
    }
}
