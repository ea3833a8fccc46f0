/*
 * Signs, locks, unlocks and verifies ZIPX legal-act packages. Work is done either by an instance
 * made for one package or by static API methods that create such an instance. The constructor
 * wraps the path in a SignFilesHelper, and every later step reads and writes its package
 * (ZipxFile) and configuration (ZipxConf). Execute calls InsertNetDigitalSignature, which either
 * starts a separate signer process, or prepares the package, updates the number and date if
 * needed, shows a preview, gets SignSettings and signs the GML/XML attachments and the main XML;
 * SaveAfterSign then stores the XML, images, PDF and metadata. Instances report only through the
 * Progress and MessageNotifyEvent events, which the static methods route to a wait form, message
 * boxes and a log. SignZipxAPI saves the chosen settings to a file that SignPdfPadesAPI later
 * loads and deletes.
 */
#region using
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using CommonShared.Extensions;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx;
using Solmeren.Common;
using Solmeren.WindowsForms.Splash;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Core.UI.Views;
using Solmeren.Security.Forms;
using Solmeren.CommonClasses.Networking;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Solmeren.Zipx.Common;
using Solmeren.Security.SBXML.Verification;
using System.ComponentModel;
using VELVENEX.Export;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Security.Forms.SignatureInfos;
using Solmeren.Security;
using VELVENEX.Editor.Process.CommentsMerge.Services;
using VELVENEX.Export.Controllers;
using CommonShared;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Commands;
using VELVENEX.Editor.Core.Commands.Units.Other;
using Solmeren.Common.LegalActXml.Enumerations;
using SBX509;
#endregion

namespace VELVENEX.ZipxSigner
{
    /// <summary>
    /// Holds the state of one package across calls. Execute must run before
    /// SignJaltavelWordDocument, because that method reads the settings and the temporary number
    /// and date left by the signing run.
    /// </summary>
    public class SignZipxController : IDisposable
    {

        #region fileds
        /// <summary>
        /// Set to null at the start of each signing attempt, then filled by simple signing or by
        /// the dialog. SaveAfterSign, ExportToPDF and SignJaltavelWordDocument read it afterwards,
        /// and CurrentSignSettings exposes it.
        /// </summary>
        private SignSettings signSettings = null;
        /// <summary>
        /// This text is sent from the finally block of InsertNetDigitalSignature. The static
        /// progress handlers treat it like any other non-empty text, so the wait form stays visible
        /// until an empty message or an explicit Hide.
        /// </summary>
        private const string COMPLETE = "Gotowe";
        /// <summary>
        /// Execute assigns it. It is copied field by field into a TspProxySettings for the main
        /// signature and again for each attachment, so it must be set before
        /// InsertNetDigitalSignature runs.
        /// </summary>
        private ProxySettings proxySettings = null;
        /// <summary>
        /// Starts as a first signature. Execute sets it from its flag, and preparation can later
        /// raise it to ToFirstSignCounterSign. Its value also goes to the child process as True or
        /// False.
        /// </summary>
        private CounterSignOption Cso = CounterSignOption.FirstSignNotCounterSign;
        /// <summary>
        /// Set to true by a cancelled preview or an OperationCanceledException, and only ever set
        /// to true in this class. Once true, Execute no longer adds its generic failure warning.
        /// </summary>
        private bool breakoperation = false;
        /// <summary>
        /// Created once in the constructor and used by every other member. It gives access to the
        /// opened package, its configuration and the temporary XML, main-file and project paths.
        /// </summary>
        private SignFilesHelper fileHelper = null;
        /// <summary>
        /// The signing options passed to Execute. ExportToPDF checks it for null, because
        /// BlockDocument can export a PDF on an instance where Execute has never run.
        /// </summary>
        private ISigningDataSettings administrativeDataSettings = null;
        /// <summary>
        /// Chosen again on each in-process signing run, from the refreshed IsSigned flag. After
        /// Prepare, its CounterSign flag can raise Cso.
        /// </summary>
        private ISignPrepareFiles prepareFileHandle = null;
        /// <summary>
        /// True for initials instead of a full signature. Execute sets it, and within the same run
        /// simple signing with the scan-certification commitment can switch it on.
        /// </summary>
        private bool InitialsSign = false;
        #endregion

        #region events
        /// <summary>
        /// Null before Execute, and also after a run that ended before any settings were chosen.
        /// SignZipxAPI saves it to a file only when it is set.
        /// </summary>
        public SignSettings CurrentSignSettings => signSettings;

        /// <summary>
        /// ex is null for information and warning notices from this class. The static handler shows
        /// ex for errors in place of the message text.
        /// </summary>
        public delegate void MessageNotifyDelegate(MessageType messageType, string message, Exception ex);
        public event MessageNotifyDelegate MessageNotifyEvent;

        /// <summary>
        /// The text arrives already formatted by DoProgress. In the static handlers an empty text
        /// hides the wait form, and any other text shows it.
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<string>> Progress;
        /// <summary>
        /// Carries the text form of the object that the signing dialog reports as the selected
        /// certificate.
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<string>> CertifaceteSelected;
        #endregion
        /// <summary>
        /// Static, so one value applies to every instance. When it is empty, DEFAULT_DIRECTORY
        /// falls back to the local application data folder.
        /// </summary>
        private static string CustomDirectory { get; set; }
        /// <summary>
        /// When true, the handler that runs before locking also exports a preview PDF into the
        /// package. BlockZipxAPI sets it from its createPdfFile argument.
        /// </summary>
        public bool CreatePdfAndHtmlFile { get; set; }
        /// <summary>
        /// This getter has a side effect: each read creates the directory if it is missing. A read
        /// can therefore throw an IO exception when the location cannot be created.
        /// </summary>
        public static string DEFAULT_DIRECTORY
        {
            get
            {
                string dir = String.Empty;
                if (!string.IsNullOrEmpty(CustomDirectory))
                {
                    dir = CustomDirectory;
                }
                else
                {
                    // Without a custom directory, a fixed subfolder of the current user's local
                    // application data folder is used.
                    dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VELVENEX");
                }
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                return dir;
            }
        }
        /// <summary>
        /// The event is raised only when there is a subscriber. The static APIs subscribe
        /// c_CertifaceteSelected, which does nothing.
        /// </summary>
        public void SelectCertyficate(string subjectName)
        {
            if (CertifaceteSelected != null)
            {
                CertifaceteSelected(this, new Solmeren.CommonClasses.EventArgs<string>(subjectName));
            }
        }
        /// <summary>
        /// The number given to the constructor. Null or empty means the package keeps its own
        /// number.
        /// </summary>
        public string ArgNumber { get; private set; }
        /// <summary>
        /// The date given to the constructor. DateTime.MinValue means the package keeps its own
        /// date.
        /// </summary>
        public DateTime ArgDate { get; private set; }

