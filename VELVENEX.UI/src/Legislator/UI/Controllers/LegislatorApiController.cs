/*
 * Gives other assemblies one shared object through which they reach the editor's message boxes,
 * configuration and license checks, the active editor window, ZIPX package contents, signing and
 * skins. The instance is created on the first read of Singleton. Its constructor registers
 * controllers, resolves the collaborating controller singletons from the dependency-injection
 * container and loads the configuration file if none is loaded yet. Most methods forward to one of
 * those controllers or to static helpers and read configuration values at call time, so a reload
 * done by CopyConfigFile shows up in later calls. Methods that act on the open document first look
 * up the active EditorForm and do nothing, or return null or false, when there is none. Many
 * package methods first check that the ZIPX file exists and throw FileNotFoundException if it does
 * not.
 */
using Solmeren.Common.Cryptography;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Interfeces.LegalActs;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.Crm.Client;
using Solmeren.Security;
using Solmeren.Security.Forms.SignatureInfos;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Ionic.Zip;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Legislator.Security.Controllers;
using Legislator.Security.Models;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.Logic;
using System.Diagnostics;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.UI.CommandLine;
using VELVENEX.UI.CommandLine.Model;
using VELVENEX.Export;
using VELVENEX.Security;
using VELVENEX.ZipxSigner;
using Legislator.Win32;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Plugins.Core.Security;
using VELVENEX.Editor.UI.Common;
using VELVENEX.Editor.ZALNOLIO;
using VELVENEX.Editor.Sollalor.Validators;
using VELVENEX.Editor.Word;
using VELVENEX.Editor.Import.Xml;
using DevExpress.XtraRichEdit;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Forms.Spartakus;
using VELVENEX.Editor.Sollalor;
using ArchiveItem = VELVENEX.Editor.Plugins.Core.API.ArchiveItem;
using LicenseType = Legislator.Security.Models.LicenseType;
using LegislativeBodyInfo = VELVENEX.Editor.Plugins.Core.API.LegislativeBodyInfo;
using LegalActType = Solmeren.Common.Enumerations.LegalAct.LegalActType;
using LegalActTypeExtensions = Solmeren.Common.Enumerations.LegalAct.LegalActTypeExtensions;
using LegalActStatus = Solmeren.Common.LegalActXml.Enumerations.LegalActStatus;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Kontroler wykorzystywany w innych assembly do wyświetlania raportów oraz obsługi wyjątków.
    /// </summary>
    public partial class LegislatorApiController : ILegislatorApiController
    {
        #region Fields

        /// <summary>
        /// Becomes true once SetSkinStyle has called SkinManager.EnableFormSkins, so that call is
        /// made at most once per instance through SetSkinStyle; ShowSimilarLegalActsDialog calls
        /// EnableFormSkins directly without consulting this flag.
        /// </summary>
        private bool ApiEnabledFormSkins;
        /// <summary>
        /// Resolved from the container in the constructor and also used as the source of
        /// LogFileController, which in turn supplies ConfigFileController, so these three fields
        /// come from one chain rather than from three separate resolutions.
        /// </summary>
        private IMessageBoxControllerSingleton MessageBoxController;
        private ILogFileControllerSingleton LogFileController;
        /// <summary>
        /// Holds the loaded configuration that nearly every method here reads (keys, paths,
        /// legislative bodies, user settings); values are read through it on each call instead of
        /// being copied into fields.
        /// </summary>
        private IConfigFileControllerSingleton ConfigFileController;
        /// <summary>
        /// This field and the controller fields below it are assigned once in the constructor from
        /// DependencyInjectionController.Instance.GetInstance.
        /// </summary>
        private IZipxConfigurationControllerSingleton ZipxConfigurationController;
        private ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController;
        private IOpenFileControllerSingleton OpenFileController;
        private IWordControllerSingleton WordController;
        private IPublishingInSollalorControllerSingleton PublishingInSollalorController;
        private IUpeWizardControllerSingleton UpeWizardController;
        private ISollalorLoginValidatorControllerSingleton SollalorLoginValidatorController;
        /// <summary>
        /// Backing field for Singleton; stays null until the getter is first read.
        /// </summary>
        private static LegislatorApiController m_Singleton;

        #endregion

        #region Constructors

        /// <summary>
        /// Zwraca instancję singleton klasy <see cref="LegislatorApiController"/>.
        /// </summary>
        public static LegislatorApiController Singleton
        {
            get
            {
                // The instance is built on the first read, so the controller registration and
                // configuration loading in the constructor happen at that moment rather than when
                // the type is loaded. Later reads return the same object.
                if (m_Singleton.IsNull())
                {
                    m_Singleton = new LegislatorApiController();
                }

                return m_Singleton;
            }
        }
        /// <summary>
        /// Konstruktor prywatny.
        /// </summary>
        private LegislatorApiController()
            : base()
        {
            // Runs before any of the GetInstance calls below, so whatever it sets up is in place
            // when the collaborators are resolved.
            Program.RegisterControllers();

            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            // The log file controller and the configuration controller are not resolved
            // separately; they are taken from the message box controller and then from the log
            // file controller.
            this.LogFileController = this.MessageBoxController.LogFileController;
            this.ConfigFileController = this.LogFileController.ConfigFileController;
            // The configuration is loaded only when none is in memory yet, so a configuration
            // another component has already loaded is kept as it is.
            if (this.ConfigFileController.ConfigFile.IsNull())
            {
                this.ConfigFileController.LoadConfigFile();
            }
            // The remaining collaborators are resolved independently; each is used by a distinct
            // group of API methods (ZIPX settings, licenses, opening files, Word, publishing,
            // request wizard, login).
            this.ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
            this.LicenseKeyValidatorController = DependencyInjectionController.Instance.GetInstance<ILicenseKeyValidatorControllerSingleton>();
            this.OpenFileController = DependencyInjectionController.Instance.GetInstance<IOpenFileControllerSingleton>();
            this.WordController = DependencyInjectionController.Instance.GetInstance<IWordControllerSingleton>();
            this.PublishingInSollalorController = DependencyInjectionController.Instance.GetInstance<IPublishingInSollalorControllerSingleton>();
            this.UpeWizardController = DependencyInjectionController.Instance.GetInstance<IUpeWizardControllerSingleton>();
            this.SollalorLoginValidatorController = DependencyInjectionController.Instance.GetInstance<ISollalorLoginValidatorControllerSingleton>();
        }

        #endregion

        #region Messages

        /// <summary>
        /// Wyświetla wyjątek.
        /// </summary>
        /// <param name="ex"></param>
        public DialogResult ShowException(Exception ex)
        {
            // This method and the four message methods that follow forward to MessageBoxController
            // and return its DialogResult unchanged.
            return this.MessageBoxController.ShowException(ex);
        }
        /// <summary>
        /// Wyświetla komunikat z pytaniem.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public DialogResult ShowWarningQuestion(string message)
        {
            return this.MessageBoxController.ShowWarningQuestion(message);
        }
        /// <summary>
        /// Wyświetla komunikat z ostrzeżeniem.
        /// </summary>
        /// <param name="message"></param>
        public DialogResult ShowWarning(string message)
        {
            return this.MessageBoxController.ShowWarning(message);
        }
        /// <summary>
        /// Wyświetla komunikat informacyjny.
        /// </summary>
        /// <param name="message"></param>
        public DialogResult ShowInformation(string message)
        {
            return this.MessageBoxController.ShowInformation(message);
        }
        /// <summary>
        /// Wyświetla komunikat z pytaniem.
        /// </summary>
        /// <param name="message"></param>
        public DialogResult ShowQuestion(string message)
        {
            return this.MessageBoxController.ShowQuestion(message);
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Sprawdza, czy wczytany klucz Premium jest prawidłowy.
        /// </summary>
        public bool IsValidPremiumLicenseKey()
        {
            // Validates the stored Premium key against the tax id of the default institution,
            // always asking the validator about the Premium license type.
            return this.LicenseKeyValidatorController.IsValid(this.ConfigFileController.ConfigFile.PremiumKey.Key, this.ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, LicenseType.Premium);
        }
        /// <summary>
        /// Sprawdza, czy wczytany klucz Standard Legislator jest prawidłowy.
        /// </summary>
        public bool IsValidLegislatorLicenseKey()
        {
            // An empty or null Standard key returns false without consulting the validator at all.
            if (this.ConfigFileController.ConfigFile.StandardKey.Key.IsNotNullOrEmpty())
            {
                // The license type is read from the key itself first; only Standard, Trial and
                // NoLimit are accepted here, so a key of any other type stored in the Standard
                // slot yields false even if it would validate.
                LicenseType licenseType = this.LicenseKeyValidatorController.GetLicenseType(this.ConfigFileController.ConfigFile.StandardKey.Key);
                if (licenseType == LicenseType.Standard ||
                    licenseType == LicenseType.Trial ||
                    licenseType == LicenseType.NoLimit)
                {
                    // The key is then validated with the type it reported, against the default
                    // institution's tax id; the validator's answer is returned as is.
                    return this.LicenseKeyValidatorController.IsValid(this.ConfigFileController.ConfigFile.StandardKey.Key, this.ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, licenseType);
                }
            }

            return false;
        }
        /// <summary>
        /// Pobiera ścieżkę programu Legislator.
        /// </summary>
        /// <remarks>
        /// Metoda używana przez zewnętrzne aplikacje.
        /// </remarks>
        /// <returns></returns>
        public string GetLegislatorDir()
        {
            // The same ApplicationPath value is used by Sign, SignPdfPades and VerifySignatures to
            // locate the signer executable.
            return this.ConfigFileController.ConfigFile.Register.ApplicationPath;
        }

        #endregion

        #region Documents

        /// <summary>
        /// Konwertuje plik RTF na DOCX.
        /// </summary>
        /// <param name="rftFilePath">Ścieżka do pliku RTF, który ma zostać sformatowany.</param>
        /// <param name="docxFilePath">Ścieżka do pliku docelowego.</param>
        public void ConvertRtfFileToDocx(string rftFilePath, string docxFilePath)
        {
            LegislatorRTFConverter.ConvertRtfFileToDocxFile(rftFilePath, docxFilePath);
        }
        /// <summary>
        /// Wczytuje plik akt prawnych ZIPX.
        /// </summary>
        /// <param name="filePath"></param>
        public void LoadZipxFile(string filePath)
        {
            // Opens the file through OpenFileController, passing the main ribbon form obtained
            // from FormExtensions.MainForm with the file path as its argument, and true as the
            // third argument.
            this.OpenFileController.OpenFile(filePath, FormExtensions.MainForm<IRibbonMainForm>(filePath), true);
        }
        /// <summary>
        /// Czyści pamięć.
        /// </summary>
        public void ClearMemory()
        {
            // Forces a full collection and then blocks until finalizers queued by it have run;
            // memory held by objects that were finalized is only reclaimed by a later collection,
            // since no second Collect follows.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// Zwraca formularz zakładki Edycja wraz z lektorem.
        /// </summary>
        public Form GetCurrentEditorForm()
        {
            // The main form is looked up with an empty string argument; the result is non-null
            // only when the main form exists and its active MDI child is an EditorForm.
            IRibbonMainForm frm = FormExtensions.MainForm<IRibbonMainForm>(string.Empty);
            // The null checks come before the type test so that ActiveMdiChild is never read on a
            // missing form; every document method below relies on the null result to skip its
            // work.
            if (frm.IsNotNull() && frm.ActiveMdiChild.IsNotNull() && frm.ActiveMdiChild is EditorForm)
            {
                return frm.ActiveMdiChild;
            }

            return null;
        }
        /// <summary>
        /// Loguje wyjątek do pliku log.
        /// </summary>
        /// <param name="ex"></param>
        public void LogException(Exception ex)
        {
            this.LogFileController.LogException(ex);
        }
        /// <summary>
        /// Zwraca domyślny folder tymczasowy.
        /// </summary>
        public string GetDefaultTempDirectory()
        {
            // Used by ExportCurrentDocument as the parent of its per-export folder when the caller
            // gives no directory.
            return this.ConfigFileController.TempDirectory;
        }
        /// <summary>
        /// Zwraca domyślny folder konfiguracji.
        /// </summary>
        public string GetDefaultConfigurationDirectory()
        {
            return this.ConfigFileController.DefaultDirectory;
        }
        /// <summary>
        /// Deszyfruje tekst.
        /// </summary>
        public string CryptographyProvider_Decrypt(string s)
        {
            // Both cryptography wrappers pass the string straight to the static
            // CryptographyProvider and return its result.
            return CryptographyProvider.Decrypt(s);
        }
        /// <summary>
        /// Szyfruje tekst.
        /// </summary>
        public string CryptographyProvider_Encrypt(string s)
        {
            return CryptographyProvider.Encrypt(s);
        }
        /// <summary>
        /// Waliduje wybrany klucz licencyjny.
        /// </summary>
        public ILicenseKeyInfo ValidateLicenseKey(string licenseKey, int licenseType)
        {
            // Only the value 10 sets showEA, which is passed through to the validator; every other
            // value leaves it false.
            bool showEA = licenseType == 10;

            string taxNumber;
            // The integer is cast directly to LicenseType, so callers must use that enum's numeric
            // values; the key is checked against the default institution's tax id.
            bool valid = this.LicenseKeyValidatorController.IsValid(licenseKey, this.ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, (LicenseType)licenseType, out taxNumber, showEA);
            // The returned object is built from the validator's KeyInfo property read after
            // IsValid, and IsValid's own result only fills the IsValid flag. When KeyInfo is null
            // the method returns null whatever IsValid returned.
            if (this.LicenseKeyValidatorController.KeyInfo.IsNotNull())
            {
                Legislator.Security.Models.LicenseKeyInfo info = this.LicenseKeyValidatorController.KeyInfo;

                // The license type becomes its integer value and Version becomes its string form,
                // so the plug-in side gets plain values rather than the security model types.
                return new VELVENEX.Editor.Plugins.Core.Security.LicenseKeyInfo()
                {
                    ExpirationDate = info.ExpirationDate,
                    IsValid = valid,
                    Key = info.Key,
                    LicenseType = (int)info.Type,
                    TaxNumber = info.TaxNumber,
                    UserLimit = info.UserLimit,
                    Version = info.Version.ToString()
                };
            }

            return null;
        }
        /// <summary>
        /// Eksportuje dokument do pliku.
        /// </summary>
        /// <param name="formatExtension">Format (rozszerzenie) tworzonego pliku.</param>
        /// <param name="dir">Ścieżka katalogu, do którego zostanie utworzony plik.</param>
        /// <param name="fileNameWithoutExt">Nazwa pliku bez rozszerzenia. Domyślna nazwa pliku to: 'akt'.</param>
        /// <returns></returns>
        /// <remarks>
        /// Aktualnie dostępne formaty eksportu: HTML, ODT, DOC, DOCX, RTF, PDF, TXT
        /// </remarks>
        public string ExportCurrentDocument(string formatExtension, string dir = null, string fileNameWithoutExt = null)
        {
            EditorForm frm = this.GetCurrentEditorForm() as EditorForm;
            if (frm.IsNotNull())
            {
                // One leading dot is stripped, so ".pdf" and "pdf" lead to the same file names and
                // export format.
                if (formatExtension.StartsWith("."))
                {
                    formatExtension = formatExtension.Substring(1);
                }

                string aktFilePath;
                string exportFilePath;

                // With no directory given, a subfolder named by string.Empty.GenerateId() under
                // the configured temp directory is used; if the temp directory is also empty, dir
                // keeps the value the caller passed.
                if (string.IsNullOrEmpty(dir))
                {
                    string tempDirectory = GetDefaultTempDirectory();
                    if (!string.IsNullOrEmpty(tempDirectory))
                    {
                        dir = Path.Combine(tempDirectory.ToString(), string.Empty.GenerateId());
                    }
                }
                // The target directory is created when it does not exist yet, so the exporter can
                // write into it directly.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (string.IsNullOrEmpty(fileNameWithoutExt))
                {
                    fileNameWithoutExt = "akt";
                }

                // The code looks for the exported file under the fixed name akt.<extension>,
                // independent of fileNameWithoutExt; the second path is where that file ends up.
                aktFilePath = Path.Combine(dir, "akt." + formatExtension);
                exportFilePath = Path.Combine(dir, fileNameWithoutExt + "." + formatExtension);

                // When the form has no ExportFileHelper nothing is exported, and the result then
                // depends only on whether an akt file already exists in dir.
                if (frm.ExportFileHelper.IsNotNull())
                {
                    frm.ExportFileHelper.Export(formatExtension, dir);
                }

                // The rename happens only when the names differ, for example when
                // fileNameWithoutExt is "akt" nothing is moved. File.Move throws IOException when
                // the destination name already exists in that directory.
                if (File.Exists(aktFilePath))
                {
                    if (aktFilePath != exportFilePath)
                    {
                        File.Move(aktFilePath, exportFilePath);
                    }

                    return exportFilePath;
                }
            }

            return null;
        }
        /// <summary>
        /// Zwraca ścieżkę aktualnie otwartego dokumentu w formacie ZIPX.
        /// </summary>
        public string GetCurrentDocumentPath()
        {
            EditorForm frm = this.GetCurrentEditorForm() as EditorForm;
            if (frm.IsNotNull())
            {
                // The form's FileName is returned as is; with no open editor the result is null
                // rather than an empty string.
                return frm.FileName;
            }

            return null;
        }
        /// <summary>
        /// Wymusza całkowity zapis aktualnie otwartego dokuemntu w formacie ZIPX.
        /// </summary>
        public bool FullSaveCurrentDocument()
        {
            EditorForm frm = this.GetCurrentEditorForm() as EditorForm;
            if (frm.IsNotNull())
            {
                // A full save and a normal save differ only in the first argument to
                // EditorForm.Save; both return Save's result, or false when no editor is open.
                return frm.Save(true, true);
            }

            return false;
        }
        /// <summary>
        /// Zapisuje aktualnie otwartego dokuemntu w formacie ZIPX.
        /// </summary>
        public bool SaveCurrentDocument()
        {
            EditorForm frm = this.GetCurrentEditorForm() as EditorForm;
            if (frm.IsNotNull())
            {
                return frm.Save(false, true);
            }

            return false;
        }
        /// <summary>
        /// Dołacza tekst do bieżącego dokumentu.
        /// </summary>
        /// <param name="text"></param>
        public void InsertDocumentText(string text)
        {
            // Plain text is always appended at the end of the document by going through
            // AppendDocumentContent.
            this.AppendDocumentContent(text, DocumentContentType.Text, DocumentPositionType.DocumentEnd);
        }
        /// <summary>
        /// Dołacza całą zawartość (tekst lub plik) do bieżącego otwartego dokumentu.
        /// </summary>
        /// <param name="textOrFilePath"></param>
        /// <param name="contentType"></param>
        /// <param name="position"></param>
        public void AppendDocumentContent(string textOrFilePath, DocumentContentType contentType, DocumentPositionType position)
        {
            EditorForm frm = this.GetCurrentEditorForm() as EditorForm;
            if (frm.IsNotNull())
            {
                // With no open editor the call is silently ignored; otherwise the form decides how
                // to insert text or a file at the requested position.
                frm.AppendDocumentContent(textOrFilePath, contentType, position);
            }
        }
        /// <summary>
        /// Dołacza podziały dokumentu do bieżącego otwartego dokumentu.
        /// </summary>
        /// <param name="breakType"></param>
        /// <param name="landscape"></param>
        /// <param name="paperKind"></param>
        public void AppendDocumentBreak(DocumentBreakType breakType, DocumentPageKindType paperKind, bool landscape)
        {
            EditorForm frm = this.GetCurrentEditorForm() as EditorForm;
            // Both the editor form and its CurrentEditor must exist; otherwise nothing is
            // inserted.
            if (frm.IsNotNull() && frm.CurrentEditor.IsNotNull())
            {
                // Only SectionBreak uses paperKind and landscape; every other break type falls to
                // the else branch and inserts a page break.
                if (breakType == DocumentBreakType.SectionBreak)
                {
                    // A new section is inserted only when the editor has visible text; in an empty
                    // document no section is inserted, but the paper size and orientation below
                    // are still applied.
                    if (this.GetCurrentEditorText(frm.CurrentEditor).IsNotNullOrEmpty())
                    {
                        frm.CurrentEditor.InsertSection();
                    }

                    // The plug-in enum is converted to System.Drawing.Printing.PaperKind by value (its
                    // values are those of PaperKind).
                    PaperKind pk = (PaperKind)paperKind;
                    frm.SetPaperKind(pk);
                    // Orientation is set through an editor command after the paper kind, choosing
                    // landscape or portrait from the flag.
                    if (landscape)
                    {
                        frm.ExecuteCommand(EditorCommands.LandscapeOrientation);
                    }
                    else
                    {
                        frm.ExecuteCommand(EditorCommands.PortraitOrientation);
                    }
                }
                else
                {
                    // Any break type other than SectionBreak becomes a page break, ignoring the
                    // paper and orientation arguments.
                    frm.ExecuteCommand(EditorCommands.InsertPageBreak);
                }
            }
        }
        /// <summary>
        /// Zwraca czystą zawartość bieżącego dokumentu.
        /// </summary>
        private string GetCurrentEditorText(EditorControl CurrentEditor)
        {
            // The text counts as empty when nothing is left after removing escapes and white
            // characters and trimming; otherwise the original text is returned unchanged, not the
            // stripped form. A null editor also gives an empty string.
            if (CurrentEditor.IsNotNull())
            {
                string text = CurrentEditor.Text;
                if (text.RemoveEscapes().RemoveWhiteChars().TrimStartSpaces().Trim().IsNullOrEmpty())
                {
                    return string.Empty;
                }

                return text;
            }

            return string.Empty;
        }
        /// <summary>
        /// Pobiera informacje o podpisach z przekazanego dokumentu.
        /// </summary>
        public DigitalSignaturesInfo GetDigitalSignatureInfos(XElement document)
        {
            // A null document returns null; otherwise a DigitalSignatures object is built from the
            // XML and each signature in its collection is copied property by property into a new
            // DigitalSignatureInfo.
            if (document.IsNotNull())
            {
                DigitalSignatures signatures = new DigitalSignatures(document);

                // A document without signatures still yields an empty info object rather than
                // null.
                DigitalSignaturesInfo info = new DigitalSignaturesInfo();
                foreach (DigitalSignature signature in signatures.DigitalSignatureCollection)
                {
                    info.Add(new DigitalSignatureInfo()
                    {
                        Certificate = signature.Certificate,
                        CnSubjectName = signature.CnSubjectName,
                        CommitmentTypeIndication = signature.CommitmentTypeIndication,
                        DSSignatureElement = signature.DSSignatureElement,
                        Id = signature.Id,
                        IsCounterSignature = signature.IsCounterSignature,
                        ParentDSSignatureElement = signature.ParentDSSignatureElement,
                        SigningTime = signature.SigningTime,
                        WithoutDateAndNumber = signature.WithoutDateAndNumber,
                        X509IssuerName = signature.X509IssuerName,
                        X509SubjectName = signature.X509SubjectName
                    });
                }

                return info;
            }

            return null;
        }
        /// <summary>
        /// Aktualizuje datę i numer bieżącego dokumentu.
        /// </summary>
        public void ChangeDateAndNumber(string zipxFilePath, object metadata)
        {
            // Delegates to the static MetadataUpdater with the package path and the untyped
            // metadata object exactly as received.
            MetadataUpdater.UpdateDateAndNumber(zipxFilePath, metadata);
        }
        /// <summary>
        /// Tworzy dokument Word na podstawie przekazanego tekstu.
        /// </summary>
        public string CreateMagicWordDocument(string textToWrite)
        {
            // Returns the string produced by the Word controller's CreateWordBestiaDocument for
            // the given text.
            return this.WordController.CreateWordBestiaDocument(textToWrite);
        }
        /// <summary>
        /// Pokazuje formularz SOLLALOR.
        /// </summary>
        public Form ShowSollalorForm(bool modal)
        {
            IRibbonMainForm frm = FormExtensions.MainForm<IRibbonMainForm>(string.Empty);
            // The main ribbon form is passed to the publishing controller along with the modal
            // flag, and the form it returns is handed back to the caller.
            return this.PublishingInSollalorController.ShowSollalorMainForm(frm, modal);
        }
        /// <summary>
        /// Tworzy nową nowelizację.
        /// </summary>
        public string CreateNewAmendment()
        {
            // Creating an amendment needs both a valid Premium key and a successful SOLLALOR login with
            // a live services connection. Otherwise the method returns null without trying.
            if (this.IsValidPremiumLicenseKey() && this.LoginToSollalorApi())
            {
                using (ZalnolioController ctrl = new ZalnolioController())
                {
                    // Events left on the ZALNOLIO controller are cleared before use.
                    ctrl.ClearEvents();

                    string workCopyFilePath = ctrl.CreateNewAmendment(null);
                    // The work copy path is returned only if it is non-empty and the file exists
                    // on disk; otherwise the controller is disposed by the using block and null is
                    // returned.
                    if (!string.IsNullOrEmpty(workCopyFilePath) && File.Exists(workCopyFilePath))
                    {
                        return workCopyFilePath;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Tworzy nową nowelizację techniczą.
        /// </summary>
        public string CreateNewTechnicalAmendment()
        {
            // The && short-circuits, so LoginToSollalorApi and its login attempt run only after
            // the Premium key has been found valid; the same order holds in all three creation
            // methods.
            if (this.IsValidPremiumLicenseKey() && this.LoginToSollalorApi())
            {
                using (ZalnolioController ctrl = new ZalnolioController())
                {
                    ctrl.ClearEvents();

                    // Same flow as CreateNewAmendment, but the controller is asked for a technical
                    // amendment; null is passed as the argument.
                    string workCopyFilePath = ctrl.CreateNewTechnicalAmendment(null);
                    if (!string.IsNullOrEmpty(workCopyFilePath) && File.Exists(workCopyFilePath))
                    {
                        return workCopyFilePath;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Tworzy nową konsolidację.
        /// </summary>
        public string CreateNewConsolidation()
        {
            if (this.IsValidPremiumLicenseKey() && this.LoginToSollalorApi())
            {
                using (ZalnolioController ctrl = new ZalnolioController())
                {
                    ctrl.ClearEvents();

                    // Same flow again with CreateConsolidation; a missing or empty work copy path
                    // gives null.
                    string workCopyFilePath = ctrl.CreateConsolidation(null);
                    if (!string.IsNullOrEmpty(workCopyFilePath) && File.Exists(workCopyFilePath))
                    {
                        return workCopyFilePath;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Tworzy nowy dokument na podstawie pliku XML.
        /// </summary>
        public object CreateDocumentBasedOnXmlFile(string xmlFilePath, string zipxFilePath)
        {
            // A missing XML file throws a plain Exception before any InternalFileCreator is
            // created.
            if (!xmlFilePath.FileExists())
            {
                throw new Exception("Nie znaleziono wskazanego pliku XML!");
            }

            using (InternalFileCreator fileCreator = new InternalFileCreator(this.ZipxConfigurationController))
            {
                // The creator is disposed when the using block ends, after ImportXml has returned
                // its result.
                return fileCreator.ImportXml(xmlFilePath, zipxFilePath);
            }
        }
        /// <summary>
        /// Tworzy nowy dokument na podstawie pliku RTF.
        /// </summary>
        public XElement CreateXmlBasedOnRtfFile(string rtfFilePath, ILegalActMetadata metadata)
        {
            if (!rtfFilePath.FileExists())
            {
                throw new Exception("Nie znaleziono wskazanego pliku RTF!");
            }

            // The extension test is case-insensitive. For an .xml input the RTF text is taken from
            // the first descendant element whose local name is RTF, ignoring namespaces.
            if (rtfFilePath.ToLower().EndsWith(".xml")) // pobranie RTF z pliku XML Bestii!
            {
                IEnumerable<XElement> rtf = XElement.Load(rtfFilePath).Descendants().Where(x => x.Name.LocalName == "RTF");
                // An XML file without any RTF element throws, and no file is written.
                if (rtf.Count() > 0)
                {
                    rtfFilePath = Path.Combine(Path.GetDirectoryName(rtfFilePath), Path.GetFileNameWithoutExtension(rtfFilePath) + ".rtf");
                    // Encoding.Default is the system ANSI code page on .NET Framework, so the RTF
                    // text is written with that code page.
                    File.WriteAllText(rtfFilePath, (rtf.First().Value), Encoding.Default);
                }
                else
                {
                    throw new Exception("Wskazany plik XML nie jest plikiem programu Bestia!");
                }
            }

            XElement xml = null;
            // The default ZIPX settings supply the Mark; when metadata is null the Mark keeps its
            // default values and only the paragraph flags below are changed.
            IZipxConfiguration conf = this.ZipxConfigurationController.GetDefaultSettings();
            if (metadata.IsNotNull())
            {
                Mark mark = conf.Mark;

                // Status is matched by enum description, while the act type on the next lines is
                // matched by enum value, so the metadata strings must follow those two
                // conventions.
                mark.Status = metadata.Status.GetEnumByDescription<LegalActStatus>();
                if (mark.FullTitle.IsNull())
                {
                    mark.FullTitle = new MarkFullTitle();
                }

                // The full title is hidden in the generated document; date and type come straight
                // from the metadata.
                mark.FullTitle.Visible = false;
                mark.FullTitle.Type = metadata.Type.GetEnumByValue<LegalActType>();
                mark.FullTitle.Date = metadata.Date;

                if (mark.FullTitle.Numbers.IsNull())
                {
                    mark.FullTitle.Numbers = new MarkNumbers();
                }
                // An existing Journal number is overwritten in place; only when there is none is a
                // new Journal entry added, so the number is not duplicated.
                MarkNumber number = mark.FullTitle.Numbers.GetNumber(MarkNumberType.Journal);
                if (number.IsNotNull())
                {
                    number.Number = metadata.Number;
                }
                else
                {
                    mark.FullTitle.Numbers.Add(MarkNumberType.Journal, metadata.Number);
                }

                if (mark.FullTitle.LegislativeBodies.IsNull())
                {
                    mark.FullTitle.LegislativeBodies = new MarkLegislativeBodies();
                }
                // Legislative bodies from the defaults are removed and replaced by the metadata
                // authors in their order; an empty author list leaves none.
                mark.FullTitle.LegislativeBodies.Clear();
                foreach (ILegalActAuthor author in metadata.Authors)
                {
                    mark.FullTitle.LegislativeBodies.Add(author.NameNominative, author.NameGenetive);
                }

                mark.FullTitle.Title = metadata.Title;
            }
            // Paragraphs in the body and in attachments are allowed whether or not metadata was
            // given.
            conf.Settings.AllowParagraphs = true;
            conf.Settings.AllowAttachmentsParagraphs = true;
            // The RTF is loaded into an editor control built from this configuration, and its XML
            // is taken before the control is disposed; GetXml is called with false.
            using (EditorControl ctrl = new EditorControl(conf, InternalRelationType.Bestia))
            {
                ctrl.LoadDocument(rtfFilePath, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                xml = ctrl.GetXml(false);
            }

            return xml;
        }
        /// <summary>
        /// Zwaraca listę dostępnych typów aktów prawnych.
        /// </summary>
        public IEnumerable<string> GetLegalActTypes()
        {
            return LegalActTypeExtensions.GetLegalActTypeNames();
        }
        /// <summary>
        /// Zwraca listę autorów aktów prawnych.
        /// </summary>
        public IEnumerable<ILegalActAuthor> GetAuthors()
        {
            // Each configured legislative body becomes a LegalActAuthor with its genitive and
            // nominative names and IsDefault flag, in configuration order.
            List<ILegalActAuthor> list = new List<ILegalActAuthor>();
            foreach (LegislativeBodyData authorData in this.ConfigFileController.ConfigFile.LegislativeBodies)
            {
                list.Add(new LegalActAuthor()
                {
                    NameGenetive = authorData.NameGenitive,
                    NameNominative = authorData.NameNominative,
                    IsDefault = authorData.IsDefault
                });
            }

            return list;
        }
        /// <summary>
        /// Tworzy plik akt prawnych ZIPX i zapisuje go we wskazanej lokalizacji.
        /// </summary>
        public object CreateDocument(string destinationFilePath)
        {
            bool status = false;
            // The configuration form is shown; a null result or a result without a Mark makes the
            // method return null.
            IZipxConfiguration configuration = ZipxConfigurationForm.ShowConfiguration(null, false, ref status);
            if (configuration.IsNotNull() && configuration.Mark.IsNotNull())
            {
                // The package is created from the Mark alone; after its internal files are created
                // it is copied to destinationFilePath when it has a path. The returned object is
                // the controller of the created package, not of the copy.
                IZipxFileController file = ZipxFileController.Create(configuration.Mark);
                if (file.IsNotNull())
                {
                    configuration.AddToZipx(file); // dodaj tworzony plik KONF do ZIPX

                    new InternalFileCreator(this.ZipxConfigurationController).CreateInternalFiles(file);
                    if (file.FilePath.IsNotNullOrEmpty())
                    {
                        file.FilePath.FileCopy(destinationFilePath);
                    }

                    return file;
                }
            }

            return null;
        }
        /// <summary>
        /// Tworzy plik ZIPX na podstawie przekazanych metadanych i zapisuje go we wskazanej lokalizacji.
        /// </summary>
        public object CreateDocument(string destinationFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title)
        {
            // The type string is matched by element name, status is fixed to A1 and true is passed
            // as the last constructor argument; author must not be null because both its names are
            // read here.
            Mark mark = new Mark(legalActType.GetEnumByElementName<LegalActType>(), LegalActStatus.A1, date, number, author.NameNominative, author.NameGenetive, title, true);
            if (mark.IsNotNull())
            {
                // Unlike the overload above, the package is created directly at
                // destinationFilePath, so no copy step follows.
                IZipxFileController file = ZipxFileController.Create(mark, destinationFilePath);
                if (file.IsNotNull())
                {
                    new InternalFileCreator(this.ZipxConfigurationController).CreateInternalFiles(file);

                    return file;
                }
            }

            return null;
        }
        /// <summary>
        /// Klonuje istniejący plik ZIPX do wskazanej lokalizacji.
        /// </summary>
        public string CreateDocumentFromExisting(string sourceFilePath, string destinationFilePath)
        {
            // With no source path, a file dialog filtered to *.zipx opens in the configured
            // default directory; cancelling it returns null. Both branches end in
            // _CreateNewFromExisting with the chosen path.
            if (sourceFilePath.IsNullOrEmpty())
            {
                using (OpenFileDialog fileDialog = new OpenFileDialog()
                       {
                           InitialDirectory = this.ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value,
                           Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx"
                       })
                {
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        return this._CreateNewFromExisting(fileDialog.FileName, destinationFilePath);
                    }
                }
            }
            else
            {
                return this._CreateNewFromExisting(sourceFilePath, destinationFilePath);
            }

            return null;
        }
        /// <summary>
        /// Tworzy wniosek SOLLALOR.
        /// </summary>
        public void CreateRequest(params string[] zipxFilePaths)
        {
            // The paths are passed unchanged to the wizard; calling with no arguments passes an
            // empty array.
            this.UpeWizardController.ShowUpeWizard(zipxFilePaths);
        }
        /// <summary>
        /// Otwiera wniosek SOLLALOR w edytorze.
        /// </summary>
        public void OpenRequest(string requestFilePath)
        {
            this.UpeWizardController.OpenRequestWizard(requestFilePath);
        }

        #endregion

        #region Skin

        /// <summary>
        /// Inicjalizuje skórki na podstawie wartości w pliku konfiguracyjnym.
        /// </summary>
        public void InitializeSkins()
        {
            // Applies the skin named in the configuration through SetSkinStyle, so the one-time
            // form-skin enabling also happens here.
            this.SetSkinStyle(this.ConfigFileController.ConfigFile.Register.Skin);
        }
        /// <summary>
        /// Pobiera nazwę wybranej skórki w ustawieniach.
        /// </summary>
        /// <returns></returns>
        public string GetSkin()
        {
            return this.ConfigFileController.ConfigFile.Register.Skin;
        }
        /// <summary>
        /// Zwraca listę nazw dostępnych skórek.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetSkins()
        {
            // Collects the name of every skin registered with SkinManager.Default, in its
            // enumeration order.
            List<string> skins = new List<string>();
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                skins.Add(skin.SkinName);
            }

            return skins;
        }
        /// <summary>
        /// Ustawia globalnie nazwę skórki.
        /// </summary>
        public void SetSkinStyle(string style)
        {
            // EnableFormSkins is called only on the first SetSkinStyle call of this instance;
            // later calls only change the style name.
            if (!this.ApiEnabledFormSkins)
            {
                SkinManager.EnableFormSkins();
                this.ApiEnabledFormSkins = true;
            }

            // The style is set globally on UserLookAndFeel.Default, so every form using the
            // default look and feel changes.
            UserLookAndFeel.Default.SetSkinStyle(style);
        }

        #endregion

        #region WordApi

        /// <summary>
        /// Tworzy edytor.
        /// </summary>
        /// <param name="zipxFilePath"></param>
        public Form CreateEditor(string zipxFilePath)
        {
            // A missing file throws FileNotFoundException carrying the path, before the editor
            // controller is involved.
            if (!File.Exists(zipxFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku ZIPX!", zipxFilePath);
            }

            // The path is passed by reference, so the editor controller may change the local copy;
            // the caller's string is not affected.
            return this.OpenFileController.EditorController.OpenLegalActFromFile(ref zipxFilePath);
        }
        /// <summary>
        /// Otwiera plik zipx we wskazanym formularzu.
        /// </summary>
        /// <param name="editorForm"></param>
        /// <param name="zipxFilePath"></param>
        public void OpenFile(Form editorForm, string zipxFilePath)
        {
            if (!File.Exists(zipxFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku ZIPX!", zipxFilePath);
            }

            // A form that is null or not an EditorForm is ignored silently, but only after the
            // file existence check has passed.
            if (editorForm.IsNotNull() && editorForm is EditorForm)
            {
                (editorForm as EditorForm).OpenFile(zipxFilePath);
            }
        }
        /// <summary>
        /// Publikuje wskazany plik ZIPX w SOLLALOR.
        /// </summary>
        public void PublishInSOLLALOR(string zipxFilePath, bool modal)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // The file check comes first; the main ribbon form is then used as the parent of the
            // publishing flow together with the modal flag.
            IRibbonMainForm parent = FormExtensions.MainForm<IRibbonMainForm>(string.Empty);
            this.PublishingInSollalorController.PublishInSollalor(zipxFilePath, parent, modal);
        }
        /// <summary>
        /// Dołanacza do pliku zipx wskazany plik w customFolder.
        /// </summary>
        public void AppendFile(string zipxFilePath, string filePath, string customFolder)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }
            if (!filePath.FileExists())
            {
                throw new FileNotFoundException("Plik, który ma zostać dołączony do ZIPX nie istnieje!");
            }

            // Example: customFolder "Additional" and filePath dir\notatka.pdf give the internal
            // path Additional\notatka.pdf; a null customFolder formats as empty and gives
            // \notatka.pdf. The package is opened in a using block and disposed after Save, which
            // receives true as its third argument.
            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                string internalPath = string.Format("{0}\\{1}", customFolder, Path.GetFileName(filePath));
                file.Save(new ZipxFileInfo(internalPath), filePath, true);
            }
        }

        /// <summary>
        /// Kopiuje plik konfiguracyjny dla aplikacji hostującej do ustawień Legislatora.
        /// </summary>
        public void CopyConfigFile(string configFilePath)
        {
            // The default configuration directory is created first, even when the argument turns
            // out to be empty.
            ConfigFileController.DefaultDirectory.DirectoryCreate();

            if (configFilePath.IsNullOrEmpty())
            {
                throw new ArgumentNullException(configFilePath, "Nie przekazano parametru configFilePath!");
            }
            // The given file is loaded as the active configuration only when none is loaded yet
            // and the file exists.
            if (this.ConfigFileController.ConfigFile.IsNull() && configFilePath.FileExists())
            {
                this.ConfigFileController.LoadConfigFile(configFilePath);
            }

            // When the given file is not the active one, it is read as a new configuration and the
            // user's personal settings from the active one are carried over, but only those that
            // are set: login, skin, proxy defined in the application, simple signing certificate,
            // publishing settings and editor user details. Everything else comes from the given
            // file.
            if (!configFilePath.Equals(this.ConfigFileController.ConfigFile.FilePath))
            {
                ConfigFile configFile = new ConfigFile(configFilePath);

                if (this.ConfigFileController.ConfigFile.UpeLogin.Login.IsNotNullOrEmpty())
                {
                    configFile.UpeLogin = this.ConfigFileController.ConfigFile.UpeLogin;
                }
                if (this.ConfigFileController.ConfigFile.Register.Skin.IsNotNullOrEmpty())
                {
                    configFile.Register.Skin = this.ConfigFileController.ConfigFile.Register.Skin;
                }
                // The proxy is copied as a whole, and only when its credentials type is
                // DefinedInApplication.
                if (this.ConfigFileController.ConfigFile.Proxy.CredentialsType == Solmeren.CommonClasses.Networking.ProxyCredentialsType.DefinedInApplication)
                {
                    configFile.Proxy = this.ConfigFileController.ConfigFile.Proxy;
                }
                if (this.ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningCertificate.IsNotNullOrEmpty())
                {
                    configFile.Administrative.SimpleSigning = this.ConfigFileController.ConfigFile.Administrative.SimpleSigning;
                }
                if (this.ConfigFileController.ConfigFile.SollalorSettings.SollalorLogin.IsNotNullOrEmpty())
                {
                    configFile.SollalorSettings = this.ConfigFileController.ConfigFile.SollalorSettings;
                }
                if (this.ConfigFileController.ConfigFile.EditorSettings.UserOrganizationalUnit.IsNotNullOrEmpty())
                {
                    configFile.EditorSettings.UserOrganizationalUnit = this.ConfigFileController.ConfigFile.EditorSettings.UserOrganizationalUnit;
                }
                if (this.ConfigFileController.ConfigFile.EditorSettings.UserName.IsNotNullOrEmpty())
                {
                    configFile.EditorSettings.UserName = this.ConfigFileController.ConfigFile.EditorSettings.UserName;
                }
                if (this.ConfigFileController.ConfigFile.EditorSettings.Initials.IsNotNullOrEmpty())
                {
                    configFile.EditorSettings.Initials = this.ConfigFileController.ConfigFile.EditorSettings.Initials;
                }
                if (this.ConfigFileController.ConfigFile.EditorSettings.UserFunction.IsNotNullOrEmpty())
                {
                    configFile.EditorSettings.UserFunction = this.ConfigFileController.ConfigFile.EditorSettings.UserFunction;
                }
                if (this.ConfigFileController.ConfigFile.EditorSettings.UserPhone.IsNotNullOrEmpty())
                {
                    configFile.EditorSettings.UserPhone = this.ConfigFileController.ConfigFile.EditorSettings.UserPhone;
                }

                // The merged configuration replaces the active file's path, or
                // Legislator.Data.conf in the default directory when the active configuration has
                // no path, and is then reloaded.
                string filePath = this.ConfigFileController.ConfigFile.FilePath;
                if (filePath.IsNullOrEmpty())
                {
                    filePath = Path.Combine(this.ConfigFileController.DefaultDirectory, "Legislator.Data.conf");
                }
                configFile.SaveAs(filePath);

                // LoadConfigFile is called without arguments after the save, so later reads
                // through ConfigFileController see the merged values.
                this.ConfigFileController.LoadConfigFile();
            }
            else
            {
                // kopiowanie do domyślnej lokalizacji, jeśli nie istnieje
                string filePath = this.ConfigFileController.GetDefaultFilePath();
                // When the given file is already the active one, it is only saved to the default
                // file path if no file exists there yet, followed by a reload; otherwise nothing
                // changes.
                if (!filePath.FileExists())
                {
                    this.ConfigFileController.ConfigFile.SaveAs(filePath);
                    this.ConfigFileController.LoadConfigFile();
                }
            }
        }
        /// <summary>
        /// Loguje do API SOLLALOR.
        /// </summary>
        private bool LoginToSollalorApi()
        {
            // LogIn runs first and IsConnected is checked only after it succeeds; both must be
            // true, so a successful login without a live services connection still returns false.
            if (this.SollalorLoginValidatorController.LogIn() && VELVENEX.Editor.Services.ServicesProvider.Instance.IsConnected)
            {
                return true;
            }

            return false;
        }

        #endregion
        /// <summary>
        /// Sprawdza czy wersja programu jest darmowa.
        /// </summary>
        public bool IsFreeVersion()
        {
            // Returns the IsFreeVersion flag from the configuration's Register section.
            return this.ConfigFileController.ConfigFile.Register.IsFreeVersion;
        }

        /// <summary>
        /// Sprawdza czy wersja jest w trybie Demo.
        /// </summary>
        public bool IsDemoVersion()
        {
            char demoKeyChar = '8';

            // True only for a non-free version whose Standard key has more than three characters
            // and whose fourth character (index 3) is '8'. Example: a key with '8' at index 3
            // gives true, and a three-character key gives false through the length check before it
            // is indexed.
            return !this.IsFreeVersion() && ConfigFileController.ConfigFile.StandardKey.Key.IsNotNullOrEmpty() && ConfigFileController.ConfigFile.StandardKey.Key.Length > 3 && ConfigFileController.ConfigFile.StandardKey.Key[3] == demoKeyChar;
        }

        #region Append / Remove Zipx file

        /// <summary>
        /// Dołacza do pliku zipx wskazany plik w nowym, zabezpieczonym folderze Additional.
        /// Metoda zwraca nazwę pliku w Additional.
        /// </summary>
        public string AppendAdditionalFile(string zipxFilePath, string additionFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }
            if (!additionFilePath.FileExists())
            {
                throw new FileNotFoundException("Plik, który ma zostać dołączony do ZIPX nie istnieje!");
            }

            // The returned name is a generated id, an underscore and the source file name with
            // Polish characters replaced and spaces turned into underscores, e.g. "moj plik.pdf"
            // becomes "<id>_moj_plik.pdf".
            string internalPath = string.Empty.GenerateId() + "_" + Path.GetFileName(additionFilePath).ReplacePolishChars().Replace(" ", "_");
            // The file itself is stored through AppendFile into the Additional folder, which
            // repeats the existence checks and builds its own internal path from the source file
            // name.
            this.AppendFile(zipxFilePath, additionFilePath, "Additional");

            return internalPath;
        }
        /// <summary>
        /// Usuwa załącznik z pliku zipx.
        /// </summary>
        public bool RemoveAdditionalFile(string zipxFilePath, string additionFileName)
        {
            // The Additional/ prefix is added unless the name already contains it, so both "x.pdf"
            // and "Additional/x.pdf" remove the same entry; the method returns true whenever
            // RemoveFile returns without throwing.
            if (additionFileName.Contains("Additional/"))
            {
                this.RemoveFile(zipxFilePath, additionFileName);
            }
            else
            {
                this.RemoveFile(zipxFilePath, "Additional/" + additionFileName);
            }

            return true;
        }
        /// <summary>
        /// Metoda wymusza zapis osadzonej okładki w pliku zipx.
        /// </summary>
        public void SetMarkInfo(string zipxFilePath, MarkInfo info)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }
            // The null check on info comes after the file check, so a missing package is reported
            // first.
            if (info.IsNull())
            {
                throw new ArgumentNullException("info");
            }

            // A fresh configuration is loaded from the package, its Mark is overwritten from info,
            // and the whole configuration is written back with AddToZipx; Mark fields not listed
            // here keep the values loaded from the package.
            IZipxConfiguration config = this.ZipxConfigurationController.CreateZipxConf();
            config.LoadConfigurationFromZipx(zipxFilePath, null);

            config.Mark.Id = info.Id;
            config.Mark.IsFrozen = info.IsFrozen;
            config.Mark.IsSigned = info.IsSigned;
            config.Mark.IsSignedPartial = info.IsSignedPartial;
            // Status is converted by numeric value from the plug-in enum, and number types are
            // cast from int below, so both sides must share the same numeric values.
            config.Mark.Status = (LegalActStatus)info.Status;
            config.Mark.SollalorLegalActId = info.SollalorLegalActId;
            config.Mark.SollalorLegalActGuid = info.SollalorLegalActGuid;
            config.Mark.WordDirectory = info.WordDirectory;
            // The title type string is parsed with GetEnumByValue; info.FullTitle must not be null
            // since it is read here.
            config.Mark.FullTitle.Type = info.FullTitle.Type.GetEnumByValue<LegalActType>();
            config.Mark.FullTitle.Date = info.FullTitle.Date;
            config.Mark.FullTitle.Visible = info.FullTitle.Visible;
            config.Mark.FullTitle.Title = info.FullTitle.Title;
            // Legislative bodies and numbers are cleared and refilled from info, so entries not
            // present in info are removed from the package.
            config.Mark.FullTitle.LegislativeBodies.Clear();
            foreach (LegislativeBodyInfo li in info.FullTitle.LegislativeBodies)
            {
                config.Mark.FullTitle.LegislativeBodies.Add(li.Nominative, li.Genetive);
            }
            config.Mark.FullTitle.Numbers.Clear();
            foreach (MarkNumberInfo ni in info.FullTitle.Numbers)
            {
                config.Mark.FullTitle.Numbers.Add((MarkNumberType)ni.Type, ni.Number);
            }
            // The tracking mode is stored in the UnitTrackingChanges section rather than in the
            // Mark.
            config.UnitTrackingChanges.TrackingChangesMode = info.TrackingChangesMode;

            config.AddToZipx(zipxFilePath);
        }
        /// <summary>
        /// Metoda zwraca obiekt okładki osadzonej w pliku zipx.
        /// </summary>
        public MarkInfo GetMarkInfo(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // Reads the package configuration and copies its Mark into a new MarkInfo; status is
            // converted by numeric value and the title type is given both as its enum name and as
            // its description.
            IZipxConfiguration config = this.ZipxConfigurationController.CreateZipxConf();
            config.LoadConfigurationFromZipx(zipxFilePath, null);

            MarkInfo info = new MarkInfo()
            {
                SollalorLegalActGuid = config.Mark.SollalorLegalActGuid,
                SollalorLegalActId = config.Mark.SollalorLegalActId,
                Id = config.Mark.Id,
                IsFrozen = config.Mark.IsFrozen,
                IsSigned = config.Mark.IsSigned,
                IsSignedPartial = config.Mark.IsSignedPartial,
                Status = (VELVENEX.Editor.Plugins.Core.API.LegalActStatus)config.Mark.Status,
                TrackingChangesMode = config.UnitTrackingChanges.TrackingChangesMode,
                WordDirectory = config.Mark.WordDirectory,
                FullTitle = new MarkFullTitleInfo()
                {
                    Date = config.Mark.FullTitle.Date,
                    Title = config.Mark.FullTitle.Title,
                    Type = config.Mark.FullTitle.Type.ToString(),
                    TypeText = config.Mark.FullTitle.Type.GetDescription(),
                    Visible = config.Mark.FullTitle.Visible,
                    LegislativeBodies = new List<LegislativeBodyInfo>(),
                    Numbers = new List<MarkNumberInfo>()
                }
            };

            // Legislative bodies and numbers are copied in the order the Mark holds them; number
            // types become their integer values.
            foreach (MarkLegislativeBody info1 in config.Mark.FullTitle.LegislativeBodies)
            {
                info.FullTitle.LegislativeBodies.Add(new LegislativeBodyInfo()
                {
                    Genetive = info1.Genetive,
                    Nominative = info1.Nominative
                });
            }

            foreach (MarkNumber number in config.Mark.FullTitle.Numbers)
            {
                info.FullTitle.Numbers.Add(new MarkNumberInfo()
                {
                    Number = number.Number,
                    Type = (int)number.Type
                });
            }

            return info;
        }
        /// <summary>
        /// Odblokowuje plik osadzony w ZIPX, podpisany przez SimpleSigning.
        /// </summary>
        public bool UnBlockDocument(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // Delegates to SignZipxController after the file check and returns its result.
            return SignZipxController.UnBlockZipx(zipxFilePath);
        }
        /// <summary>
        /// Blokuje plik osadzony w ZIPX, podpisany przez SimpleSigning.
        /// </summary>
        public bool BlockDocument(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // Calls BlockZipxAPI with false as the second argument and returns its result.
            return SignZipxController.BlockZipxAPI(zipxFilePath, false);
        }

        /// <summary>
        /// Podpisuje plik ZIPX.
        /// </summary>
        /// <param name="zipxFilePath">Ścieżka pliku ZIPX, który ma zostać podpisany.</param>
        /// <param name="counterSign"><b>True</b> - podpis bez daty i numeru, <b>False</b> - normalny podpis podmiotowy (wymagany na innym stanowisku).</param>
        public bool Sign(string zipxFilePath, bool counterSign = false)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // Signing runs in a separate signer executable taken from the application directory;
            // the x86 build is chosen when SignInSeparatedProcessx86 is set in the configuration.
            string legislatorDirectory = this.ConfigFileController.ConfigFile.Register.ApplicationPath;

            IZipxConfiguration config = this.ZipxConfigurationController.CreateZipxConf();
            config.LoadConfigurationFromZipx(zipxFilePath, null);

            string signerPath = this.ConfigFileController.ConfigFile.Administrative.SignInSeparatedProcessx86 ? Path.Combine(legislatorDirectory, "VELVENEX.ZipxSigner.UI.x86.exe") : Path.Combine(legislatorDirectory, "VELVENEX.ZipxSigner.UI.exe");
            if (signerPath.FileExists())
            {
                Process item = new Process();
                item.StartInfo = new ProcessStartInfo(signerPath);
                // Example: counterSign false gives the arguments "<zipx path>" "False", since the
                // bool is converted to its string form when concatenated.
                item.StartInfo.Arguments = "\"" + zipxFilePath + "\" \"" + counterSign + "\"";

                item.Start();
                // WaitForExit has no timeout, so the calling thread blocks until the signer
                // closes.
                item.WaitForExit();

                // Exit code 0 maps to true and any other code to false; a missing signer
                // executable also gives false, without an exception.
                if (item.ExitCode != 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Signs with counterSign set to true, which per Sign's parameter notes is the signature
        /// without date and number.
        /// </summary>
        public bool SignWithoutDateAndNumber(string zipxFilePath)
        {
            return Sign(zipxFilePath, true);
        }

        /// <summary>
        /// Runs the same signer executable with the -pades switch, the date and the PDF path; exit
        /// code 0 means success and a missing executable gives false.
        /// </summary>
        public bool SignPdfPades(DateTime padesDate, string pdfFilePath)
        {
            if (!pdfFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik PDF nie istnieje!");
            }

            string legislatorDirectory = this.ConfigFileController.ConfigFile.Register.ApplicationPath;

            string signerPath = this.ConfigFileController.ConfigFile.Administrative.SignInSeparatedProcessx86 ? Path.Combine(legislatorDirectory, "VELVENEX.ZipxSigner.UI.x86.exe") : Path.Combine(legislatorDirectory, "VELVENEX.ZipxSigner.UI.exe");
            if (signerPath.FileExists())
            {
                Process item = new Process();
                item.StartInfo = new ProcessStartInfo(signerPath);
                // DateTime.ToString() without arguments uses the current culture's format, so the
                // date reaches the signer in that format.
                item.StartInfo.Arguments = "-pades \"" + padesDate.ToString() + "\" \"" + pdfFilePath + "\"";

                item.Start();
                item.WaitForExit();

                if (item.ExitCode != 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Waliduje podpisy pliku ZIPX.
        /// </summary>
        /// <param name="zipxFilePath">Ścieżka pliku ZIPX, który zawiera podpisy do zwalidowania.</param>
        public bool VerifySignatures(string zipxFilePath)
        {
            // Runs the signer with the -verify switch; false covers both a nonzero exit code and a
            // missing signer executable, so the result does not tell them apart.
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            string legislatorDirectory = this.ConfigFileController.ConfigFile.Register.ApplicationPath;

            string signerPath = this.ConfigFileController.ConfigFile.Administrative.SignInSeparatedProcessx86 ? Path.Combine(legislatorDirectory, "VELVENEX.ZipxSigner.UI.x86.exe") : Path.Combine(legislatorDirectory, "VELVENEX.ZipxSigner.UI.exe");
            if (signerPath.FileExists())
            {
                Process item = new Process();
                item.StartInfo = new ProcessStartInfo(signerPath);
                item.StartInfo.Arguments = "-verify \"" + zipxFilePath + "\"";

                item.Start();
                item.WaitForExit();

                if (item.ExitCode != 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Pokazuje informacje o podpisach w pliku zipx.
        /// </summary>
        /// <param name="zipxFilePath">Ścieżka pliku ZIPX, który zawiera podpisy.</param>
        public void ShowSignatureInfo(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // Shows the signatures through DigitalSignaturesHelper once the file check has passed.
            DigitalSignaturesHelper.ShowSignatures(zipxFilePath);
        }

        #endregion

        /// <summary>
        /// Pobiera flagę czy wykorzystać nowy silnik tworzenia dokumentu przygotowany przez JALTAVEL (Magic).
        /// </summary>
        public bool GetJaltavelMagicEnabled()
        {
            try
            {
                // The flag is read from the UsePlugin child of the root element of an XML file
                // under the user's local application data folder; a missing file gives false.
                string docBuilderConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\VELVENEX.Editor.Jaltavel.DocBuilder.xml");
                if (File.Exists(docBuilderConfigFilePath))
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case; a missing element,
                    // another value or an unreadable file throws, and the empty catch turns that
                    // into false.
                    return Convert.ToBoolean(XElement.Load(docBuilderConfigFilePath).Element("UsePlugin").Value);
                }
            }
            catch
            {
            }

            return false;
        }

        #region DocumentPipeline

        /// <summary>
        /// Metoda tworzy plik PDF na podstawie przekazanego pliku zipx.
        /// </summary>
        /// <param name="zipxFilePath">Ścieżka pliku ZIPX do przetworzenia w PDF.</param>
        /// <param name="addPdfToZipx">Parametr przekazywany przy zapisie utworzonego pliku PDF w pliku zipx.</param>
        public string CreatePdfFile(string zipxFilePath, bool addPdfToZipx)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // otworzenie pliku ZIPX
            IZipxFileController file = ZipxFileController.Open(zipxFilePath);

            // konwersja do PDF
            string pdfFilePath = Path.Combine(this.ConfigFileController.TempDirectory, string.Empty.GenerateId() + ".pdf");
            // The PDF is written to a uniquely named file in the configured temp directory; if the
            // converter produces no file, null is returned and nothing is saved to the package.
            ControllerLegislator.CreatePdfFile(file, pdfFilePath);

            if (!pdfFilePath.FileExists())
            {
                return null;
            }

            // zapis w ZIPX
            file.Save(ZipxFiles.PDF, pdfFilePath, addPdfToZipx);

            // The PDF is saved into the package under ZipxFiles.PDF with addPdfToZipx as the flag,
            // and the temp file path is returned; the temp file stays on disk.
            return pdfFilePath;
        }

        /// <summary>
        /// Metoda tworzy plik JPG pierwszej strony dokumentu na podstawie przekazanego pliku DOCX.
        /// </summary>
        /// <param name="docxFilePath">Ścieżka pliku DOCX.</param>
        /// <param name="jpgFilePath">Ścieżka pliku jpg do utworzenia.</param>
        public bool CreateFirstPageJpgImage(string docxFilePath, string jpgFilePath)
        {
            // Delegates to ControllerLegislator and returns its result.
            return ControllerLegislator.CreateFirstPageJpgImage(docxFilePath, jpgFilePath);
        }

        #endregion

        /// <summary>
        /// Metoda wywoływana z wtyczki Word przy zapisie dokumentu.
        /// </summary>
        public void OnWordDocumentSave(object legislatorInfo, object attributes, bool autoSave)
        {
            // The untyped arguments are converted with as, so an argument of another type reaches
            // the Word controller as null instead of throwing here.
            this.WordController.OnWordDocumentSave(legislatorInfo as LegislatorInfo, attributes as List<IDocGroupAttribute>, autoSave);
        }

        /// <summary>
        /// Zapisuje plik edytora *.zipx.editor.
        /// </summary>
        public void SaveZipxEditorFile(string zipxFilePath, bool isFinished, bool isClosed)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // A new ZipxEditorFileService is created for each call; only the package's existence
            // is checked beforehand.
            new ZipxEditorFileService().SaveZipxEditorFile(zipxFilePath, isFinished, isClosed);
        }

        /// <summary>
        /// Sprawdza czy plik istnieje w wewnętrznej ścieżce pliku ZIPX.
        /// </summary>
        public bool FileExistsInArchive(string zipFilePath, string internalPath)
        {
            if (!zipFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIP nie istnieje!");
            }

            // These archive methods check only that the outer file exists; whether internalPath
            // exists inside it is left to ArchiveHelper.
            return ArchiveHelper.FileExists(zipFilePath, internalPath);
        }
        /// <summary>
        /// Zapisuje dane jako wewnętrzny plik ZIPX.
        /// </summary>
        public void SetFileDataToArchive(string zipFilePath, string internalPath, byte[] byteContent)
        {
            if (!zipFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIP nie istnieje!");
            }

            // Writes the given bytes into the archive at internalPath through ArchiveHelper.
            ArchiveHelper.AppendFile(zipFilePath, internalPath, byteContent);
        }
        /// <summary>
        /// Zwraca dane pliku wewnętrznego ZIPX.
        /// </summary>
        public byte[] GetFileDataFromArchive(string zipFilePath, string internalPath)
        {
            if (!zipFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIP nie istnieje!");
            }

            // Returns the bytes ArchiveHelper reads for internalPath.
            return ArchiveHelper.GetFileData(zipFilePath, internalPath);
        }
        /// <summary>
        /// Zwraca pliki ze wskazanego folderu i określonym rozszerzeniu.
        /// </summary>
        /// <remarks>
        /// Przykład użycia (wywołanie ZPR w programie Legislator na bazie danych akt prawnych):
        /// dokumenty w: /Additional/ZPR
        /// rozszerzenie plików: zpr
        /// </remarks>
        /// <param name="zipFilePath"></param>
        /// <param name="internalPath"></param>
        /// <param name="extensions"></param>
        public ArchiveItem[] GetFilesFromArchive(string zipFilePath, string internalPath, string extensions)
        {
            if (!zipFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIP nie istnieje!");
            }

            List<ArchiveItem> list = new List<ArchiveItem>();
            // Each item returned by ArchiveHelper is copied into the plug-in ArchiveItem type
            // (aliased at the top of the file), keeping only FileData and FileName.
            foreach (Ionic.Zip.ArchiveItem item in ArchiveHelper.GetFiles(zipFilePath, internalPath, extensions))
            {
                list.Add(new ArchiveItem()
                {
                    FileData = item.FileData,
                    FileName = item.FileName
                });
            }

            return list.ToArray();
        }

        /// <summary>
        /// Pobiera nazwę nominatywną oraz genetywną na podstawie wartości z formularza konfiguracji.
        /// </summary>
        public void GetLegislativeNameFromConfiguration(string inputText, ref string nameNominative, ref string nameGenetive)
        {
            // A null or empty input throws ArgumentNullException before the outputs are touched.
            if (inputText.IsNullOrEmpty())
            {
                throw new ArgumentNullException("inputText");
            }

            // domyślne wartości 
            nameNominative = string.Empty;
            // Both outputs are reset to empty first, so a name that matches nothing yields two
            // empty strings rather than the caller's previous values.
            nameGenetive = string.Empty;

            // Only the genitive name is compared, ignoring case, and the first match wins; e.g.
            // input "RADY MIASTA" matches a configured genitive "Rady Miasta".
            LegislativeBodyData body = this.ConfigFileController.ConfigFile.LegislativeBodies.Where(x => x.NameGenitive.ToLower().Equals(inputText.ToLower())).FirstOrDefault();
            if (body.IsNotNull())
            {
                nameNominative = body.NameNominative;
                nameGenetive = body.NameGenitive;
            }
        }
        /// <summary>
        /// Pobiera nazwy nominatywne oraz genetywne na podstawie wartości z formularza konfiguracji.
        /// </summary>
        public LegislativeBodyInfo[] GetLegislativeBodies()
        {
            // Maps every configured legislative body to a plug-in LegislativeBodyInfo in
            // configuration order.
            List<LegislativeBodyInfo> list = new List<LegislativeBodyInfo>();
            foreach (LegislativeBodyData body in this.ConfigFileController.ConfigFile.LegislativeBodies)
            {
                list.Add(new LegislativeBodyInfo()
                {
                    Genetive = body.NameGenitive,
                    Nominative = body.NameNominative
                });
            }

            return list.ToArray();
        }
        /// <summary>
        /// Ekportuje wskazany plik zipx do przekazanej ścieżki.
        /// </summary>
        public bool ExtractFileFromZipx(string zipxFilePath, string internalPath, string destFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // Opens the package and saves the entry at internalPath to destFilePath, returning
            // SaveAs's result.
            IZipxFileController file = ZipxFileController.Open(zipxFilePath);
            return file.SaveAs(new ZipxFileInfo(internalPath), destFilePath);
        }
        /// <summary>
        /// Łączy przekazane części dokumentu w plik PDF.
        /// </summary>
        public bool MergePdfFiles(string zipxFilePath, IEnumerable<object> fragments, string pdfFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            // The untyped sequence is converted with as; a null argument, or a sequence whose
            // static type is not IEnumerable<ILegalActPdfFragmentInfo> (for example a List<object>
            // even if its elements implement the interface), becomes null and throws
            // ArgumentNullException.
            IEnumerable<ILegalActPdfFragmentInfo> list = fragments as IEnumerable<ILegalActPdfFragmentInfo>;
            if (list == null)
            {
                throw new ArgumentNullException("fragments");
            }
            // An empty sequence throws a plain Exception; Count() enumerates the sequence once
            // before it is passed on.
            if (list.Count() == 0)
            {
                throw new Exception("Nie przekazano części dokumentu do złączenia w PDF!");
            }

            return ControllerLegislator.MergePdfFiles(zipxFilePath, list, pdfFilePath);
        }

        public void AppendInternalFile(string zipxFilePath, string filePath, string internalFileName)
        {
            // The file is stored under the Word folder of the package with the given internal
            // name; GetInternalFile below reads from the same folder.
            this.AppendFileAs(zipxFilePath, filePath, "Word\\" + internalFileName);
        }

        public byte[] GetInternalFile(string zipxFilePath, string fileName)
        {
            // Reads the bytes of Word\<fileName> from the package through GetFile.
            return this.GetFile(zipxFilePath, "Word\\" + fileName);
        }

        public void ShowDocumentOptionsEditForm(string zipxFilePath)
        {
            // Shows the document options form for the given package through its static entry
            // point.
            DocumentOptionsEditForm.ShowDocumentOptionsEditForm(zipxFilePath);
        }

        /// <summary>
        /// Usuwa z XML-a legislatora wszystkie fragmenty.
        /// </summary>
        public XElement RemoveFragmentsFromXml(XElement xml)
        {
            if (xml != null)
            {
                // Successive sibling elements of the same name are merged for fragment,
                // wytluszczenie and wszystkie-wersaliki, and then the content of each fragment
                // element is moved into its parent; the merges come first so that adjacent
                // fragments are combined before being unwrapped.
                return xml
                    .MergeSameSuccessiveElements("fragment")
                    .MergeSameSuccessiveElements("wytluszczenie")
                    .MergeSameSuccessiveElements("wszystkie-wersaliki")
                    .MoveElementContentToParent("fragment");
            }
            else
            {
                // A null input is returned as null.
                return xml;
            }
        }

        public bool SaveCommandLineFilePath(string commandLineFilePath, string zipxFilePath, bool close)
        {
            // A missing command line file returns false with no change; otherwise it is read,
            // updated and saved, and true is returned.
            if (commandLineFilePath.FileExists())
            {
                // The controller is created with the application path from the configuration and
                // disposed after saving.
                using (CommandLineFileController ctrl = new CommandLineFileController(this.ConfigFileController.ConfigFile.Register.ApplicationPath))
                {
                    ICommandLineFile commandLineFile = ctrl.GetCommandLineFile(commandLineFilePath);
                    // The preferred path is updated only when a package path is given and it does
                    // not lie in a temporary location for Legislator; otherwise the stored
                    // preferred path is saved unchanged.
                    if (zipxFilePath.IsNotNullOrEmpty() && !zipxFilePath.FileIsInTemporary("Legislator")) // tylko poprawna zawartość
                    {
                        commandLineFile.PrefferedFilePath = zipxFilePath;
                    }
                    // The close flag is passed through to SaveCommandLineFile.
                    ctrl.SaveCommandLineFile(commandLineFile, commandLineFilePath, close);
                }

                return true;
            }

            return false;
        }

        public string GetCommandLinePrefferedFilePath(string commandLineFilePath)
        {
            // Returns the stored preferred path, or an empty string when the file is missing or
            // the controller returns no command line file.
            if (commandLineFilePath.FileExists())
            {
                using (CommandLineFileController ctrl = new CommandLineFileController(this.ConfigFileController.ConfigFile.Register.ApplicationPath))
                {
                    ICommandLineFile commandLineFile = ctrl.GetCommandLineFile(commandLineFilePath);
                    if (commandLineFile.IsNotNull())
                    {
                        return commandLineFile.PrefferedFilePath;
                    }
                }
            }

            return string.Empty;
        }
        /// <summary>
        /// Zwraca symbol województwa z pliku konfiguracyjnego.
        /// </summary>
        public string GetVoivodeshipSymbol()
        {
            // The symbol is taken from the Journal value in the Register section through
            // GetSymbol.
            return this.ConfigFileController.ConfigFile.Register.Journal.GetSymbol();
        }
        /// <summary>
        /// Pokazuje okno praktyki sądowej.
        /// </summary>
        public void ShowSimilarLegalActsDialog(object ust, object art, object similarLegalActs)
        {
            // Nothing is shown unless all three arguments are non-null.
            if (ust.IsNotNull() && art.IsNotNull() && similarLegalActs.IsNotNull())
            {
                // skórka
                try
                {
                    // The skin is set directly to a fixed name, bypassing SetSkinStyle and its
                    // flag; any exception from skinning is ignored so the dialog still opens.
                    SkinManager.EnableFormSkins();
                    UserLookAndFeel.Default.SkinName = "Office 2013 Light Gray";
                }
                catch
                {
                }

                // similarLegalActs must be a SolmerenSimilarLegalActUnit; for any other type the
                // cast gives null and reading Type throws NullReferenceException.
                SolmerenSimilarLegalActUnit sim = similarLegalActs as SolmerenSimilarLegalActUnit;
                // Default opens the legal acts dialog and Decision the decisions dialog; any other
                // unit type shows nothing.
                if ((similarLegalActs as SolmerenSimilarLegalActUnit).Type == SimilarLegalActUnitType.Default)
                {
                    SpartakusLegalActsForm.ShowSimilarLegalActsDialog(ust, art, similarLegalActs);
                }
                if (sim.Type == SimilarLegalActUnitType.Decision)
                {
                    SpartakusDecisionsForm.ShowDecisionsLegalActsDialog(ust, art, similarLegalActs);
                }
            }
        }
        /// <summary>
        /// Pobiera nazwę bieżącego użytkownika.
        /// </summary>
        public string GetUserName()
        {
            // Returns the user name from the editor settings as stored, possibly empty.
            return this.ConfigFileController.ConfigFile.EditorSettings.UserName;
        }
        /// <summary>
        /// Pobiera nazwę UPE aktualnej pracowni.
        /// </summary>
        public int GetUpeId()
        {
            // Returns the UpeId of the default institution in the configuration.
            return this.ConfigFileController.ConfigFile.Institutions.GetDefault().UpeId;
        }

        public void ShowWaitForm(string message)
        {
            // Shows the static WaitForm with the message; HideWaitForm below closes it.
            WaitForm.Show(message);
        }
        public void HideWaitForm()
        {
            WaitForm.Hide();
        }
    }
}
