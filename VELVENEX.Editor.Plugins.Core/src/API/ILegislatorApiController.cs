/*
 * Host operations offered to a plugin, most of them taking a zipx path and acting on that archive
 * or on the currently open editor. Several groups cover licence and edition checks, document
 * creation and conversion, adding, reading and removing files inside the archive, signing and
 * blocking, export to PDF or HTML, message dialogs and a wait form. Many members echo IController,
 * but some signatures differ in return type or parameters, so the two interfaces cannot stand in
 * for each other.
 */
using VELVENEX.Editor.Plugins.Core.Security;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// Unlike IController, this interface declares no events and no LegislatorPath property.
    /// </summary>
    public interface ILegislatorApiController
    {
        #region ApiController
        bool IsValidLegislatorLicenseKey();

        bool IsValidPremiumLicenseKey();

        ILicenseKeyInfo ValidateLicenseKey(string licenseKey, int licenseType);

        string GetLegislatorDir();

        void ConvertRtfFileToDocx(string rftFilePath, string docxFilePath);

        void LoadZipxFile(string filePath);

        Form GetCurrentEditorForm();

        string GetCurrentDocumentPath();

        /// <summary>
        /// Returns bool, whereas IController's FullSaveCurrentDocument returns nothing.
        /// </summary>
        bool FullSaveCurrentDocument();

        bool SaveCurrentDocument();

        void ReloadFootnotes();

        /// <summary>
        /// Each Show method returns the DialogResult, so a caller can branch on the user's answer.
        /// </summary>
        DialogResult ShowException(Exception ex);

        DialogResult ShowWarningQuestion(string message);

        DialogResult ShowWarning(string message);

        DialogResult ShowInformation(string message);

        DialogResult ShowQuestion(string message);

        void LogException(Exception ex);

        string GetDefaultTempDirectory();

        string GetDefaultConfigurationDirectory();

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
        /// Both trailing parameters default to null, so one method covers the three
        /// ExportCurrentDocument overloads of IController.
        /// </summary>
        string ExportCurrentDocument(string formatExtension, string dir = null, string fileNameWithoutExt = null);

        void ClearMemory();

        void InsertDocumentText(string text);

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

        void RemoveFile(string zipxFilePath, string internalPath);

        void ChangeDateAndNumber(string zipxFilePath, object metadata);

        string CreateMagicWordDocument(string textToWrite);
        #endregion

        Form GetOptionsForm(bool modal);

        /// <summary>
        /// Returns the form, unlike IController.ShowSollalorForm which returns nothing.
        /// </summary>
        Form ShowSollalorForm(bool modal);

        string CreateNewAmendment();

        string CreateNewTechnicalAmendment();

        string CreateNewConsolidation();

        object CreateDocumentBasedOnXmlFile(string xmlFilePath, string zipxFilePath);

        /// <summary>
        /// Returns XElement, whereas IController's method of the same name returns object.
        /// </summary>
        XElement CreateXmlBasedOnRtfFile(string rtfFilePath, ILegalActMetadata metadata);

        IEnumerable<string> GetLegalActTypes();

        IEnumerable<ILegalActAuthor> GetAuthors();

        object CreateDocument(string destinationFilePath);

        object CreateDocument(string destinationFilePath, string legalActType, ILegalActAuthor author,
            string number, DateTime date, string title);

        string CreateDocumentFromExisting(string sourceFilePath, string destinationFilePath);

        object ChangeDocumentMetadata(string zipxFilePath, string legalActType, ILegalActAuthor author,
            string number, DateTime date, string title);

        void CreateRequest(params string[] zipxFilePaths);

        void OpenRequest(string requestFilePath);

        void InitializeSkins();

        string GetSkin();

        IEnumerable<string> GetSkins();

        void SetSkinStyle(string style);

        string CreatePdf(string zipxFilePath, bool showPdfFile);

        string CreateHtml(string zipxFilePath);

        /// <summary>
        /// The Form returned here has the type that OpenFile below takes as its editorForm.
        /// </summary>
        Form CreateEditor(string zipxFilePath);

        void OpenFile(Form editorForm, string zipxFilePath);
   
        void AppendCustomFile(string zipxFilePath, string filePath);

        void AppendCustomFile(string zipxFilePath, string fileName, byte[] fileData);

        byte[] GetCustomFile(string zipxFilePath, string fileName);

        /// <summary>
        /// Takes a modal flag, which IController's PublishInSOLLALOR overloads lack.
        /// </summary>
        void PublishInSOLLALOR(string zipxFilePath, bool modal);

        #region modal methods
        /// <summary>
        /// Zwraca plik znajdujący się wewnątrz pliku zipx.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        byte[] GetFile(string zipxFilePath, string fileName);

        void ExtractAttachments(string zipxFilePath, string path);

        /// <summary>
        /// Dodaje plik do pliku aplikacji Legislator.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        /// <param name="filePath"></param>
        void AppendFile(string zipxFilePath, string filePath);

        void AppendFile(string zipxFilePath, string filePath, string customFolder);

        /// <summary>
        /// Reads the data from a file path; the overload below takes bytes already in memory, and
        /// internalPath names the entry inside the archive.
        /// </summary>
        void AppendFileAs(string zipxFilePath, string filePath, string internalPath); 

        void AppendFileAs(string zipxFilePath, byte[] fileData, string internalPath);

        void CopyConfigFile(string configFilePath);

        DigitalSignaturesInfo GetDigitalSignatureInfos(XElement document);

        bool IsFreeVersion();

        bool IsDemoVersion();

        /// <summary>
        /// Returns a string, while RemoveAdditionalFile returns bool and GetAdditionalFileNames
        /// lists the names.
        /// </summary>
        string AppendAdditionalFile(string zipxFilePath, string additionFilePath);

        bool RemoveAdditionalFile(string zipxFilePath, string additionFileName);

        IEnumerable<string>  GetAdditionalFileNames(string zipxFilePath);

        /// <summary>
        /// Paired with GetMarkInfo, which reads the same MarkInfo back from the zipx.
        /// </summary>
        void SetMarkInfo(string zipxFilePath, MarkInfo info);

        MarkInfo GetMarkInfo(string zipxFilePath);

        void RemoveLockFile(string zipxFilePath);

        /// <summary>
        /// UnBlockDocument and BlockDocument return bool, and IsBlocked queries the same state.
        /// </summary>
        bool UnBlockDocument(string zipxFilePath);

        bool BlockDocument(string zipxFilePath);

        /// <summary>
        /// counterSign defaults to false, so a plain call makes an ordinary signature.
        /// </summary>
        bool Sign(string zipxFilePath, bool counterSign = false);

        /// <summary>
        /// A separate entry point from Sign, taking no counterSign flag.
        /// </summary>
        bool SignWithoutDateAndNumber(string zipxFilePath);

        bool VerifySignatures(string zipxFilePath);

        void ShowSignatureInfo(string zipxFilePath);

        bool RemoveSignature(string zipxFilePath);

        void AppendFiles(string zipxFilePath, string xmlFilePath, string[] attachmentFilePath);

        bool SignPdfPades(DateTime padesDate, string pdfFilePath);

        bool GetJaltavelMagicEnabled();

        string CreatePdfFile(string zipxFilePath, bool addPdfToZipx);

        bool AppendXml(string zipxFilePath, string xmlFilePath);

        bool AppendAttachment(string zipxFilePath, string attachmentFilePath, string internalFileName);

        void ClearAttachments(string zipxFilePath);

        bool IsBlocked(string zipxFilePath);

        bool IsSigned(string zipxFilePath);

        bool IsSignedPartial(string zipxFilePath);

        /// <summary>
        /// Tworzy plik JPG na podstawie pliku DOCX.
        /// </summary>
        /// <param name="docxFilePath"></param>
        /// <param name="jpgFilePath"></param>
        bool CreateFirstPageJpgImage(string docxFilePath, string jpgFilePath);

        /// <summary>
        /// All parameters but autoSave are typed object, so the compiler checks nothing about what
        /// is passed.
        /// </summary>
        void OnWordDocumentSave(object LegislatorInfo, object attributes, bool autoSave);

        void SaveZipxEditorFile(string zipxPath, bool isFinished, bool isClosed);

        /// <summary>
        /// These archive helpers take zipFilePath plus an internal path, and the last one also
        /// filters by an extensions string.
        /// </summary>
        bool FileExistsInArchive(string zipFilePath, string internalPath);

        void SetFileDataToArchive(string zipFilePath, string internalPath, byte[] byteContent);

        byte[] GetFileDataFromArchive(string zipFilePath, string internalPath);

        ArchiveItem[] GetFilesFromArchive(string zipFilePath, string internalPath, string extensions);
        #endregion


        #region Stare obiektowe metody
        /// <summary>
        /// Both names are ref parameters, so the caller must initialise its variables before the
        /// call and can read them afterwards.
        /// </summary>
        void GetLegislativeNameFromConfiguration(string inputText, ref string nameNominative, ref string nameGenetive);

        LegislativeBodyInfo[] GetLegislativeBodies();

        XElement GetXmlFromZipx(string zipxFilePath);

        bool ExtractFileFromZipx(string zipxFilePath, string internalFileName, string destFilePath);

        /// <summary>
        /// fragments is IEnumerable&lt;object&gt;, so element types are not checked at compile
        /// time.
        /// </summary>
        bool MergePdfFiles(string zipxFilePath, IEnumerable<object> fragments, string pdfFilePath);

        void AppendInternalFile(string zipxFilePath, string filePath, string internalFileName);

        byte[] GetInternalFile(string zipxFilePath, string fileName);

        void ShowDocumentOptionsEditForm(string zipxFilePath);

        XElement RemoveFragmentsFromXml(XElement xml);
        #endregion

        /// <summary>
        /// Pairs with GetCommandLinePrefferedFilePath, both keyed by the same command-line file
        /// path.
        /// </summary>
        bool SaveCommandLineFilePath(string commandLineFilePath, string zipxFilePath, bool close);
        string GetCommandLinePrefferedFilePath(string commandLineFilePath);
        string GetVoivodeshipSymbol();

        void ShowSimilarLegalActsDialog(object ust, object art, object similarLegalActs);

        bool SaveZipx(string zipxFilePath);

        string GetUserName();
        int GetUpeId();
        /// <summary>
        /// Paired with HideWaitForm below.
        /// </summary>
        void ShowWaitForm(string message);
        void HideWaitForm();
    }
}
