/*
 * Creates new legal-act packages (.zipx) for the editor from several sources: an empty placeholder
 * file, an existing package or template, an XML, NORDARIA ZIP, LAPX or Word file, or documents
 * built by a SOLLALOR-backed service controller. Each public creator first rejects the free
 * edition with ThrowIfFreeVersion, and most then require a default issuing body in the
 * configuration. Service-based creators also require LoginToSollalorApi to succeed, and route the
 * service's progress events to the wait form. Each creator returns an OpenedFile whose Succeed
 * flag is worked out from disk: the target file must exist and be longer than one byte. Files of
 * length 0 or 1 are treated as placeholders, not as finished packages.
 */
using System;
using Solmeren.CommonClasses;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Interfeces;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.Zipx;
using Solmeren.Zipx.Legislator.Magic.Government;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using DevExpress.XtraBars.Ribbon;
using VELVENEX.Editor.ZALNOLIO;
using VELVENEX.Editor.Import.Xml;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.UI.Controllers.LegalActControllers;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Editor.Word.Forms;
using Legislator.BackstageViewControls.Controllers;
using Legislator.Configuration.Controllers;
using Legislator.UI.Models;
using Legislator.UI.Properties;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// implementacja kontrolera formularza głównego interfejsu użytkownika aplikacji
    /// </summary>
    public class CreateFileControllerSingleton : LegislatorUIControllerBase, ICreateFileControllerSingleton
    {
        /// <summary>
        /// Holds the configuration: issuing bodies, default directory, temp directory, edition
        /// flags and license key state. Nearly every method reads it.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; }
        /// <summary>
        /// Loads and builds package configurations and supplies InternalFileCreator instances.
        /// </summary>
        public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; }
        /// <summary>
        /// Used by LoginToSollalorApi and also supplies LogFileController, so it must be non-null
        /// when the constructor runs.
        /// </summary>
        public VELVENEX.Editor.Sollalor.Validators.ISollalorLoginValidatorControllerSingleton SollalorLoginValidatorController { get; }
        /// <summary>
        /// Used only by ShowMagicMainForm to ask whether the add-in can start and which type it is.
        /// </summary>
        public VELVENEX.Editor.Word.IWordControllerSingleton WordController { get; }
        /// <summary>
        /// Receives the exception logged when a Word import fails, before the user sees a generic
        /// message.
        /// </summary>
        public ILogFileControllerSingleton LogFileController { get; }
        /// <summary>
        /// Asked for license information when the license key's validity has not yet been
        /// determined.
        /// </summary>
        public IStartupControllerSingleton StartupController { get; }

        /// <summary>
        /// konstruktor
        /// </summary>
        public CreateFileControllerSingleton(
            IConfigFileControllerSingleton configFileController,
            IZipxConfigurationControllerSingleton zipxConfigurationController,
            VELVENEX.Editor.Sollalor.Validators.ISollalorLoginValidatorControllerSingleton sollalorLoginValidatorController,
            VELVENEX.Editor.Word.IWordControllerSingleton wordController,
            IStartupControllerSingleton startupController)
        {
            ConfigFileController = configFileController;
            ZipxConfigurationController = zipxConfigurationController;
            SollalorLoginValidatorController = sollalorLoginValidatorController;
            WordController = wordController;
            // The log controller is taken from the login validator rather than passed in, so both
            // write to the same log.
            LogFileController = sollalorLoginValidatorController.LogFileController;
            StartupController = startupController;
        }

        /// <summary>
        /// Tworzony na podstawie istniejącego dokumentu zmianowego
        /// </summary>
        public IOpenedFile CreateNewAmendment(string filePath = null)
        {
            // Every service-based creator first requires a paid edition, then a working SOLLALOR login,
            // then a default issuing body. If the login fails, no exception is raised; only the
            // result reports failure.
            ThrowIfFreeVersion();
            // If the login or connection check fails, the service is never called and filePath
            // keeps the value passed in, so the result reflects that value only.
            if (LoginToSollalorApi())
            {
                // Only the presence of a default issuing body is checked here; the body itself is
                // not passed to the service.
                if (ConfigFileController.ConfigFile.LegislativeBodies.GetDefault().IsNotNull())
                {
                    // The using block disposes the service controller after each call, so the
                    // handlers attached below do not outlive this operation.
                    using (var zalnolio = new ZalnolioController())
                    {
                        zalnolio.ClearEvents();
                        zalnolio.Progress += zalnolio_Process;
                        zalnolio.ProcessEnd += zalnolio_ProcessEnd;
                        // The service returns the path it actually wrote, which may differ from
                        // the requested one, and that path replaces filePath for the result check.
                        filePath = zalnolio.CreateNewAmendment(filePath);
                    }
                }
                else
                {
                    throw new Exception($"Nie zdefiniowano organów wydających!");
                }
            }
            // Example: a created 40 KB package gives Succeed = true. A cancelled service call that
            // leaves a 0-byte or 1-byte file gives Succeed = false with the same path.
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzony na podstawie istniejącego dokumentu ujednolicenia
        /// </summary>
        public IOpenedFile CreateNewConsolidation(string filePath = null)
        {
            ThrowIfFreeVersion();
            // Same gate as CreateNewAmendment: paid edition, SOLLALOR login with a live
            // connection, then a default issuing body. Only the service call differs.
            if (LoginToSollalorApi())
            {
                if (ConfigFileController.ConfigFile.LegislativeBodies.GetDefault().IsNotNull())
                {
                    using (var zalnolio = new ZalnolioController())
                    {
                        zalnolio.ClearEvents();
                        zalnolio.Progress += zalnolio_Process;
                        zalnolio.ProcessEnd += zalnolio_ProcessEnd;
                        // The consolidation service returns the path of the file it created, and
                        // that path replaces the one passed in.
                        filePath = zalnolio.CreateConsolidation(filePath);
                    }
                }
                else
                {
                    throw new Exception($"Nie zdefiniowano organów wydających!");
                }
            }
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzy nowy dokument w istniejącym pliku o długości 0
        /// </summary>
        public IOpenedFile CreateFileBasedEmptyFile(string filePath)
        {
            // Builds a package inside a file the caller already created. The file's length selects
            // the action: 0 bytes produces a blank act, 1 byte is read as a one-letter command,
            // and anything longer is left untouched.
            ThrowIfFreeVersion();
            // A missing file skips all work, and the final check then reports failure.
            if (filePath.FileExists())
            {
                // The default issuing body supplies the names and the default act type for the
                // blank package created below.
                var legislativeBody = ConfigFileController.ConfigFile.LegislativeBodies.GetDefault();

                if (legislativeBody.IsNotNull())
                {
                    var fileInfo = new FileInfo(filePath);
                    // A zero-length file gets a blank act of the body's default type, which
                    // overwrites it.
                    if (fileInfo.Length == 0)
                    {
                        // Builds a temporary blank package. The act type comes from the body's
                        // default type; if that conversion yields null, Undefined is used instead.
                        // The status is NotInForce, the date is DateTime.MinValue, the title
                        // starts with "w sprawie ", and the body's nominative and genitive names
                        // are filled in.
                        using (var zipxFileController = ZipxFileController.Create(new Mark(legislativeBody.GetDefaultLegalActType().GetElementName().ToLegalActType() ?? LegalActType.Undefined, LegalActStatus.NotInForce, DateTime.MinValue, string.Empty, legislativeBody.NameNominative, legislativeBody.NameGenitive, "w sprawie ", true), null, null))
                        {
                            // Overwrites the placeholder with the temporary package's file before
                            // the controller is disposed at the end of the using block.
                            File.Copy(zipxFileController.FilePath, filePath, true);
                        }
                    }
                    else if (fileInfo.Length == 1)
                    {
                        // A one-byte file is read as text and trimmed. A single whitespace byte
                        // therefore becomes empty and nothing is created.
                        var fileContent = File.ReadAllText(filePath).Trim();
                        if (fileContent.IsNotNullOrEmpty())
                        {
                            // Case is ignored: "z" or "Z" runs the amendment service on this path,
                            // "j" or "J" runs the consolidation service. Any other character
                            // leaves the file at one byte, so Succeed comes out false. Unlike the
                            // public service creators, these branches make no SOLLALOR login call
                            // before the service runs.
                            if (fileContent.ToUpper() == "Z")
                            {
                                using (var zalnolio = new ZalnolioController())
                                {
                                    zalnolio.ClearEvents();
                                    zalnolio.Progress += zalnolio_Process;
                                    zalnolio.ProcessEnd += zalnolio_ProcessEnd;
                                    zalnolio.CreateNewAmendment(filePath);
                                }
                            }
                            else if (fileContent.ToUpper() == "J")
                            {
                                using (var zalnolio = new ZalnolioController())
                                {
                                    zalnolio.ClearEvents();
                                    zalnolio.Progress += zalnolio_Process;
                                    zalnolio.ProcessEnd += zalnolio_ProcessEnd;
                                    zalnolio.CreateConsolidation(filePath);
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception($"Nie zdefiniowano organów wydających!");
                }
            }
            // The same path always comes back. Example: a 1-byte file holding "J" whose
            // consolidation completes grows past 1 byte and gives Succeed = true.
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzony na podstawie utworzonego pliku wskazanegO
        /// </summary>
        public IOpenedFile CreateFile(string filePath = null, IZipxConfiguration zipxConf = null, bool showZipxConfigurationForm = true)
        {
            // Builds a package directly from a configuration, either the one passed in or one
            // edited in the configuration form.
            ThrowIfFreeVersion();
            bool asDefault = false;

            // With the form suppressed, zipxConf must be supplied by the caller; a null value
            // leads to the failure result below.
            if (showZipxConfigurationForm)
            {
                // The form starts from the supplied configuration. Its result replaces zipxConf,
                // and a null or mark-less result ends in failure.
                zipxConf = ZipxConfigurationForm.ShowConfiguration(zipxConf, false, ref asDefault);
            }

            if (zipxConf.IsNotNull() && zipxConf.Mark.IsNotNull())
            {
                string footnoteText = string.Empty;
                //Dalszy kod pobiera stopkę wydającego z konfiguracji aplikacji i zapisuje na dokumencie zipx (także rozporządzenie!)
                var legislativeBody = ConfigFileController.ConfigFile.LegislativeBodies.Where(x => x.NameGenitive.Equals(zipxConf.Mark.FullTitle.GetLegislativeBodyNameGenetive())).FirstOrDefault();
                // The footnote stays empty unless some configured body's genitive name exactly
                // matches, including case, the genitive name taken from the mark's full title. The
                // first match wins.
                if (legislativeBody.IsNotNull())
                {
                    footnoteText = legislativeBody.FootnoteText;
                }

                // The mark, target path and issuing body footnote are passed to the package
                // factory. A null result also ends in failure.
                var zipxFile = ZipxFileController.Create(zipxConf.Mark, filePath, footnoteText);
                if (zipxFile.IsNotNull())
                {
                    // The configuration is written into the new package before the internal files
                    // are generated from it.
                    zipxConf.AddToZipx(zipxFile, false);
                    // Generates the package's internal files from its content; the second argument
                    // is false, as in the AddToZipx call above.
                    new InternalFileCreator(ZipxConfigurationController).CreateInternalFiles(zipxFile, false);
                    return new OpenedFile() { FilePath = zipxFile.FilePath, Succeed = true };
                }
            }
            // The failure result carries an empty path rather than the requested one.
            return new OpenedFile() { FilePath = String.Empty, Succeed = false };
        }

        /// <summary>
        /// Tworzony na podstawie podanego pliku
        /// </summary>
        public IOpenedFile CreateNewBasedOnTemplate(string filePath)
        {
            // Makes a new act from a template package. It works on a copy in the temp directory
            // under a generated name, so the template file is never modified.
            ThrowIfFreeVersion();
            // Example: a generated id "a1b2" becomes "A1B2.zipx" inside
            // ConfigFileController.TempDirectory.
            var randomNumber = string.Empty.GenerateId().ToUpper() + ".zipx";
            var newDirectory = Path.Combine(ConfigFileController.TempDirectory, randomNumber);
            // If the copy does not appear, the package step is skipped and filePath still holds
            // the template path for the result check.
            filePath.FileCopy(newDirectory);
            if (newDirectory.FileExists())
            {
                using (var zipxFile = ZipxFileController.Open(newDirectory))
                {
                    // Signatures are removed because the content will change and belongs to a new
                    // document.
                    zipxFile.RemoveSignatures();
                    var zipxConf = ZipxConfigurationController.LoadZipxConf(zipxFile);
                    // Gives the copy a fresh identity, so it is not taken for the template it came
                    // from.
                    zipxConf.SetId(zipxFile);
                    // DateTime.MinValue is the same empty date used when a blank act is created.
                    zipxConf.Mark.FullTitle.Date = DateTime.MinValue;
                    // A template may carry a preset act number. It becomes the new act's number,
                    // otherwise the number is emptied; then the template number and name are
                    // cleared so the copy is no longer marked as a template.
                    zipxConf.Mark.FullTitle.Numbers.Default.Number = zipxConf.Mark.TemplateNumber.IsNotNullOrEmpty() ? zipxConf.Mark.TemplateNumber : String.Empty;
                    zipxConf.Mark.TemplateNumber = string.Empty;
                    zipxConf.Mark.TemplateName = string.Empty;
                    // The template's amendment history does not carry over into the new act.
                    zipxConf.Mark.Modifications.Clear();
                    zipxConf.AddToZipx(zipxFile);
                    //aby zewnętrzny program, który go otworzył stworzył na nowo pdf-a aktu!
                    zipxFile.FileDelete(ZipxFiles.PDF, true);
                    zipxFile.FileDelete(ZipxFiles.XML, true);
                    // The package is unlocked before SaveAll so the saved copy can be opened for
                    // editing.
                    zipxFile.UnlockFile();
                    zipxFile.SaveAll();
                }
                // From here on the result points at the temp copy, not at the template.
                filePath = newDirectory;
            }
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzony na podstawie istniejącego pliku
        /// </summary>
        public IOpenedFile CreateNewFromExisting(string filePath = null)
        {
            // Works like CreateNewBasedOnTemplate, but the source is chosen in a dialog. Here the
            // act number is always cleared and any template number or name is kept.
            ThrowIfFreeVersion();
            // The dialog starts in the configured default directory and lists only .zipx files.
            using (var dialog = new OpenFileDialog()
            {
                InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value,
                Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx"
            })
            {
                // If the dialog is cancelled, nothing is copied and the result checks the filePath
                // argument as passed in.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var selectedFilePath = dialog.FileName;
                    if (selectedFilePath.FileExists())
                    {
                        var randomNumber = string.Empty.GenerateId().ToUpper() + ".zipx";
                        var newDirectory = Path.Combine(ConfigFileController.TempDirectory, randomNumber);
                        // The chosen file is copied, never opened in place, so the source package
                        // keeps its signatures, id and number.
                        selectedFilePath.FileCopy(newDirectory);
                        if (newDirectory.FileExists())
                        {
                            using (var zipxFile = ZipxFileController.Open(newDirectory))
                            {
                                zipxFile.RemoveSignatures();
                                var zipxConf = ZipxConfigurationController.LoadZipxConf(zipxFile);
                                zipxConf.SetId(zipxFile);
                                zipxConf.Mark.FullTitle.Date = DateTime.MinValue;
                                // The number is always emptied, unlike in
                                // CreateNewBasedOnTemplate, because a regular act's number is not
                                // meant to be reused.
                                zipxConf.Mark.FullTitle.Numbers.Default.Number = string.Empty;
                                zipxConf.Mark.Modifications.Clear();
                                zipxConf.AddToZipx(zipxFile);
                                //aby zewnętrzny program, który go otworzył stworzył na nowo pdf-a aktu!
                                zipxFile.FileDelete(ZipxFiles.PDF, true);
                                zipxFile.FileDelete(ZipxFiles.XML, true);
                                zipxFile.UnlockFile();
                                zipxFile.SaveAll();
                            }
                            // The caller receives the temp copy's path, so saving later needs a
                            // new location.
                            filePath = newDirectory;
                        }
                    }
                }
            }
            // Success means the copy exists and is larger than one byte.
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzony na podstawie istniejącego pliku NORDARIA
        /// </summary>
        public IOpenedFile CreateNewTechnicalAmendment(string filePath = null)
        {
            // Service-based like CreateNewAmendment, but uses the technical-amendment service on a
            // path the caller may supply.
            ThrowIfFreeVersion();
            if (LoginToSollalorApi())
            {
                if (ConfigFileController.ConfigFile.LegislativeBodies.GetDefault().IsNotNull())
                {
                    using (var zalnolio = new ZalnolioController())
                    {
                        zalnolio.ClearEvents();
                        zalnolio.Progress += zalnolio_Process;
                        zalnolio.ProcessEnd += zalnolio_ProcessEnd;
                        // The path returned by the service is the one checked for success.
                        filePath = zalnolio.CreateNewTechnicalAmendment(filePath);
                    }
                }
                else
                {
                    throw new Exception($"Nie zdefiniowano organów wydających!");
                }
            }
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzony w trybie śledzenia zmian treści aktu pobranego z SOLLALOR
        /// </summary>
        public IOpenedFile CreateNewTrackingChangesAmendment()
        {
            // This creator takes no input path, so the result rests on the path returned by the
            // service. If login fails, the path stays null.
            var filePath = default(string);
            ThrowIfFreeVersion();
            if (LoginToSollalorApi())
            {
                if (ConfigFileController.ConfigFile.LegislativeBodies.GetDefault().IsNotNull())
                {
                    using (var zalnolio = new ZalnolioController())
                    {
                        zalnolio.ClearEvents();
                        zalnolio.Progress += zalnolio_Process;
                        zalnolio.ProcessEnd += zalnolio_ProcessEnd;
                        // Takes no path: the service alone decides where the tracking-changes
                        // document is written.
                        filePath = zalnolio.CreateNewTrackingChangesAmendment();
                    }
                }
                else
                {
                    throw new Exception($"Nie zdefiniowano organów wydających!");
                }
            }
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzony na podstawie modelu dokumentu Załącznika
        /// </summary>
        public IOpenedFile CreateNewAttachmentModeDocument(string filePath = null)
        {
            // Builds an attachment-model document by generating its XML, importing that XML as a
            // package, then marking the package as a model.
            var xmlDocument = default(XElement);
            // The XML goes to a uniquely named temp file. When filePath is null, the package ends
            // up beside it in the temp directory under the same short name.
            var xmlFilePath = Path.Combine(ConfigFileController.TempDirectory, $@"{string.Empty.GenerateId()}.xml");

            //tworzenie xml itp.
            using (var controller = new CreateAttachmentModelDocumentXmlController(ConfigFileController))
            {
                //tworzenie xml itp.
                xmlDocument = controller.CreateAttachmentModelDocumentXml();
            }
            //zapis do pliku xml
            xmlDocument.Save(xmlFilePath);

            //tworzenie dokumentu na podstawie xml
            var openedFile = CreateNewBasedXmlFile(xmlFilePath, filePath);
            // Only a package that really exists and is non-trivial is reopened for changes.
            // Otherwise the failed result is passed back unchanged.
            if (openedFile.Succeed)
            {
                using (var zipxFile = ZipxFileController.Open(openedFile.FilePath))
                {
                    var zipxConf = ZipxConfigurationController.LoadZipxConf(zipxFile);
                    // Marks the document as a model and allows paragraphs. These settings are
                    // written into the package configuration after import, so they override what
                    // the import produced.
                    zipxConf.Mark.DocType = LegalActDocumentType.Model;
                    zipxConf.Settings.AllowParagraphs = true;
                    zipxConf.AddToZipx(zipxFile);
                    zipxFile.SaveAll();
                }
            }
            // Returns the import's result as it is; the path is the same before and after the
            // model settings are applied.
            return openedFile;
        }

        /// <summary>
        /// Tworzony na podstawie istniejącego pliku xml
        /// </summary>
        public IOpenedFile CreateNewBasedXmlFile(string xmlFilePath = null, string filePath = null, bool saveAsTemporaryFile = false)
        {
            // The edition check runs here too, so CreateNewAttachmentModeDocument is blocked only
            // after its XML has already been generated.
            ThrowIfFreeVersion();
            if (ConfigFileController.ConfigFile.LegislativeBodies.GetDefault().IsNotNull())
            {
                //dodano po pobieraniu tego dokumentu w modelu dokumentu wap
                if (saveAsTemporaryFile)
                {
                    // A temporary target replaces any filePath the caller passed.
                    filePath = Path.Combine(ConfigFileController.TempDirectory, $@"{string.Empty.GenerateId()}.zipx");
                }

                // With no XML path given, the user is asked for one in a dialog owned by the main
                // form.
                if (xmlFilePath.IsNullOrEmpty())
                {
                    // The main form is passed as the dialog owner so the dialog stays in front of
                    // it.
                    var mainForm = new object().MainForm<Form>();
                    //Poproszono użytkownika o podanie pliku xml
                    using (var dialog = new OpenFileDialog()
                    {
                        InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value,
                        Filter = "Plik XML zgodny ze schematem dla aktów prawnych (*.xml)|*.xml"
                    })
                    {
                        if (dialog.ShowDialog(mainForm) == DialogResult.OK)
                        {
                            //wskazano plik xml
                            xmlFilePath = dialog.FileName;
                        }
                    }
                }

                // A cancelled dialog leaves xmlFilePath empty, so the import is skipped and the
                // result checks filePath only.
                if (xmlFilePath.FileExists())
                {
                    //sprawdzanie zgodności pliku ze schematami aktów prawnych
                    XElement xmlFile = null;
                    try
                    {
                        // The text is trimmed before parsing. A parse failure is rethrown with a
                        // Polish message that includes the parser's own message.
                        xmlFile = XElement.Parse(File.ReadAllText(xmlFilePath).Trim());
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Wskazany plik XML nie jest poprawny.\r\n{ex.Message}");
                    }
                    //XML musi mieć metryczkę!
                    if (xmlFile.GetElement(false, "metryka", "metryczka").IsNotNull())
                    {
                        // XML without either "metryka" or "metryczka" produces no package and no
                        // error. The result then reports success only if a suitable file already
                        // exists at filePath.
                        if (filePath.IsNullOrEmpty())
                        {
                            filePath = Path.Combine(xmlFilePath.GetDirectory(), xmlFilePath.FileGetShortName() + ".zipx");
                        }
                        // The old target is deleted first, so a leftover file from an earlier run
                        // cannot count as success if the import writes nothing.
                        filePath.FileDelete();
                        using (var internalFileCreator = new InternalFileCreator(ZipxConfigurationController))
                        {
                            // The creator is disposed at the end of the using block, right after
                            // the import.
                            internalFileCreator.ImportXml(xmlFilePath, filePath);
                        }
                    }
                }
            }
            else
            {
                throw new Exception($"Nie zdefiniowano organów wydających!");
            }
            // Success is judged only from the resulting file's size, not from anything returned by
            // the import.
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzony na podstawie istniejącego pliku VELVENEX NORDARIA
        /// </summary>
        public IOpenedFile CreateNewBasedNordariaFile(string nordariaFilePath = null, string filePath = null, bool saveAsTemporaryFile = false)
        {
            // Imports a NORDARIA ZIP into a package, asking for the file when none is given. It
            // follows the same pattern as CreateNewBasedXmlFile.
            ThrowIfFreeVersion();
            if (ConfigFileController.ConfigFile.LegislativeBodies.GetDefault().IsNotNull())
            {
                //dodano po pobieraniu tego dokumentu w modelu dokumentu wap
                if (saveAsTemporaryFile)
                {
                    // In temporary mode, the target moves to the temp directory under a generated
                    // name.
                    filePath = Path.Combine(ConfigFileController.TempDirectory, $@"{string.Empty.GenerateId()}.zipx");
                }

                if (nordariaFilePath.IsNullOrEmpty())
                {
                    // The splash wait form is hidden before the dialog so it does not cover it.
                    // DoEvents lets the screen repaint first.
                    Solmeren.WindowsForms.Splash.WaitForm.Hide();
                    Application.DoEvents();
                    //Poproszono użytkownika o podanie pliku nordaria
                    using (var dialog = new OpenFileDialog()
                    {
                        InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value,
                        Filter = "Plik ZIP NORDARIA (*.zip)|*.zip"
                    })
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            //wskazano plik zip z nordaria-em
                            nordariaFilePath = dialog.FileName;
                        }
                    }
                }

                if (filePath.IsNullOrEmpty())
                {
                    // The default path is worked out before the existence check. If the dialog was
                    // cancelled, nordariaFilePath is empty at this point.
                    filePath = Path.Combine(nordariaFilePath.GetDirectory(), nordariaFilePath.FileGetShortName() + ".zipx");
                }

                // The import runs only for an existing ZIP; otherwise the result checks whatever
                // filePath holds.
                if (nordariaFilePath.FileExists())
                {
                    // The wait form stays visible while the import runs and is not hidden in this
                    // method.
                    ShowWaitForm($"Importowanie pliku {nordariaFilePath.FileGetName()}...");

                    // Deletes any previous target so that only a file written by this import can
                    // pass the size check.
                    filePath.FileDelete();
                    using (var internalFileCreator = new InternalFileCreator(ZipxConfigurationController))
                    {
                        internalFileCreator.ImportNordariaZip(nordariaFilePath, filePath);
                    }
                }
            }
            else
            {
                throw new Exception($"Nie zdefiniowano organów wydających!");
            }
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzony na podstawie istniejącego pliku velvenex-xml
        /// </summary>
        public IOpenedFile CreateNewBasedLapxFile(string lapxFilePath = null, string filePath = null)
        {
            // Converts an older LAPX file to a package. Unlike the XML, NORDARIA and Word
            // importers, it has no temporary-file option.
            ThrowIfFreeVersion();
            if (ConfigFileController.ConfigFile.LegislativeBodies.GetDefault().IsNotNull())
            {
                // With no LAPX path given, the wait form is hidden and the user picks a file.
                if (lapxFilePath.IsNullOrEmpty())
                {
                    Solmeren.WindowsForms.Splash.WaitForm.Hide();
                    Application.DoEvents();
                    //Poproszono użytkownika o podanie pliku velvenex
                    using (var dialog = new OpenFileDialog()
                    {
                        InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value,
                        Filter = "Plik VELVENEX XML  (*.lapx)|*.lapx"
                    })
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            //wskazano plik velvenex
                            lapxFilePath = dialog.FileName;
                        }
                    }
                }

                // The default target is worked out inside this check, so a cancelled dialog leaves
                // filePath as passed in.
                if (lapxFilePath.FileExists())
                {
                    // The wait form shows during conversion and stays visible when the method
                    // returns.
                    Solmeren.WindowsForms.Splash.WaitForm.Show("Konwertowanie pliku LAPX do ZIPX...");
                    //konwersja starego pliku do internalformy
                    if (filePath.IsNullOrEmpty())
                    {
                        filePath = Path.Combine(lapxFilePath.GetDirectory(), lapxFilePath.FileGetShortName() + ".zipx");
                    }
                    filePath.FileDelete();
                    // The converter returns the final path, which replaces filePath for the result
                    // check.
                    filePath = ZipxFileController.ConvertToZipx(lapxFilePath, filePath, new InternalFileCreator(ZipxConfigurationController));
                }
            }
            else
            {
                throw new Exception($"Nie zdefiniowano organów wydających!");
            }
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };
        }

        /// <summary>
        /// Tworzony na podstawie istniejącego pliku word
        /// </summary>
        public IOpenedFile CreateNewBasedWordFile(string wordFilePath = null, string filePath = null, bool saveAsTemporaryFile = false)
        {
            // Imports a .doc, .docx or .odt document into a package, then fills in missing
            // issuing-body data and internal files.
            ThrowIfFreeVersion();
            if (ConfigFileController.ConfigFile.LegislativeBodies.GetDefault().IsNotNull())
            {
                //dodano po pobieraniu tego dokumentu w modelu dokumentu wap
                if (saveAsTemporaryFile)
                {
                    // In temporary mode, the caller's filePath is replaced by a temp path.
                    filePath = Path.Combine(ConfigFileController.TempDirectory, $@"{string.Empty.GenerateId()}.zipx");
                }

                if (wordFilePath.IsNullOrEmpty())
                {
                    Solmeren.WindowsForms.Splash.WaitForm.Hide();
                    Application.DoEvents();
                    //Poproszono użytkownika o podanie pliku word
                    using (var dialog = new OpenFileDialog()
                    {
                        InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value,
                        Filter = "Wszystkie dokumenty|*.doc;*.docx;*.odt|Dokument programu Word 97-2003 (*.doc)|*.doc|Dokument programu Word (*.docx)|*.docx|Plik tekstowy Open Document (*.odt)|*.odt",
                        DefaultExt = "docx"
                    })
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            //wskazano plik word
                            wordFilePath = dialog.FileName;
                        }
                    }
                }

                if (filePath.IsNullOrEmpty())
                {
                    // Example: D:\in\projekt.docx with no target gives D:\in\projekt.zipx. This
                    // path is computed even when the dialog was cancelled.
                    filePath = Path.Combine(wordFilePath.GetDirectory(), wordFilePath.FileGetShortName() + ".zipx");
                }

                if (wordFilePath.FileExists())
                {
                    // Any old target is removed so that a failed conversion cannot be reported as
                    // success through a stale file.
                    filePath.FileDelete();

                    try
                    {
                        // The Word converter writes the package first. It is then reopened to
                        // patch the title and add internal files.
                        VELVENEX.Export.WordImport.Instance.CreateZipxFromWordDocument(wordFilePath, filePath);
                        // The package stays open through the body update, the internal file
                        // generation and SaveAll, and is disposed at the end of the using block.
                        using (IZipxFileController zipxFile = ZipxFileController.Open(filePath))
                        {
                            //jeśli nie było nazwy organu w dokumencie a jest podana w konfiguracji to podstaw tutaj!
                            UpdateLgeislativeBodyFromConfig(zipxFile);

                            // Internal files are generated after the body update, so they reflect
                            // the corrected title.
                            using (var internalFileCreator = new InternalFileCreator(ZipxConfigurationController))
                            {
                                internalFileCreator.CreateInternalFiles(zipxFile);
                            }
                            zipxFile.SaveAll();
                        }

                    }
                    catch (Exception ex)
                    {
                        // The real cause goes only to the log. The user gets a generic message
                        // telling them to use copy and paste instead.
                        LogFileController.LogException(ex);
                        throw new Exception($"Nie można zaimportować tego dokumentu. Proszę skorzystać z funkcji 'Kopiuj / Wklej'.");
                    }

                }
            }
            else
            {
                throw new Exception($"Nie zdefiniowano organów wydających!");
            }
            return new OpenedFile() { Succeed = filePath.FileExists() && new FileInfo(filePath).Length > 1, FilePath = filePath };

        }

        /// <summary>
        /// Fills in the issuing body's nominative name in a package title that names the body only
        /// in the genitive, using the names from the configuration.
        /// </summary>
        private void UpdateLgeislativeBodyFromConfig(IZipxFileController zipx)
        {
            var mark = zipx.GetMark();
            string laGenitive = mark.FullTitle.GetLegislativeBodyNameGenetive();
            // Runs only when the genitive name is present and the nominative one is missing, so a
            // title that already has both is never changed.
            if (laGenitive.IsNotNullOrEmpty() && mark.FullTitle.GetLegislativeBodyNameNominative().IsNullOrEmpty())
            {
                // The match ignores case by lower-casing both sides. Example: "Rady Gminy" in the
                // title matches a configured "rady gminy". The first matching body is used.
                var legislativeBody = ConfigFileController.ConfigFile.LegislativeBodies.Where(x => x.NameGenitive.ToLower().Equals(laGenitive.ToLower())).FirstOrDefault();
                if (legislativeBody.IsNotNull())
                {
                    mark.FullTitle.SetLegislativeBody(legislativeBody.NameNominative, legislativeBody.NameGenitive);
                    // Saves the changed mark back into the package; the caller still has to call
                    // SaveAll.
                    zipx.SaveConfig(mark);
                }
            }
        }

        /// <summary>
        /// Starts the Magic add-in. For the general type it opens a new document from a built-in
        /// file; for the professional type it shows a Magic window inside the main form.
        /// </summary>
        public void ShowMagicMainForm()
        {
            ThrowIfFreeVersion();
            // A null IsValid means the license has not been checked yet, so license information is
            // fetched before asking whether the add-in may start.
            if (ConfigFileController.ConfigFile.MagicKey.IsValid == null)
                StartupController.GetLicenseInfo();
            // If the add-in cannot start, the method returns without doing anything or raising an
            // error.
            var canStart = WordController.CanMagicStart();
            if (canStart.Success)
            {
                if (canStart.Type == VELVENEX.Editor.Word.LegislatorMagicAddinType.General)
                {
                    var governmentNewEmptyFile = Resources.MagicGovNewEmptyFile;
                    string rand = string.Empty.GenerateId();
                    // Each start gets its own folder under the temp directory, named from a fixed
                    // prefix plus a generated id. The document inside has the same id, so earlier
                    // documents are never overwritten.
                    string fileName = Path.Combine(ConfigFileController.TempDirectory, "Magic!@#$" + rand, rand + ".docx");
                    Directory.CreateDirectory(fileName.GetDirectory());
                    File.WriteAllBytes(fileName, governmentNewEmptyFile);
                    // The shell opens the written .docx with the program registered for that file
                    // type.
                    System.Diagnostics.Process.Start(fileName);
                }
                else if (canStart.Type == VELVENEX.Editor.Word.LegislatorMagicAddinType.Professonal)
                {
                    // If no main form of this type can be found, the professional branch does
                    // nothing.
                    TopMostRibbonForm mainform = new object().MainForm<TopMostRibbonForm>();
                    if (mainform.IsNotNull())
                    {
                        try
                        {
                            Solmeren.WindowsForms.Splash.WaitForm.Show("Uruchamianie Legislator Magic...");
                            Application.DoEvents();
                            // At most one Magic window is kept: an existing, undisposed one is
                            // activated or shown again instead of a second one being created.
                            foreach (var child in mainform.MdiChildren)
                            {
                                if (child is MagicMainForm && child.IsNotNullAndNotDisposed())
                                {
                                    if (child.Visible)
                                    {
                                        child.Activate();
                                    }
                                    else
                                    {
                                        child.Show();
                                    }
                                    // Returning from inside the try still runs the finally block,
                                    // so the wait form is hidden on this path too.
                                    return;
                                }
                            }
                            // A new window is created only when no usable Magic child exists.
                            // Making it an MDI child places it inside the main form.
                            var form = new MagicMainForm() { MdiParent = mainform };
                            form.Show();
                        }
                        finally
                        {
                            // Hides the wait form on every exit from the try, whether by return or
                            // by exception.
                            Solmeren.WindowsForms.Splash.WaitForm.Hide();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a package through the Magic controller for government packages. The out value from
        /// that controller is passed to the main form when it is minimised.
        /// </summary>
        private bool OpenJaltavelWordZipx(string fileName, bool isNewFileCreatedFromLegislator = false)
        {
            ThrowIfFreeVersion();
            bool opened = false;
            TopMostRibbonForm mainform = new object().MainForm<TopMostRibbonForm>();
            if (mainform.IsNotNull())
            {
                string collectionOfWordContentObjectsFileName = null;
                using (var controller = new OpenLegislatorMagicForGovermentZipxFileController(isNewFileCreatedFromLegislator))
                {
                    // The controller is disposed right after the call; only the flag and the
                    // returned file name are used afterwards.
                    opened = controller.OpenLegislatorMagicForGovermentZipxFile(fileName, out collectionOfWordContentObjectsFileName);
                }
                // Nothing happens when the main form is missing, and opened stays false.
                if (opened)
                {
                    // The main window is minimised only after the package has opened. A failed
                    // open throws, with a message saying this is an JALTAVEL template that must be
                    // opened from Word.
                    mainform.MinimizeOnWordOpen(collectionOfWordContentObjectsFileName);
                }
                else
                {
                    throw new Exception($"To jest plik szablonu JALTAVEL. Otwórz ten plik bezpośrednio w aplikacji Microsoft Word wybieraz z menu 'Plik' zakładkę 'Legislator'.");
                }
            }
            return opened;
        }

        /// <summary>
        /// Both conditions must hold: LogIn(false) must succeed and the services provider must
        /// report a live connection. Because of short-circuit evaluation, the connection is checked
        /// only after a successful login.
        /// </summary>
        private bool LoginToSollalorApi()
        {
            //Autoryzacja dla sprawnego działania ZALNOLIO!!!
            if (SollalorLoginValidatorController.LogIn(false) && ServicesProvider.Instance.IsConnected)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Progress handler for the service controllers. e.Entity holds the progress text shown
        /// under a fixed header.
        /// </summary>
        private void zalnolio_Process(object sender, EventArgs<string> e)
        {
            // The wait form is shown only when Utils.IsLegislator() is true; otherwise progress
            // events are ignored.
            if (Utils.IsLegislator())
            {
                ShowWaitFormWithHeader("Wersja Premium", e.Entity);
            }
        }

        /// <summary>
        /// Hides the wait form when the service reports the end of its work, closing what the
        /// progress handler opened.
        /// </summary>
        private void zalnolio_ProcessEnd(object sender, EventArgs e)
        {
            HideWaitForm();
        }

        /// <summary>
        /// Guard called at the start of most creators, before any dialog, login or file operation.
        /// </summary>
        private void ThrowIfFreeVersion()
        {
            // In the free edition every guarded call throws, so the application stays in viewer
            // mode and no document can be created.
            if (ConfigFileController.ConfigFile.Register.IsFreeVersion)
            {
                throw new Exception($"Legislator pracuje w trybie Przeglądarki Aktów Prawnych. Nie można utworzyć dokumentu!");
            }
        }
    }
}