        /// <summary>
        /// An empty number or a MinValue date means "keep the package value"; either one given
        /// marks the metadata for update during signing.
        /// </summary>
        public SignZipxController(string path, string argNumber, DateTime argDate)
        {
            // Every other member reads fileHelper, so it is created before the arguments are
            // checked.
            fileHelper = new SignFilesHelper(path);
            this.ArgNumber = argNumber;
            this.ArgDate = argDate;
            // Example: argNumber "15" with argDate MinValue sets only TempLegalActNumber. The
            // change flag is still raised, so UpdateLegalActXml and a fresh PDF export both run
            // during signing.
            if (argNumber.IsNotNullOrEmpty())
            {
                fileHelper.TempLegalActNumber = argNumber;
                fileHelper.ActNumberOrDataWasChanged = true;
            }
            if (argDate != DateTime.MinValue)
            {
                fileHelper.TempLegalActDate = argDate;
                fileHelper.ActNumberOrDataWasChanged = true;
            }
        }
        /// <summary>
        /// Skips only the two full PDF exports in SaveAfterSign. The preview export and the branch
        /// that only adds PAdES still run. SignZipxAPI defaults this to true.
        /// </summary>
        public bool DontGeneratePdf { get; set; }
        /// <summary>
        /// Returns true only when InsertNetDigitalSignature succeeds; cso true asks for a
        /// counter-signature of the first signature. On failure a warning is shown, unless the run
        /// was broken by the user.
        /// </summary>
        public bool Execute(ProxySettings iproxySettings, ISigningDataSettings ai, bool cso, bool initialsSign = false)
        {
            // Hides any wait form that is still open before the run starts. DoProgress below can
            // show it again through the subscribed handler.
            WaitForm.Hide();
            bool result = false;
            bool returnValue = false;
            InitialsSign = initialsSign;
            Cso = cso ? CounterSignOption.ToFirstSignCounterSign : CounterSignOption.FirstSignNotCounterSign;
            proxySettings = iproxySettings;
            administrativeDataSettings = ai;
            // The operation name goes into the progress text and into both result messages.
            // Initials and a full signature differ only in that wording here.
            string operationName = initialsSign ? "Parafowanie" : "Podpisywanie";
            DoProgress("Proszę czekać. " + operationName + " dokumentu...");
            result = InsertNetDigitalSignature();
            if (result)
            {
                // In simple-signing mode the success message is skipped. Failures are still
                // reported through the else branch.
                if (!ai.UseSimpleSigning)
                {
                    string message = "Pomyślnie zakończono " + operationName.ToLower() + " dokumentu.";
                    DoMessageNotifiEvent(MessageType.ShowInformation, message, null);
                }
                returnValue = true;
            }
            else
            {
                if (!breakoperation)
                {
                    DoMessageNotifiEvent(MessageType.ShowWarning, operationName + " dokumentu nie powiodło się!", null);
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Locks the package, reloads the configuration from the locked content, marks it frozen,
        /// fills in an empty document date and saves. BlockZipxAPI calls it after assigning the
        /// configuration id.
        /// </summary>
        public void BlockDocument()
        {
            // The handler extracts attachments and XML to the temporary directory before locking,
            // and can also export a preview PDF.
            fileHelper.ZipxFile.BeforeLockDocument += zipxFile_BeforeLockDocument;
            fileHelper.ZipxFile.LockDocument();
            // Clearing the cached XML makes the configuration reload from the locked package, not
            // from stale content.
            fileHelper.ZipxFile.CurrentXml = null;
            fileHelper.ZipxConf.LoadConfigurationFromZipx(fileHelper.ZipxFile);
            // Set after the reload, so the frozen flag is the value that AddToZipx writes back
            // below.
            fileHelper.ZipxConf.Mark.IsFrozen = true;
            // An existing document date is kept; only an empty one is set to now, here and after
            // signing.
            if (fileHelper.ZipxConf.Mark.DocDate.IsEmpty())
            {
                fileHelper.ZipxConf.Mark.DocDate = DateTime.Now;
            }
            // Writes the changed configuration into the package. SaveAll then commits all pending
            // package changes.
            fileHelper.ZipxConf.AddToZipx(fileHelper.ZipxFile, false);
            fileHelper.ZipxFile.SaveAll();
        }
        /// <summary>
        /// Runs one signing attempt and returns true only if the main XML was signed and saved, or
        /// if the child process exited with code 0. Exceptions are reported here. Plain false
        /// returns (failed preparation, no settings, a failed SignAsync) leave reporting to
        /// Execute.
        /// </summary>
        internal bool InsertNetDigitalSignature()
        {
            try
            {
                // The operating-system check only warns. Signing continues on every Windows
                // version.
                WindowsVersion wv = Utils.GetOSVersion();
                if (wv <= WindowsVersion.Win7)
                {
                    DoMessageNotifiEvent(MessageType.ShowWarning,
                        "W związku z wymaganymi przepisami rozporządzenia UE (eIDAS) w szczególności koniecznością stosowania \r\nalgorytmów SHA-2, system operacyjny '{0}' może nie posiadać odpowiedniego wsparcia, umożliwiającego złożenie bezpiecznego podpisu elektronicznego.\r\nZalecamy aktualizacje systemu operacyjnego co najmniej do wersji Windows 7.".FormatString(wv.GetDescription()));
                }

                // Skipped when already running inside either signer executable, so the child
                // process started below signs in-process instead of spawning another copy of
                // itself.
                if (administrativeDataSettings.SignInSeparatedProcess && (AppDomain.CurrentDomain.FriendlyName.ToLower() != "velvenex.zipxsigner.ui.exe" && AppDomain.CurrentDomain.FriendlyName.ToLower() != "velvenex.zipxsigner.ui.x86.exe"))
                {
                    DoProgress("Składanie podpisu...");
                    // The configuration is written into the package before the child process opens
                    // it, and reloaded afterwards, because the child reads and changes the file on
                    // disk, not this instance's state.
                    fileHelper.ZipxConf.AddToZipx(fileHelper.ZipxFile, false);
                    if (SignInSeparatedProcess())
                    {
                        fileHelper.ZipxConf.LoadConfigurationFromZipx(fileHelper.ZipxFile);
                    }
                    else
                    {
                        // Thrown instead of returning false, so the catch below reports it as an
                        // error with the exception attached.
                        throw new Exception("Podpisywanie w osobnym procesie zakończyło się niepowodzenim!");
                    }
                }
                else
                {
                    // The mark flags are refreshed from the package content, so the choice of
                    // preparation below follows what the file really holds.
                    if (fileHelper.ZipxFile.IsNotNull())
                    {
                        fileHelper.ZipxConf.Mark.IsSigned = fileHelper.ZipxFile.IsSigned;
                        fileHelper.ZipxConf.Mark.IsSignedPartial = fileHelper.ZipxFile.IsSignedPartial;
                        fileHelper.ZipxConf.Mark.IsFrozen = fileHelper.ZipxFile.IsFrozen;
                    }

                    // The choice depends only on IsSigned: a package with any signature goes to
                    // PrepareSignedAction.
                    if (fileHelper.ZipxConf.Mark.IsSigned)
                        prepareFileHandle = new PrepareSignedAction();
                    else
                        prepareFileHandle = new PrepareNotSignedAction();


                    // Prepare receives the counter-signature request and the initials flag. A
                    // false result ends the run without a separate message here.
                    if (!prepareFileHandle.Prepare(fileHelper, administrativeDataSettings, Cso == CounterSignOption.ToFirstSignCounterSign, InitialsSign))
                        return false;

                    // Preparation may decide the package needs a counter-signature even when the
                    // caller asked for a first signature; the option is only ever raised, never
                    // lowered.
                    if (Cso == CounterSignOption.FirstSignNotCounterSign && prepareFileHandle.CounterSign)
                        Cso = CounterSignOption.ToFirstSignCounterSign;

                    // Runs only when the constructor received a new number or date.
                    if (fileHelper.ActNumberOrDataWasChanged)
                    {
                        DoProgress("Aktualizacja metryki dokumentu głównego i załączników");
                        // Runs before the preview and before signing, so both the checked PDF and
                        // the signed XML carry the new number and date.
                        UpdateLegalActXml(fileHelper);
                    }

                    // The preview before signing is shown only for the first signature, and is
                    // skipped for initials and for simple signing without a preview window.
                    bool generateDocumentFirst = true;
                    if (!fileHelper.ZipxConf.Mark.IsSigned)
                    {
                        if (administrativeDataSettings.UseSimpleSigning && !administrativeDataSettings.SimpleSigningPreviewWindow)
                            generateDocumentFirst = false;
                        if (InitialsSign)
                            generateDocumentFirst = false;
                        if (generateDocumentFirst)
                        {
                            DoProgress("Sprawdzanie dokumentu przed podpisaniem...");
                            // Hidden again because DoProgress just showed the wait form, and the
                            // preview window follows.
                            WaitForm.Hide();
                            // Cancel in the preview marks the run as broken by the user, which
                            // suppresses the failure warning in Execute.
                            DialogResult result = FixedDocumentViewerForm.ShowDocument(null, "Podgląd dokumentu przed podpisaniem", true, "Sprawdź dokument przed jego podpisaniem.", true, false, generatePdfMethod);
                            if (result == DialogResult.Cancel)
                            {
                                breakoperation = true;
                                return false;
                            }
                        }
                    }

                    DoProgress("Wybieranie i weryfikacja certyfikatów...");
                    // Proxy values are copied for the timestamp service. TSA URL and serial are
                    // added only when a serial number is configured; otherwise the configured URL
                    // is not used.
                    TspProxySettings tsp = new TspProxySettings
                    {
                        UseProxy = proxySettings.UseProxy,
                        Address = proxySettings.Address,
                        UserName = proxySettings.UserName,
                        Port = proxySettings.Port,
                        Password = proxySettings.Password
                    };
                    if (!string.IsNullOrEmpty(administrativeDataSettings.TSASerialNumber))
                    {
                        tsp.TsaUrl = administrativeDataSettings.TSAUrl;
                        tsp.TsaCertificateSerial = administrativeDataSettings.TSASerialNumber;
                    }

                    // Static events are cleared before subscribing, so handlers from earlier runs
                    // or instances do not fire for this run and repeated runs do not stack
                    // handlers.
                    SigningFormController.ClearEvents();
                    SigningFormController.OnShowDialog += Controller_OnShowDialog;
                    SigningFormController.SignBegin += SigningFormController_SignBegin;
                    SigningFormController.SignEnd += SigningFormController_SignEnd;
                    SigningFormController.OnCertificateSelected += SigningFormController_OnCefrtificateSelected;
                    SigningFormController.DialogMustBeShown += SigningFormController_DialogMustBeShown;
                    // Cleared so that settings from an earlier run on this instance cannot be
                    // reused when nothing is chosen now.
                    signSettings = null;
                    // Starts from Cso, which preparation may already have raised.
                    CounterSignOption nextCso = Cso;
                    // A package already signed with a number and date gets a further
                    // counter-signature; one signed without them keeps the chosen option so the
                    // new signature can complete it.
                    if (fileHelper.ZipxConf.Mark.IsSigned && !fileHelper.IsSignedWithoutNumberAndDate)
                        nextCso = CounterSignOption.NextCounterSign;

                    // Simple signing builds the settings from stored configuration without a
                    // dialog. Certificate, hash, XAdES type, transform and attachment references
                    // all come from configured values.
                    if (administrativeDataSettings.UseSimpleSigning)
                    {
                        // The stored integer values are cast straight to the enums, so they must
                        // match the enum member values.
                        CommitmentTypeIndication commitmentType = (CommitmentTypeIndication)administrativeDataSettings.SimpleSigningCommitmentType;
                        // Initials signing and certification-of-scan commitment imply each other:
                        // either one forces the other on, so simple signing never mixes them.
                        if (InitialsSign && commitmentType != CommitmentTypeIndication.CertfificationOfScanDocument)
                            commitmentType = CommitmentTypeIndication.CertfificationOfScanDocument;
                        if (commitmentType == CommitmentTypeIndication.CertfificationOfScanDocument
                            && !InitialsSign)
                            InitialsSign = true;
                        TElX509Certificate certificate = Solmeren.Security.Forms.SecurityFormController.GetCertificateBySerialNumber(administrativeDataSettings.SimpleSigningCertificate);
                        // If the configured serial number finds no certificate, signSettings stays
                        // null and the interactive dialog below is used instead.
                        if (certificate.IsNotNull())
                        {
                            // CounterSignedOption is true only for ToFirstSignCounterSign, so
                            // NextCounterSign gives false. UseEnvelopedTransform is true only when
                            // the stored transform type is 0.
                            signSettings = new SignSettings(fileHelper.ZipxConf.Mark.FullTitle.CurrentDate)
                            {
                                AddAttachmentReferences = administrativeDataSettings.SimpleSigningAttachments,
                                Certificate = certificate,
                                CommitmentTypeIndication = commitmentType,
                                HashType = (HashType)administrativeDataSettings.SimpleSigningHashType,
                                XAdESType = (XadesType)administrativeDataSettings.SimpleSigningXadesType,
                                UseEnvelopedTransform = administrativeDataSettings.SimpleSigningTransformType == 0,
                                FirstCounterSignOption = nextCso,
                                CounterSignedOption = nextCso == CounterSignOption.ToFirstSignCounterSign,
                                UseCurrentDate = administrativeDataSettings.SimpleSigningUseCurrentDate,
                                TypesThatNotRequiredNumber = administrativeDataSettings.SimpleSigningTypesThatNotRequiredNumber
                            };
                        }
                    }
                    // Reached when simple signing is off or no certificate matched. The dialog
                    // call may also return null, which ends the run with false and no message
                    // here.
                    if (signSettings.IsNull())
                    {
                        // The signing date is the mark's current date when the document date is
                        // used as the signing date, and the current time otherwise. SignAsync
                        // below applies the same rule.
                        signSettings = Solmeren.Security.Forms.SecurityFormController.GetSignSettings(!administrativeDataSettings.UseUnqualifiedCertificates, nextCso,
                                    (administrativeDataSettings.UseDocumentDateAsSigningDate ? fileHelper.ZipxConf.Mark.FullTitle.CurrentDate : DateTime.Now), InitialsSign, true);
                        if (signSettings.IsNull())
                            return false;
                    }
                    // GML/XML attachments are signed before the main XML so their signatures are
                    // already in the package; a failure here must not stop the main signature.
                    try
                    {
                        // Uses the settings just chosen, so attachments are signed with the same
                        // certificate as the main XML.
                        SignGmlAttachments(signSettings);
                    }
                    catch { }
                    // Source and target are the same path, so the main XML is signed in place
                    // before SaveAfterSign copies it into the package.
                    if (SigningFormController.SignAsync(fileHelper.CurrentXmlFilePath, fileHelper.CurrentXmlFilePath, true,
                            !administrativeDataSettings.UseUnqualifiedCertificates, nextCso, tsp,
                            ref signSettings,
                            (administrativeDataSettings.UseDocumentDateAsSigningDate ? fileHelper.ZipxConf.Mark.FullTitle.CurrentDate : DateTime.Now), InitialsSign))
                    {
                        // Runs only after a successful main signature; it stores the signed XML
                        // and rebuilds the content that depends on it.
                        SaveAfterSign();
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Cancellation sets breakoperation so Execute does not add a second "failed"
                // warning after this one.
                if (ex is OperationCanceledException)
                {
                    breakoperation = true;
                    DoMessageNotifiEvent(MessageType.ShowWarning, ex.Message);
                }
                else
                {
                    // Any other exception goes out as an error with the exception attached. The
                    // static handler shows the exception, not the text.
                    DoMessageNotifiEvent(MessageType.ShowError, ex.Message, ex);
                }
                return false;
            }
            finally
            {
                // COMPLETE also restores the default cursor in DoProgress, so it is sent on every
                // exit path including early returns.
                DoProgress(COMPLETE);
            }
            // Reached when the child process succeeded or when SaveAfterSign finished without
            // throwing.
            return true;
        }

        /// <summary>
        /// Signs the JALTAVEL Word template with the settings from the last signing run. It does
        /// nothing when the package has no such entry or the extracted file is missing.
        /// </summary>
        public void SignJaltavelWordDocument()
        {
            if (fileHelper.ZipxFile.FileExists(ZipxFiles.JALTAVEL))
            {
                DoProgress("Podpisywanie szablonu JALTAVEL...");
                string jaltavelFile = fileHelper.ZipxFile.GetFilePath(ZipxFiles.JALTAVEL);
                if (jaltavelFile.FileExists())
                {
                    // The number and date are written into the template before it is signed, so
                    // the signature covers the updated values.
                    if (fileHelper.ActNumberOrDataWasChanged)
                    {
                        using (ChangeJaltavelDocumentDateAndNumberController controller = new ChangeJaltavelDocumentDateAndNumberController())
                        {
                            // The act type is converted by name from one enum to the other, so the
                            // two enums need matching member names.
                            controller.ChangeJaltavelDocumentDateAndNumber(jaltavelFile, fileHelper.TempLegalActDate, fileHelper.TempLegalActNumber, fileHelper.ZipxConf.Mark.FullTitle.Type.ToString().GetEnumByName<CommonShared.Enumerations.LegalActType>());
                        }
                    }
                    // The signing library is initialised only if it is not already; later calls
                    // skip this step.
                    if (!SigningController.Initialized)
                    {
                        SigningController.Initialize();
                    }
                    using (DocxSignController controller = new DocxSignController(jaltavelFile, this.signSettings))
                    {
                        controller.SignDocx();
                        fileHelper.ZipxFile.Save(ZipxFiles.JALTAVEL, jaltavelFile, true);
                    }
                }
            }
        }
        /// <summary>
        /// Signs, in place, each .gml or .xml entry outside Properties/ and Content/ whose
        /// extracted copy has no XML-DSig signature. It always signs as a first signature and
        /// writes each signed file back to the package. A .gml entry skips the namespace check.
        /// </summary>
        private void SignGmlAttachments(SignSettings sett)
        {
            // The pattern is matched against entry names; only names ending in .gml or .xml are
            // returned.
            var fileNames = fileHelper.ZipxFile.GetFileNames(@"(\.gml|\.xml)$", false);
            if (fileNames.IsNotNull() && fileNames.Count() > 0)
            {
                foreach (var fileName in fileNames)
                {
                    // Files under Properties/ and Content/ are package internals and are not
                    // signed as attachments.
                    if (!fileName.StartsWith(true, new string[] { @"Properties/", @"Content/" }))
                    {
                        // The text checks apply only to .xml entries. A .gml entry goes straight
                        // to the file check below.
                        if (fileName.ToLower().EndsWith(".xml"))
                        {
                            try
                            {
                                var xmlText = fileHelper.ZipxFile.GetFileText(fileName);
                                // Only XML in the spatial-planning namespace is signed, and only
                                // if it holds no XML-DSig signature yet; read errors fall through
                                // to the check on the extracted file.
                                if (!xmlText.Contains(@"https://www.gov.pl/static/zagospodarowanieprzestrzenne"))
                                    continue;
                                if (xmlText.Contains(@"http://www.w3.org/2000/09/xmldsig#"))
                                    continue;
                            }
                            catch
                            { }
                        }
                        // Gets the extracted copy. The signature check is repeated on it because
                        // this is the file that gets signed.
                        string fileNameTemp = fileHelper.ZipxFile.GetFilePath(fileName, true);
                        if (fileNameTemp.FileExists())
                        {
                            if (!File.ReadAllText(fileNameTemp).Contains(@"http://www.w3.org/2000/09/xmldsig#"))
                            {
                                // A proxy object is built for each file. Unlike the main
                                // signature, no TSA URL or serial is set here.
                                TspProxySettings tspx = new TspProxySettings
                                {
                                    UseProxy = proxySettings.UseProxy,
                                    Address = proxySettings.Address,
                                    UserName = proxySettings.UserName,
                                    Port = proxySettings.Port,
                                    Password = proxySettings.Password
                                };
                                // sett is a by-value parameter passed by ref, so a settings object
                                // replaced by SignAsync stays local and does not reach the
                                // caller's signSettings field.
                                if (SigningFormController.SignAsync(fileNameTemp, fileNameTemp, true, sett.QualifiedOnly,
                                    CounterSignOption.FirstSignNotCounterSign, tspx, ref sett, null, null, sett.DocumentDate, sett.InitialsSign, sett.DocumentDateEnabled))
                                {
                                    // Saved only after a successful signature. A failed signature
                                    // leaves the package entry unchanged and raises no error.
                                    fileHelper.ZipxFile.Save(fileName, fileNameTemp, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the signer executable from the application folder on the package file and blocks
        /// until it exits. Example: for package d.zipx with Cso ToFirstSignCounterSign the
        /// arguments are "d.zipx" "True" false, with the path and flag quoted.
        /// </summary>
        private bool SignInSeparatedProcess()
        {
            // The x86 setting picks the 32-bit executable, and the other executable is used
            // otherwise.
            string signProcessApp = administrativeDataSettings.SignInSeparatedProcessx86 ? Path.Combine(Application.StartupPath, "VELVENEX.ZipxSigner.UI.x86.exe") : Path.Combine(Application.StartupPath, "VELVENEX.ZipxSigner.UI.exe");
            if (File.Exists(signProcessApp))
            {
                var zipxPath = fileHelper.ZipxFile.FilePath;
                bool cso = Cso == CounterSignOption.ToFirstSignCounterSign;
                // The package path is checked before the child starts. A missing file throws, and
                // InsertNetDigitalSignature reports that as an error.
                if (!zipxPath.FileExists())
                    throw new FileNotFoundException("Nie znaleziono pliku ZIPX!", zipxPath);

                Process sigingPorcess = new Process();
                sigingPorcess.StartInfo = new ProcessStartInfo()
                {
                    FileName = signProcessApp,
                    Arguments = "\"" + zipxPath + "\" \"" + cso.ToString() + "\"" + " false"
                };
                sigingPorcess.Start();
                // WaitForExit has no timeout, so the calling thread waits for as long as the child
                // process runs.
                sigingPorcess.WaitForExit();

                var ret = sigingPorcess.ExitCode;
                // Only exit code 0 counts as success; any other code, or a missing executable,
                // returns false and the caller throws.
                if (ret != 0)
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The question text is sender's ToString. Answering No sets Cancel and Yes clears it. When
        /// no owning ribbon form is found, Cancel keeps its incoming value.
        /// </summary>
        private void SigningFormController_DialogMustBeShown(object sender, CancelEventArgs e)
        {
            IRibbonFormView ownerVELVENEXForm = sender.MainForm<IRibbonFormView>();
            if (ownerVELVENEXForm.IsNotNull())
            {
                e.Cancel = ownerVELVENEXForm.ShowBetterDialog(sender.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
            }
        }
        /// <summary>
        /// Callback for the preview viewer. It rebuilds or reuses the package PDF and returns its
        /// path, or null when there is no PDF; with the flag set it also opens the file with its
        /// associated program.
        /// </summary>
        private string generatePdfMethod(bool showDocumentInDefaultBrowser)
        {
            try
            {
                // The PDF is regenerated unless the package is locked with unchanged number and
                // date, in which case the stored PDF is shown as is.
                if (!fileHelper.ZipxConf.Mark.IsLocked || fileHelper.ActNumberOrDataWasChanged)
                {
                    DoProgress("Generowanie dokumentu do sprawdzenia...");
                    // The export reads the temporary XML, so the preview already shows any number
                    // and date update made earlier in this run.
                    ExportToPDF(fileHelper, fileHelper.CurrentXmlFilePath, false);
                }
                DoProgress("Wyświetlanie pliku PDF...");
                // The path comes from the package's PDF entry whether or not an export just ran,
                // so a locked, unchanged package shows its stored PDF.
                var pdfFilePath = fileHelper.ZipxFile.GetFilePath(ZipxFiles.PDF);
                if (File.Exists(pdfFilePath))
                {
                    if (showDocumentInDefaultBrowser)
                    {
                        Process.Start(pdfFilePath);
                    }
                    return pdfFilePath;
                }
            }
            finally
            {
                // An empty message hides the wait form in the static progress handlers, so the
                // viewer is not covered.
                DoProgress(string.Empty);
            }
            return null;
        }

        /// <summary>
        /// The start and end of the library's signing step are turned into progress texts through
        /// DoProgress.
        /// </summary>
        private void SigningFormController_SignEnd(object sender, EventArgs e)
        {
            DoProgress("Zakończono podpisywanie...");
        }

        private void SigningFormController_SignBegin(object sender, EventArgs e)
        {
            DoProgress("Składanie podpisu...");
        }

        /// <summary>
        /// The sender's text form is forwarded as the certificate description. A null sender is
        /// ignored.
        /// </summary>
        private void SigningFormController_OnCefrtificateSelected(object sender, EventArgs e)
        {
            if (sender != null)
            {
                SelectCertyficate(sender.ToString());
            }
        }

        /// <summary>
        /// In both cases a non-empty sender text is shown as progress, and a null or empty one is
        /// ignored.
        /// </summary>
        private void Controller_OnShowDialog(object sender, Solmeren.CommonClasses.EventArgs<bool> e)
        {
            if (e.Entity)
            {
                if (sender != null && !string.IsNullOrEmpty(sender.ToString()))
                {
                    DoProgress(sender.ToString());
                }
            }
            else
            {
                if (sender != null && !string.IsNullOrEmpty(sender.ToString()))
                {
                    DoProgress(sender.ToString());
                }
            }
        }

        /// <summary>
        /// Stores the signed XML, refreshes the signed flags and the date, replaces images on the
        /// first signature, handles the PDF, then writes the configuration and commits the package.
        /// </summary>
        private void SaveAfterSign()
        {
            DoProgress("Zapisywanie podpisanego pliku XML...");
            fileHelper.ZipxFile.Save(ZipxFiles.XML, fileHelper.CurrentXmlFilePath, false);
            // Clearing the cached XML makes IsSigned and IsSignedPartial below read the freshly
            // saved signed file.
            fileHelper.ZipxFile.CurrentXml = null;
            fileHelper.ZipxConf.Mark.IsSigned = fileHelper.ZipxFile.IsSigned;
            fileHelper.ZipxConf.Mark.IsSignedPartial = fileHelper.ZipxFile.IsSignedPartial;
            if (fileHelper.ZipxConf.Mark.DocDate.IsEmpty())
            {
                fileHelper.ZipxConf.Mark.DocDate = DateTime.Now;
            }
            // Last-modifier information is recorded under the helper's original file name.
            fileHelper.ZipxFile.SaveLastModifierInfo(fileHelper.OriginalFileName, false);
            // Images are replaced only on the first signature; later counter-signatures keep the
            // images bound to the earlier signed content.
            if (!fileHelper.IsInitiallySigned)
            {
                // Old image entries are deleted first, then every GUID-named image in the
                // temporary directory is added.
                RemoveImagesFromLapx();
                addImages(fileHelper.ZipxFile);
            }
            // A new PDF is built on the first signature or after a number/date change; otherwise
            // it is rebuilt only to append the signature list, or else only gets a PAdES signature
            // added.
            if (!fileHelper.IsInitiallySigned || fileHelper.ActNumberOrDataWasChanged)
            {
                DoProgress("Zapisanie pliku PDF...");
                if (!DontGeneratePdf)
                {
                    ExportToPDF(fileHelper, fileHelper.CurrentXmlFilePath);
                }
            }
            else
            {
                if (fileHelper.ZipxConf.Settings.AppendSignatureListToPdf)
                {
                    DoProgress("Zapisanie pliku PDF...");
                    if (!DontGeneratePdf)
                    {
                        ExportToPDF(fileHelper, fileHelper.CurrentXmlFilePath);
                    }
                }
                else
                {
                    // Only a PAdES signature is added to the existing PDF. Errors go to
                    // Utils.WriteException and do not stop the save.
                    if (administrativeDataSettings.AppendPadesToPDF)
                    {
                        try
                        {
                            var pdfFilePath = fileHelper.ZipxFile.GetFilePath(ZipxFiles.PDF);
                            // With document date as signing date, the temporary act date is used;
                            // it is read from the mark when the helper is built.
                            var signDate = administrativeDataSettings.UseDocumentDateAsSigningDate ? fileHelper.TempLegalActDate : DateTime.Now;
                            if (pdfFilePath.FileExists())
                            {
                                SigningFormController.SignPades(pdfFilePath, signSettings, signDate, administrativeDataSettings.DoNotShowPadesInPdf);
                                fileHelper.ZipxFile.Save(ZipxFiles.PDF, pdfFilePath, false);
                            }
                        }
                        catch (Exception ex)
                        {
                            Utils.WriteException(ex);
                        }
                    }
                }
            }
            DoProgress("Zapisywanie metadanych...");
            // The configuration is written last, so it carries the signed flags and the document
            // date set above.
            fileHelper.ZipxConf.AddToZipx(fileHelper.ZipxFile, false);
            DoProgress("Zapisywanie zmian pliku ZIPX...");
            fileHelper.ZipxFile.SaveAll();
        }

        #region private methods
        /// <summary>
        /// Adds each temporary-directory file that is not .xps or .pdf, checked case-insensitively,
        /// and whose name reduced by getImageId is a GUID. Each file is saved under its bare file
        /// name, so an existing entry of that name is replaced.
        /// </summary>
        private void addImages(IZipxFileController lapxFile)
        {
            string[] files = Directory.GetFiles(fileHelper.ZipxConf.Settings.TemporaryDirectory);
            IEnumerable<string> images = from xe in files
                                         where Path.GetExtension(xe).ToLower() != ".xps"
                                         && Path.GetExtension(xe).ToLower() != ".pdf"
                                         && getImageId(xe).IsGuid()
                                         select xe;

            foreach (var img in images)
            {
                lapxFile.Save(Path.GetFileName(img), img, false);
            }
        }
        private void RemoveImagesFromLapx()
        {
            // Each entry in the package's image list is deleted before addImages adds the current
            // images.
            IEnumerable<string> images = fileHelper.ZipxFile.GetImagesList();
            foreach (var img in images)
            {
                fileHelper.ZipxFile.FileDelete(img, true);
            }
        }
        /// <summary>
        /// Strips Zalacznik, the extension and any remaining dots from the file name. Example:
        /// Zalacznik5c2a7e10-9b3d-4f61-8a2e-3d7c1b9e4f08.png gives
        /// 5c2a7e10-9b3d-4f61-8a2e-3d7c1b9e4f08, which passes the GUID check in addImages.
        /// </summary>
        private string getImageId(string filename)
        {
            string signatureImageId = Path.GetFileName(filename);
            signatureImageId = signatureImageId.Remove("Zalacznik");
            signatureImageId = signatureImageId.Remove(Path.GetExtension(filename));
            signatureImageId = signatureImageId.Remove(".");
            return signatureImageId;
        }
        /// <summary>
        /// This overload signs with PAdES when configured. Only the preview callback calls the
        /// three-argument form with false.
        /// </summary>
        private void ExportToPDF(SignFilesHelper helperfile, string xmlFile)
        {
            ExportToPDF(helperfile, xmlFile, true);
        }
        /// <summary>
        /// Builds the XML info list from the XML file text and exports it to a uniquely named
        /// temporary PDF. It optionally adds PAdES, stores the result as the package PDF and
        /// deletes the temporary file. If no file was produced, the package PDF stays as it was and
        /// no error is raised.
        /// </summary>
        private void ExportToPDF(SignFilesHelper helperfile, string xmlFile, bool sign)
        {
            // The whole XML file is read into memory as text for the info-list builder.
            string xml = File.ReadAllText(xmlFile);
            // A unique temporary name keeps concurrent exports from overwriting each other; the
            // file is deleted once stored in the package.
            string destinationFile = Path.Combine(helperfile.ZipxConf.Settings.TemporaryDirectory, string.Empty.GenerateId() + ".pdf");

            using (ControllerLegislator controllerLegislator = new ControllerLegislator(false))
            {
                List<IXmlInfo> xmlInfoList = null;
                using (var controller = new GetXmlInfoListBasedXmlFileController())
                {
                    xmlInfoList = controller.GetXmlInfoListBasedXmlFile(xml);
                }
                // The exporter returns the path it actually wrote. That path replaces the planned
                // name before the existence check and the delete.
                destinationFile = controllerLegislator.ExportToPdf(xmlInfoList, destinationFile, fileHelper.ZipxFile, null, showcontrollerLegislatorProgressMethods, SuteViewType.Signer);
            }


            if (destinationFile.FileExists())
            {
                // Preview exports pass sign=false so the check PDF never receives a PAdES
                // signature.
                if (sign && administrativeDataSettings.IsNotNull() && administrativeDataSettings.AppendPadesToPDF)
                {
                    // Same date rule as in SaveAfterSign: the temporary act date when the document
                    // date is used as the signing date, otherwise the current time.
                    DateTime signDate = administrativeDataSettings.UseDocumentDateAsSigningDate ? fileHelper.TempLegalActDate : DateTime.Now;
                    try
                    {
                        SigningFormController.SignPades(destinationFile, signSettings, signDate, administrativeDataSettings.DoNotShowPadesInPdf);
                    }
                    catch (Exception ex)
                    {
                        Utils.WriteException(ex);
                    }
                }
                // The PDF is stored in the package even when PAdES signing failed, so a failed
                // signature still leaves an unsigned PDF.
                helperfile.ZipxFile.Save(ZipxFiles.PDF, destinationFile, false);
                destinationFile.FileDelete();
            }
        }

        /// <summary>
        /// Passes the exporter's progress text through DoProgress. The constant 0 is the value
        /// returned to the exporter.
        /// </summary>
        private int showcontrollerLegislatorProgressMethods(string text)
        {
            DoProgress(text);
            return 0;
        }

        /// <summary>
        /// Exports the XML in the given format to a unique temporary file, using the format's
        /// category as the extension, and stores it under fileInfo. The REDACTION entry is
        /// converted to XML and passed along, and only DOCUMENT_SIMPLE_WITH_PZP_ODP turns on the
        /// extra flag.
        /// </summary>
        private void Export(SignFilesHelper helperfile, string xmlFile, System.IO.ExportSaveFormat format, ZipxFileInfo fileInfo)
        {
            string destinationFile = Path.Combine(helperfile.ZipxConf.Settings.TemporaryDirectory,
                string.Empty.GenerateId() + "." + format.GetCategory());
            using (var controller = new ControllerLegislator())
            {
                controller.Export(format, xmlFile, fileHelper.ZipxConf, destinationFile, true, SuteViewType.Signer,
                        format == ExportSaveFormat.DOCUMENT_SIMPLE_WITH_PZP_ODP,
                        fileHelper.ZipxFile.GetFileData(ZipxFiles.REDACTION).ToXElement());
            }
            helperfile.ZipxFile.Save(fileInfo, destinationFile, true);
        }

        /// <summary>
        /// The cursor is changed even when nobody listens to Progress. The message is run through
        /// FormatString with args before it is raised.
        /// </summary>
        private void DoProgress(string message, params object[] args)
        {
            if (message == SignZipxController.COMPLETE)
                Cursor.Current = Cursors.Default;
            else
                Cursor.Current = Cursors.WaitCursor;
            if (Progress != null)
                Progress(this, new Solmeren.CommonClasses.EventArgs<string>(message.FormatString(args)));
        }

        /// <summary>
        /// The notice is dropped silently when nobody is subscribed, so an instance used without
        /// handlers reports nothing.
        /// </summary>
        private void DoMessageNotifiEvent(MessageType typ, string message, Exception ex)
        {
            if (MessageNotifyEvent != null)
                MessageNotifyEvent(typ, message, ex);
        }

        private void DoMessageNotifiEvent(MessageType typ, string message)
        {
            DoMessageNotifiEvent(typ, message, null);
        }

        /// <summary>
        /// Rewrites the main document's title and each flagged attachment header with the temporary
        /// number and date, and patches the main XML for those attachments. Then it saves the XML
        /// and commits the package. A hidden title or a missing main file skips only the title
        /// step.
        /// </summary>
        private void UpdateLegalActXml(SignFilesHelper projectFile)
        {
            if (projectFile.ZipxConf.Mark.FullTitle.Visible && projectFile.TempMainFile.FileExists())
            {
                // The editor is built for the main document and disposed once the title is rebuilt
                // and saved.
                using (var richEditEditor = new EditorControl(projectFile.ZipxConf, InternalRelationType.Main))
                {
                    richEditEditor.LoadDocument(projectFile.TempMainFile);
                    int startIndex = richEditEditor.GetDocumentStartIndex();
                    // -1 means the legal-basis element was not found; the title cannot be rebuilt,
                    // but attachments and the XML are still updated.
                    if (startIndex == -1)
                    {
                        // Reported as progress, not as a warning, so signing continues without a
                        // dialog.
                        DoProgress("Nie można zmienić tytułu aktu ponieważ nie znaleziono elementu 'Podstawa prawna'");
                    }
                    else
                    {
                        try
                        {
                            // Everything before the legal basis is deleted and the mark is
                            // inserted again, so the title shows the new number and date.
                            var legalActStartRange = richEditEditor.Document.CreateRange(0, startIndex);
                            richEditEditor.Document.Delete(legalActStartRange);
                            using (ControllerLegislator controllerLegislator = new ControllerLegislator(true))
                            {
                                richEditEditor.ForceExecuteCommand(EditorCommandId.InsertMarkEditorCommandId,
                                new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, controllerLegislator),
                                new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, true));
                            }
                            richEditEditor.SaveDocument();
                            projectFile.ZipxFile.Save(ZipxFiles.MAIN_EDIT, projectFile.TempMainFile, false);
                            DoProgress("Zaktualizowano plik projektu");
                        }
                        catch (Exception ex)
                        {
                            // Errors while rebuilding the title appear only as progress text, so
                            // attachment updates still run.
                            DoProgress(ex.Message);
                        }
                    }
                }
            }
            // Only attachments flagged to allow header replacement are touched. Other relations
            // keep their content.
            foreach (var item in projectFile.ZipxConf.InternalRelations)
            {
                if (item.RelationType == InternalRelationType.Attachment && item.AllowReplaceHeaderWhenMarkChanged)
                {
                    DoProgress("Aktualizowanie nagłówka załącznika " + item.Number + "...");
                    // A new editor is created for each attachment, so no content carries over from
                    // one attachment to the next.
                    using (var richEditEditor = new EditorControl(projectFile.ZipxConf, InternalRelationType.Main))
                    {
                        // When the package has no data for the attachment, that attachment is
                        // skipped.
                        byte[] filedata = projectFile.ZipxFile.GetFileData(ZipxFiles.GetContentFilePath(item.FileName));
                        if (filedata.IsNotNull())
                        {
                            // The attachment is loaded from bytes read straight from the package,
                            // not from a file.
                            richEditEditor.LoadDocument(filedata);
                            var legalActStartRange = richEditEditor.GetAttachmentHeaderRange();
                            // The old header is removed only when a non-empty range is found;
                            // otherwise a header is just appended.
                            if (legalActStartRange != null && legalActStartRange.Length > 0)
                                richEditEditor.Document.Delete(legalActStartRange);
                            XElement attachmentHeaderXml = null;
                            using (ControllerLegislator controllerLegislator = new ControllerLegislator(true))
                            {
                                var cmdResult = richEditEditor.ForceExecuteCommand(EditorCommandId.AppendAttachmentUnitEditorCommandId,
                                new EditorCommandParameter(EditorCommandParameterId.CommandIdParameterId, item),
                                new EditorCommandParameter(EditorCommandParameterId.PageLandscapeCommandParameterID, false),
                                new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, controllerLegislator));
                                // The command result is checked by type. Any other result leaves
                                // attachmentHeaderXml null, and the attachment's entry in the main
                                // XML is then left unchanged.
                                if (cmdResult is AppendAttachmentUnit)
                                {
                                    var resultCommand = cmdResult as AppendAttachmentUnit;
                                    XElement xml = resultCommand.Xml;
                                    if (xml.HasElements)
                                    {
                                        // The first "do-aktu" element of the new header carries
                                        // the number and date copied into the attachment's entry
                                        // in the main XML.
                                        var hxml = xml.Elements().Where(xe => xe.Name.LocalName == ("do-aktu"));
                                        if (hxml.Count() > 0)
                                        {
                                            attachmentHeaderXml = hxml.First();
                                        }
                                    }
                                }
                            }
                            string fileName = Path.Combine(projectFile.ProjectDir, item.FileName);
                            richEditEditor.SaveDocument(fileName, richEditEditor.DefaultFormat);
                            // The bytes saved to the project directory replace the attachment's
                            // Content entry in the package.
                            projectFile.ZipxFile.Save(@"Content\" + item.FileName, File.ReadAllBytes(fileName), false);
                            if (attachmentHeaderXml != null)
                            {
                                // The attachment is located in the main XML by its Id.
                                SigningController.ChangeDateAndNumberInAttachments(projectFile.CurrentXmlFilePath, item.Id, attachmentHeaderXml);
                            }
                        }
                    }
                }
            }
            DoProgress("Zapisywanie pliku XML...");
            // The XML is saved last because ChangeDateAndNumberInAttachments changes it on disk
            // after the attachment loop.
            projectFile.ZipxFile.Save(ZipxFiles.XML, projectFile.CurrentXmlFilePath, false);
            projectFile.ZipxFile.SaveAll();
        }
        /// <summary>
        /// Obsługa zdarzenia przed zablokowaniem dokumentu.
        /// Eksportuje załączniki i dokument do folderu tymczasowego zdefiniowanego w ustawieniach.
        /// </summary>
        private void zipxFile_BeforeLockDocument(object sender, EventArgs e)
        {
            DoProgress("Rozpakowanie plików...");
            // Attachments are extracted into the same temporary directory that ExportToPDF and
            // addImages use.
            fileHelper.ZipxFile.SaveAttachmentsTo(fileHelper.ZipxConf.Settings.TemporaryDirectory);
            // The extracted XML takes the file name of the package's XML entry.
            string xmlFilePath = Path.Combine(fileHelper.ZipxConf.Settings.TemporaryDirectory, ZipxFiles.XML.FileName);
            byte[] bytes = fileHelper.ZipxFile.GetXmlData();
            // XML is written only when the package returns data for it.
            if (bytes.IsNotNull())
                File.WriteAllBytes(xmlFilePath, bytes);
            if (CreatePdfAndHtmlFile)
            {
                DoProgress("Zapisywanie pliku podglądu PDF...");
                if (xmlFilePath.FileExists())
                    ExportToPDF(fileHelper, xmlFilePath);
            }
        }
        #endregion
        #region Main
        /// <summary>
        /// Does nothing. The using blocks in the static APIs therefore free no resources of this
        /// instance.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Callers of the static APIs can subscribe here to receive the notice type, text and
        /// exception exactly as the instance raised them.
        /// </summary>
        public static event MessageNotifyDelegate SignZipxAPIMessageNotifyEvent;
        /// <summary>
        /// Throws FileNotFoundException for a missing file instead of returning false. Otherwise it
        /// opens the package, verifies its signatures and hides the wait form on every exit path.
        /// </summary>
        public static bool VerifyZipxApi(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Nie znaleziono pliku do weryfikacji", zipxFilePath);
            }
            try
            {
                WaitForm.Show("Weryfikacja podpisów...");
                // Initialize runs on every call, unlike SignJaltavelWordDocument, which checks
                // Initialized first.
                SigningController.Initialize();
                using (var z = ZipxFileController.Open(zipxFilePath, null, false, false, false))
                {
                    SignaturesVerifyInfo result = Solmeren.Security.Forms.SecurityFormController.Verify(z, true);

                    // Success means the verification result is vrOk; any other result is reported
                    // as false.
                    return result.Result == VerifyResult.vrOk;
                }
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Signs a package using configuration from the dependency container and returns Execute's
        /// result. Afterwards it saves the chosen settings and, only on success, signs the JALTAVEL
        /// template. Exceptions outside Execute's own handling, such as from the constructor,
        /// propagate after the wait form is hidden.
        /// </summary>
        public static bool SignZipxAPI(string zipxFilePath, bool counterSign, bool dontGeneratePdf = true, bool signJaltavelWordDocumentIfExists = true, string customDocumentNumber = null, DateTime? customDocumentDate = null)
        {
            try
            {
                IMessageBoxControllerSingleton msgb = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
                // The log controller also provides the configuration that supplies the proxy and
                // signing settings below.
                ILogFileControllerSingleton controller = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
                IConfigFileControllerSingleton currentConfig = controller.ConfigFileController;
                SigningController.Initialize();
                customDocumentDate = customDocumentDate.IsNull() ? DateTime.MinValue : customDocumentDate.Value;
                // Nullable Value would throw on null, so a missing date becomes MinValue first;
                // the constructor treats MinValue as "no custom date" and leaves the package date
                // alone.
                using (var c = new SignZipxController(zipxFilePath, customDocumentNumber, customDocumentDate.Value))
                {
                    c.DontGeneratePdf = dontGeneratePdf;
                    // The static handlers are subscribed, so progress shows in the wait form and
                    // notices go through c_MessageNotifyEvent.
                    c.MessageNotifyEvent += c_MessageNotifyEvent;
                    c.Progress += SigningProgress;
                    c.CertifaceteSelected += c_CertifaceteSelected;

                    // Proxy and signing options come from the loaded configuration file, and
                    // counterSign is passed straight to Execute.
                    bool result = c.Execute(currentConfig.ConfigFile.Proxy.GetProxySettings(), currentConfig.ConfigFile.Administrative.GetSigningDataSettings(), counterSign);

                    try
                    {
                        // Settings are saved for a later SignPdfPadesAPI call, which signs the PDF
                        // with the same choices; save errors are ignored.
                        if (c.CurrentSignSettings.IsNotNull())
                        {
                            // The file has a fixed name in the default directory, so each
                            // successful save replaces the previous settings.
                            var fn = Path.Combine(currentConfig.DefaultDirectory, "SignSettings.xml");
                            c.CurrentSignSettings.SaveSettings(fn);
                        }
                    }
                    catch { }

                    try
                    {
                        // The JALTAVEL template is signed only after a successful signature, with the
                        // settings chosen for it; errors are logged, not rethrown.
                        if (signJaltavelWordDocumentIfExists & result)
                        {
                            c.SignJaltavelWordDocument();
                        }
                    }
                    catch (Exception ex)
                    {
                        controller.LogException(ex);
                    }
                    return result;
                }
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Overload that always exports the preview PDF while locking.
        /// </summary>
        public static bool BlockZipxAPI(string zipxFilePath)
        {
            return BlockZipxAPI(zipxFilePath, true);
        }

        /// <summary>
        /// Locks a package unless it is already locked, and returns true after a successful lock.
        /// Exceptions from locking propagate after the wait form is hidden.
        /// </summary>
        public static bool BlockZipxAPI(string zipxFilePath, bool createPdfFile)
        {
            try
            {
                // No number and a MinValue date are passed, so the package metadata is not marked
                // for update.
                using (var c = new SignZipxController(zipxFilePath, null, DateTime.MinValue))
                {
                    c.CreatePdfAndHtmlFile = createPdfFile;
                    c.MessageNotifyEvent += c_MessageNotifyEvent;
                    c.Progress += BlockingProgress;
                    c.CertifaceteSelected += c_CertifaceteSelected;

                    // An already locked package is left unchanged and reported as false, without a
                    // message.
                    if (c.fileHelper.ZipxConf.Mark.IsLocked)
                        return false;

                    // A package with no status is treated as a project before locking.
                    if (c.fileHelper.ZipxConf.Mark.Status == LegalActStatus.Empty)
                        c.fileHelper.ZipxConf.Mark.Status = LegalActStatus.Project;

                    // SetId runs before BlockDocument, which writes the configuration back into
                    // the package.
                    c.fileHelper.ZipxConf.SetId(c.fileHelper.ZipxFile);

                    c.BlockDocument();
                    c.DoMessageNotifiEvent(MessageType.ShowInformation, "Pomyślnie zablokowano dokument.");
                }
                return true;
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Removes signatures from the package and returns the result of RemoveSignatures. On
        /// success it also deletes the package PDF and shows a notice. Exceptions propagate after
        /// the wait form is hidden.
        /// </summary>
        public static bool UnBlockZipx(string zipxFilePath)
        {
            try
            {
                using (var c = new SignZipxController(zipxFilePath, null, DateTime.MinValue))
                {
                    c.fileHelper.ZipxConf.SetId(c.fileHelper.ZipxFile);
                    // The configuration with its id is written back before the signatures are
                    // removed.
                    c.fileHelper.ZipxConf.AddToZipx(c.fileHelper.ZipxFile, false);

                    // The PDF is deleted only when signatures were removed, since it may carry a
                    // PAdES signature or signature list for them.
                    bool result = c.fileHelper.ZipxFile.RemoveSignatures(false, true);
                    if (result)
                    {
                        c.fileHelper.ZipxFile.FileDelete(ZipxFiles.PDF, true);
                        c.DoMessageNotifiEvent(MessageType.ShowInformation, "pomyślnie odblokowano dokument.");
                    }
                    return result;
                }
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Adds a PAdES signature to a PDF only when configuration enables it, reusing the settings
        /// saved by SignZipxAPI; otherwise it returns false and leaves the file untouched. Example:
        /// with the document-date option on and signDate MinValue, the current time is used.
        /// </summary>
        public static bool SignPdfPadesAPI(DateTime signDate, string pdfFilePath)
        {
            try
            {
                IConfigFileControllerSingleton currentConfig = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
                if (currentConfig.ConfigFile.Administrative.SimpleSigning.AppendPadesToPDF)
                {
                    DateTime signingDate = currentConfig.ConfigFile.Administrative.SimpleSigning.UseDocumentDateAsSigningDate && signDate != DateTime.MinValue ? signDate : DateTime.Now;
                    SignSettings signSettings = null;
                    string signSettingsPath = null;

                    try
                    {
                        signSettingsPath = Path.Combine(currentConfig.DefaultDirectory, "SignSettings.xml");
                        // If reading the saved file throws, the settings are treated as absent.
                        signSettings = signSettingsPath.GetSettings();
                        if (signSettings.IsNotNull())
                        {
                            // The loaded settings are pointed at the target PDF and the chosen
                            // signing date before use.
                            signSettings.FileName = pdfFilePath;
                            signSettings.DocumentDate = signingDate;
                        }
                    }
                    catch
                    {
                        signSettings = null;
                    }
                    finally
                    {
                        // The settings file saved by SignZipxAPI is deleted even when loading
                        // fails, so each stored setting is used by at most one PAdES call.
                        signSettingsPath.FileDelete();
                    }

                    // A null signSettings is passed when no saved settings exist or they could not
                    // be read.
                    return SigningFormController.SignPades(pdfFilePath, signSettings, signingDate, currentConfig.ConfigFile.Administrative.SimpleSigning.DoNotShowPadesInPdf);
                }
            }
            finally
            {
                WaitForm.Hide();
            }
            return false;
        }

        public static bool MergePdfFiles(params string[] fileNames)
        {
            // The first name is the output file and the rest are merged into it; any other entry
            // equal to the first is dropped, and an empty array throws.
            var outFileName = fileNames[0];
            // Example: out.pdf, a.pdf, out.pdf, b.pdf merges a.pdf and b.pdf into out.pdf.
            var rest = new List<string>(fileNames.Where(x => x != outFileName));
            using (var c = new VELVENEX.Export.Controllers.MergePdfFilesToOneController())
            {
                var result = c.MergePdfFilesToOne(outFileName, rest);
                // Success is judged only by whether the returned path names an existing file.
                return result.FileExists();
            }
        }


        /// <summary>
        /// Reads the formatting settings from configuration and delegates footer creation,
        /// returning that call's result.
        /// </summary>
        public static bool CreatePdfFooterAPI(string zipxFilePath, string pdfFilePath, bool saveToZipx)
        {
            var formatting = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().ConfigFile.Formatting;
            using (ControllerLegislator controllerLegislator = new ControllerLegislator())
            {
                return controllerLegislator.CreatePdfFooterAPI(zipxFilePath, pdfFilePath, saveToZipx, formatting);
            }
        }

        /// <summary>
        /// Returns false instead of throwing. Any exception is logged through the container's log
        /// controller.
        /// </summary>
        public static bool AppendBinaryAttachmentHeader(string attachmentPdfFileName, string attachmentId, string zipxFilePath)
        {
            try
            {
                using (AppendBinaryAttachmentHeaderController c = new AppendBinaryAttachmentHeaderController())
                {
                    c.AppendBinaryAttachmentHeader(attachmentPdfFileName, attachmentId, zipxFilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                var logger = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
                logger.LogException(ex);
            }
            return false;
        }

        /// <summary>
        /// Exports the package XML to the requested PDF path. Exceptions propagate after the wait
        /// form is hidden, and the result is whether the exporter's returned path exists.
        /// </summary>
        public static bool CreatePdfAPI(string zipxFilePath, string outPdfFilePath)
        {
            try
            {
                using (var lapxFile = Solmeren.Zipx.ZipxFileController.Open(zipxFilePath, null, false, false, false, null))
                {
                    using (var controllerLegislator = new ControllerLegislator(false))
                    {
                        List<IXmlInfo> xmlInfoList = null;
                        using (var controller = new GetXmlInfoListBasedXmlFileController())
                        {
                            // The XML is taken from the opened package, not from a temporary file.
                            xmlInfoList = controller.GetXmlInfoListBasedXmlFile(lapxFile.GetXml());
                        }
                        // outPdfFilePath is replaced by the path the exporter returns, and that
                        // path is the one checked.
                        outPdfFilePath = controllerLegislator.ExportToPdf(xmlInfoList, outPdfFilePath, lapxFile, null, ProgressMock, SuteViewType.Signer);
                    }
                }
            }
            finally
            {
                WaitForm.Hide();
            }
            return outPdfFilePath.FileExists();
        }


        /// <summary>
        /// Shows each export message in the wait form. CreatePdfAPI hides the form in its finally
        /// block.
        /// </summary>
        static int ProgressMock(string text)
        {
            WaitForm.Show(text);
            return 0;
        }

        /// <summary>
        /// Empty handler, so the static APIs ignore certificate selections.
        /// </summary>
        static void c_CertifaceteSelected(object sender, Solmeren.CommonClasses.EventArgs<string> e)
        {
        }

        /// <summary>
        /// Wait-form handler for locking: an empty text resets the position to centre and hides the
        /// form, and any other text shows it centred. Wait-form exceptions are swallowed so
        /// progress reporting never stops the lock.
        /// </summary>
        private static void BlockingProgress(object sender, Solmeren.CommonClasses.EventArgs<string> e)
        {
            try
            {
                if (string.IsNullOrEmpty(e.Entity))
                {
                    WaitForm.SetPosition(Solmeren.WindowsForms.Splash.Common.WaitFormPosition.CenterScreen);
                    WaitForm.Hide();
                }
                else
                {
                    WaitForm.Show("Blokowanie projektu", e.Entity, Solmeren.WindowsForms.Splash.Common.WaitFormPosition.CenterScreen);
                }

            }
            catch { }
        }

        /// <summary>
        /// Works like BlockingProgress but uses the signing title and the upper-right corner.
        /// Hiding still resets the position to centre.
        /// </summary>
        private static void SigningProgress(object sender, Solmeren.CommonClasses.EventArgs<string> e)
        {
            try
            {
                if (string.IsNullOrEmpty(e.Entity))
                {
                    WaitForm.SetPosition(Solmeren.WindowsForms.Splash.Common.WaitFormPosition.CenterScreen);
                    WaitForm.Hide();
                }
                else
                {
                    WaitForm.Show("Podpisywanie projektu", e.Entity, Solmeren.WindowsForms.Splash.Common.WaitFormPosition.UpperRight);
                }

            }
            catch { }
        }

        /// <summary>
        /// Default route for instance notices. The wait form is hidden first, information and
        /// warnings become message boxes, and LogException writes to the log only when an exception
        /// is present.
        /// </summary>
        private static void c_MessageNotifyEvent(MessageType messageType, string message, Exception ex)
        {
            // A subscribed static handler replaces the default message boxes and logging entirely.
            if (SignZipxAPIMessageNotifyEvent != null)
            {
                SignZipxAPIMessageNotifyEvent(messageType, message, ex);
            }
            else
            {
                WaitForm.Hide();
                IMessageBoxControllerSingleton msgb = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
                ILogFileControllerSingleton controller = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
                IConfigFileControllerSingleton currentConfig = controller.ConfigFileController;
                switch (messageType)
                {
                    case MessageType.ShowInformation:
                        msgb.ShowInformation(message);
                        break;
                    case MessageType.ShowWarning:
                        msgb.ShowWarning(message);
                        break;
                    case MessageType.ShowError:
                        // Errors show the exception, not the message; a ShowError notice must
                        // carry an exception.
                        msgb.ShowException(ex);
                        break;
                    case MessageType.LogException:
                        if (ex.IsNotNull())
                        {
                            controller.LogException(ex);
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Always returns true. Exceptions from the helper are not caught here.
        /// </summary>
        public static bool ShowSignatures(string fileName)
        {
            DigitalSignaturesHelper.ShowSignatures(fileName);
            return true;
        }

        /// <summary>
        /// Returns false for a missing file. Otherwise it strips signatures, deletes the PDF,
        /// updates the mark, writes the configuration, unlocks the package, removes comments and
        /// returns true. When no configuration is given, it is loaded from the package.
        /// </summary>
        public static bool RemoveSignatures(string fileName, IZipxConfiguration zipxConf = null)
        {
            if (fileName.FileExists())
            {
                using (var lapxFile = ZipxFileController.Open(fileName, null, false, false, false))
                {
                    if (zipxConf.IsNull())
                    {
                        var zipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
                        zipxConf = zipxConfigurationController.LoadZipxConf(lapxFile);
                    }

                    zipxConf.SetId(lapxFile);

                    // Signatures are removed and the PDF deleted before unlocking, so the unlocked
                    // package holds no stale signed output; comment removal errors are ignored.
                    lapxFile.RemoveSignatures(false, true);
                    lapxFile.FileDelete(ZipxFiles.PDF, true);

                    // The mark tells the package's state once the signatures are gone, as after signing.
                    zipxConf.Mark.IsSigned = lapxFile.IsSigned;
                    zipxConf.Mark.IsSignedPartial = lapxFile.IsSignedPartial;
                    zipxConf.Mark.IsFrozen = lapxFile.IsFrozen;
                    zipxConf.AddToZipx(lapxFile, false);

                    lapxFile.UnlockFile();

                    try
                    {
                        // Comment removal runs after unlocking. Its errors are ignored, so true is
                        // returned either way.
                        DependencyInjectionController.Instance.GetInstance<IRichEditCommentRemoveService>().RemoveComments(lapxFile, zipxConf);
                    }
                    catch { }
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
