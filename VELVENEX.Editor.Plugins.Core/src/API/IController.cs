using VELVENEX.Editor.Plugins.Core.Security;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// Host operations a plugin can call: document creation, opening, signing, export and packaging
    /// into zipx files.
    /// </summary>
    public interface IController
    {
        /// <summary>
        /// Raised when the current document has been saved.
        /// </summary>
        event EventHandler DocumentSaved;
        event EventHandler RequestSaved;
        /// <summary>
        /// Raised when a zipx file must be opened; ZipxWasOpened follows once it is.
        /// </summary>
        event EventHandler ZipxMustByOpen;
        event EventHandler ZipxWasOpened;



        string LegislatorPath { get; }

        /// <summary>
        /// Reads signature details from an already loaded XML document instead of a zipx path.
        /// </summary>
        DigitalSignaturesInfo GetDigitalSignatureInfos(XElement document);

        DigitalSignaturesInfo GetDigitalSignatureInfos(string zipxFilePath);

        /// <summary>
        /// When modal is true the form is shown as a dialog.
        /// </summary>
        Form GetOptionsForm(bool modal);
        void ShowSollalorForm();

        string GetSkin();

        IEnumerable<string> GetSkins();

        void SetSkinStyle(string style);

        /// <summary>
        /// Tworzy nowe, puste dokument nowelizacji.
        /// </summary>
        /// <returns>Zwraca ścieżkę do zapisanego pliku.</returns>
        string CreateNewAmendment();

        /// <summary>
        /// Returns the path of the saved file, like CreateNewAmendment.
        /// </summary>
        string CreateNewTechnicalAmendment();

        /// <summary>
        /// Same as CreateNewAmendment but the new document starts with change tracking on.
        /// </summary>
        string CreateNewAmendmentUsingTrackingChanges();
        /// <summary>
        /// Tworzy nowy, pusty dokument uchwały, obwieszczenia, rozporządzenia lub ustawy.
        /// </summary>
        /// <returns>Zwraca ścieżkę do zapisanego pliku. </returns>
        string CreateNewConsolidation();

        /// <summary>
        /// Tworzy nowe aplikacji Legislator, uzupełnienia na podstawie ścieżki do pliku XML, podstawowych informacji. Method can return object of form type.
        /// </summary>
        /// <param name="xmlFilePath"></param>
        /// <param name="zipxFilePath"></param>
        /// <returns></returns>
        object CreateDocumentBasedOnXmlFile(string xmlFilePath, string zipxFilePath);

        /// <summary>
        /// Tworzy nowe okno aplikacji Legislator, uzupełnienia na podstawie pliku RTF, podstawowych informacji i opcjonalnych metadanych obowiązujących przy perforacji rtf.
        /// </summary>
        /// <param name="rtfFilePath"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        object CreateXmlBasedOnRtfFile(string rtfFilePath, ILegalActMetadata metadata);

        /// <summary>
        /// Author names must be given in nominative and genitive form; isDefault marks the author
        /// offered first.
        /// </summary>
        ILegalActAuthor CreateLegalActAuthor(string nameNominative, string nameGenetive, bool isDefault);

        /// <summary>
        /// Overload without the default flag.
        /// </summary>
        ILegalActAuthor CreateLegalActAuthor(string nameNominative, string nameGenetive);

        /// <summary>
        /// Builds metadata in memory; authors may be empty.
        /// </summary>
        ILegalActMetadata CreateLegalActMetadata(string type, DateTime date,
            string number, string status, string title, params ILegalActAuthor[] authors);

        /// <summary>
        /// Reads metadata stored inside the given zipx file.
        /// </summary>
        ILegalActMetadata GetLegalActMetadata(string zipxFilePath);

        /// <summary>
        /// Legal act type names accepted by CreateDocument and ChangeDocumentMetadata.
        /// </summary>
        IEnumerable<string> GetLegalActTypes();

        IEnumerable<ILegalActAuthor> GetAuthors();

        /// <summary>
        /// Tworzy nowe, puste pliki aplikacji Legislator. Method can return object of form type.
        /// </summary>
        /// <param name="destinationFilePath"></param>
        object CreateDocument(string destinationFilePath);

        /// <summary>
        /// Tworzy nowe, uzupełnione zastane dokumenty aplikacji Legislator.
        /// </summary>
        /// <param name="destinationFilePath"></param>
        /// <returns></returns>
        string CreateDocumentFromExisting(string destinationFilePath);

        /// <summary>
        /// Source and destination are given separately, unlike the one-argument overload.
        /// </summary>
        string CreateDocumentFromExisting(string sourceFilePath, string destinationFilePath);

        /// <summary>
        /// Tworzy nowe, uzupełnione dokumenty dokumenty aplikacji Legislator. Method can return object of form type.
        /// </summary>
        /// <param name="destinationFilePath"></param>
        /// <param name="legalActType"></param>
        /// <param name="author"></param>
        /// <param name="number"></param>
        /// <param name="date"></param>
        /// <param name="title"></param>
        object CreateDocument(string destinationFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title);

        /// <summary>
        /// Zmienia metadane dokumentu aplikacji Legislator. Method can return object of form type.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="legalActType"></param>
        /// <param name="author"></param>
        /// <param name="number"></param>
        /// <param name="date"></param>
        /// <param name="title"></param>
        object ChangeDocumentMetadata(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title);

        /// <summary>
        /// Podpisuje dokument aplikacji Legislator.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="counterSign">Indicates wether document is under counter sign.</param>
        /// <returns>Returns boolean indicating if document was actually signed.</returns>
        bool SignDocument(string zipxFilePath, bool counterSign = false);

        /// <summary>
        /// Tworzy nowe, puste dokument uzgodnień aplikacji Legislator.
        /// </summary>
        void CreateRequest();

        /// <summary>
        /// Tworzy nowe, uzupełnione dokumenty uzgodnień aplikacji Legislator.
        /// </summary>
        void CreateRequest(params string[] zipxFilePaths);

        /// <summary>
        /// Otwiera uzgodnień aplikacji Legislator.
        /// </summary>
        void OpenRequest(string requestFilePath);

        /// <summary>
        /// Inicjuje skórki aplikacji Legislator.
        /// </summary>
        void InitializeSkins();

        /// <summary>
        /// Tworzy plik PDF.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="showPdfFile"></param>
        /// <returns></returns>
        string CreatePdf(string zipxFilePath, bool showPdfFile);

        /// <summary>
        /// Tworzy plik HTML.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <returns></returns>
        string CreateHtml(string zipxFilePath);

        /// <summary>
        /// Otwiera istniejący plik aplikacji Legislator na podstawie podanej ścieżki.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        Form OpenFile(string zipxFilePath);

        /// <summary>
        /// Otwiera istniejący plik aplikacji Legislator na podstawie podanej ścieżki w trybie śledzenia zmian.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        Form OpenFileTrackingChanges(string zipxFilePath);

        /// <summary>
        /// Dodaje plik do pliku aplikacji Legislator.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="filePath"></param>
        void AppendCustomFile(string zipxFilePath, string filePath);

        /// <summary>
        /// Adds the file from bytes under fileName, so no file on disk is needed.
        /// </summary>
        void AppendCustomFile(string zipxFilePath, string fileName, byte[] fileData);

        /// <summary>
        /// Reads back a file added with AppendCustomFile by its name.
        /// </summary>
        byte[] GetCustomFile(string zipxFilePath, string fileName);

        /// <summary>
        /// Publikuje w BAWie plik aplikacji Legislator.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        void PublishInSOLLALOR(string zipxFilePath);

        /// <summary>
        /// Publikuje w BAWie plik aplikacji Legislator.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="attachments"></param>
        void PublishInSOLLALOR(string path, params string[] attachments);

        /// <summary>
        /// Zwraca plik znajdujący się pliku aplikacji Legislator na podstawie nazwy pliku
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        byte[] GetFile(string zipxFilePath, string fileName);

        /// <summary>
        /// Wypakowuje załączniki pliku aplikacji Legislator.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="path"></param>
        void ExtractAttachments(string zipxFilePath, string path);

        /// <summary>
        /// Adds a file from disk to the zipx package.
        /// </summary>
        void AppendFile(string zipxFilePath, string filePath);

        /// <summary>
        /// Places the file inside customFolder within the package.
        /// </summary>
        void AppendFile(string zipxFilePath, string filePath, string customFolder);

        /// <summary>
        /// Dodaje plik do pliku aplikacji Legislator.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="fileData"></param>
        /// <param name="internalPath"></param>
        void AppendFileAs(string zipxFilePath, byte[] fileData, string internalPath);

        /// <summary>
        /// Usuwa plik z pliku aplikacji Legislator.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="internalPath"></param>
        void RemoveFile(string zipxFilePath, string internalPath);

        /// <summary>
        /// Tworzy plik programu Word z podanym tekstem i otwiera go.
        /// </summary>
        /// <returns>Zwraca ścieżkę do pliku utworzonego dokumentu.</returns>
        string CreateMagicWordDocument(string textToWrite);

        /// <summary>
        /// Editor form currently active, from which the Current methods work.
        /// </summary>
        Form GetCurrentEditorForm();

        /// <summary>
        /// Plain save; FullSaveCurrentDocument is the full variant asked for by
        /// AlwaysFullSaveDocument.
        /// </summary>
        void SaveCurrentDocument();

        void FullSaveCurrentDocument();

        /// <summary>
        /// Directories the host uses for configuration and temporary files.
        /// </summary>
        string GetDefaultConfigurationDirectory();
        string GetDefaultTempDirectory();

        /// <summary>
        /// Zwraca ścieżkę do pliku otwartego w edytorze aplikacji Legislator.
        /// </summary>
        /// <returns>Ścieżka do pliku otwartego w edytorze.</returns>
        string GetCurrentDocumentPath();

        /// <summary>
        /// Metoda znajduje bieżący plik otwarty w edytorze aplikacji Legislator i eksportuje go do podanego formatu i tymczasowego katalogu.
        /// </summary>
        /// <param name="formatExtension">Format rozszerzenia.</param>
        /// <returns>Ścieżka do utworzonego pliku.</returns>
        string ExportCurrentDocument(string formatExtension);

        /// <summary>
        /// Metoda znajduje bieżący plik otwarty w edytorze aplikacji Legislator i eksportuje go do podanego formatu i podanego katalogu.
        /// </summary>
        /// <param name="formatExtension"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        string ExportCurrentDocument(string formatExtension, string dir);

        /// <summary>
        /// Metoda znajduje bieżący plik otwarty w edytorze aplikacji Legislator i eksportuje go do podanego formatu i podanego katalogu z podaną nazwą pliku bez rozszerzenia.
        /// </summary>
        /// <param name="formatExtension"></param>
        /// <param name="dir"></param>
        /// <param name="fileNameWithoutExt"></param>
        /// <returns></returns>
        string ExportCurrentDocument(string formatExtension, string dir, string fileNameWithoutExt);

        /// <summary>
        /// Metoda przyjmuje ciąg znaków i zwraca ciąg znaków odszyfrowany
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        string CryptographyProvider_Decrypt(string s);

        /// <summary>
        /// Metoda przyjmuje ciąg znaków i zwraca ciąg znaków zaszyfrowany
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        string CryptographyProvider_Encrypt(string s);
        /// <summary>
        /// licenseType picks which kind of license the key is checked against.
        /// </summary>
        ILicenseKeyInfo ValidateLicenseKey(string licenseKey, int licenseType);

        /// <summary>
        /// Builds a key from tax number, expiry date, license type and version, the fields
        /// ILicenseKeyInfo reads back.
        /// </summary>
        string CreateLicenseKey(string taxNumber, DateTime expirationDate, int licenseType, string version);

        /// <summary>
        /// Metoda wymusza wstawkę jakiegoś tekstu do Legislatora.
        /// </summary>
        /// <param name="text"></param>
        void InsertDocumentText(string text);

        /// <summary>
        /// Converts a file on disk; both paths are full file paths.
        /// </summary>
        void ConvertRtfFileToDocx(string rftFilePath, string docxFilePath);

        /// <summary>
        /// Pozwala na dopisanie treści do otwartego pliku. Zakłada się, że edytor na pewno był inicjalizowany.
        /// </summary>
        /// <param name="textOrFilePath"></param>
        /// <param name="contentType"></param>
        /// <param name="position"></param>
        void AppendDocumentContent(string textOrFilePath, DocumentContentType contentType, DocumentPositionType position);

        /// <summary>
        /// Pozwala na doczepienie podziału strony do istniejącego dokumentu.
        /// </summary>
        /// <param name="breakType"></param>
        /// <param name="paperKind"></param>
        /// <param name="landscape"></param>
        void AppendDocumentBreak(DocumentBreakType breakType, DocumentPageKindType paperKind, bool landscape);

        /// <summary>
        /// Czyści pamięć plugin'a
        /// </summary>
        void ClearMemory();

        /// <summary>
        /// Loads the zipx package at filePath into the host.
        /// </summary>
        void LoadZipxFile(string filePath);

        /// <summary>
        /// Records the exception in the host log without showing it.
        /// </summary>
        void LogException(Exception ex);

        /// <summary>
        /// Rebuilds footnotes of the current document.
        /// </summary>
        void ReloadFootnotes();

        /// <summary>
        /// metadata is typed object, so the host decides which type it accepts.
        /// </summary>
        void ChangeDateAndNumber(string zipxFilePath, object metadata);

        /// <summary>
        /// JSON helpers provided by the host, so plugins share its settings.
        /// </summary>
        T DeserializeObject<T>(string json);

        string SerializeObject(object value);

        /// <summary>
        /// Returns the voivodeship symbol configured in the host.
        /// </summary>
        string GetVoivodeshipSymbol();

        /// <summary>
        /// Arguments are typed object; the host defines their real types.
        /// </summary>
        void ShowSimilarLegalActsDialog(object ust, object art, object similarLegalActs);
    }
}
