/*
 * Turns program arguments into a command file, an XML description of one task. It then carries
 * that task out on the main ribbon form by opening, creating, blocking, signing, converting or
 * publishing documents. CreateCommandLineFile matches the arguments against the supported forms
 * and usually saves the result to a single command file in the temp directory, recording it in
 * CurrentCommandLineFile and CurrentCommandLineFilePath. The ExecuteCommandLineFile overloads read
 * that shared state and dispatch on its flags, and Form_ZipxLoadedCompleted finishes block and
 * sign once an editor has loaded. The overload taking only a parent form depends on that state
 * having been set first. GetCommandLineArgsWithoutStartupArg, RunLegislatorExe and
 * CloseLegislatorExe start or stop the program's executable, and RemoveAllCommandLineFiles clears
 * command files left in temp.
 */
using Solmeren.Core.UI.Views;
using Solmeren.CommonClasses;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Editor.Core.Forms;
using VELVENEX.UI.CommandLine;
using VELVENEX.UI.CommandLine.Model;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Legislator.UI.Controllers
{
    public partial class CommandLineControllerSingleton : ICommandLineControllerSingleton
    {

        #region Properties



        #region MessageBoxController
        /// <summary>
        /// Each controller below is either injected through the constructor or derived from an
        /// injected one, and being get-only none is reassigned after construction.
        /// </summary>
        public IMessageBoxControllerSingleton MessageBoxController { get; }
        #endregion

        #region LogFileController
        public ILogFileControllerSingleton LogFileController { get; }
        #endregion

        #region ConfigFileController
        public IConfigFileControllerSingleton ConfigFileController { get; }

        #endregion

        #region CreateFileController
        public ICreateFileControllerSingleton CreateFileController { get; }
        #endregion

        #region ZipxConfigurationController
        public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; } 
        #endregion

        #region WordController
        public VELVENEX.Editor.Word.IWordControllerSingleton WordController { get; }
        #endregion

        #region PublishingInSollalorController
        public IPublishingInSollalorControllerSingleton PublishingInSollalorController { get; }
        #endregion

        #region UpeWizardController
        public IUpeWizardControllerSingleton UpeWizardController { get; }
        #endregion

        #region CurrentCommandLineFile - ICommandLineFile
        /// <summary>
        /// Shared state between the argument parser, the dispatcher and the load-completed handler.
        /// It is set by CreateCommandLineFile or by the path overload of ExecuteCommandLineFile,
        /// and is read again when an editor finishes loading, so it must still describe the same
        /// task at that moment.
        /// </summary>
        public ICommandLineFile CurrentCommandLineFile { get; set; }
        #endregion

        #region CurrentCommandLineFilePath - string
        /// <summary>
        /// Where the current command file lives on disk. Output paths from the HTML, PDF and
        /// conversion branches are written back to this file, and for argument-built commands it
        /// points into the temp directory.
        /// </summary>
        public string CurrentCommandLineFilePath { get; set; }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// The log and config controllers are not injected separately but read through
        /// messageBoxController. It must therefore be non-null and expose a LogFileController that
        /// itself carries a ConfigFileController. The temp directory used by the later methods
        /// comes from that chain.
        /// </summary>
        public CommandLineControllerSingleton(
            IMessageBoxControllerSingleton messageBoxController,
            ICreateFileControllerSingleton createFileController,
            Legislator.Configuration.Controllers.IZipxConfigurationControllerSingleton zipxConfigurationController,
            VELVENEX.Editor.Word.IWordControllerSingleton wordController,
            IUpeWizardControllerSingleton upeWizardController,
            IPublishingInSollalorControllerSingleton publishingInSollalorController
            )
        {
            this.MessageBoxController = messageBoxController;
            this.LogFileController = messageBoxController.LogFileController;
            this.ConfigFileController = (this.LogFileController.ConfigFileController);
            this.CreateFileController = createFileController;
            this.ZipxConfigurationController = zipxConfigurationController;
            this.WordController = wordController;
            this.UpeWizardController = upeWizardController;
            this.PublishingInSollalorController = publishingInSollalorController;
        }
        #endregion

        #region CommandLineExtensions - ExecuteCommandLineFile
        /// <summary>
        /// Loads a command file from disk and dispatches it. When the path does not exist or the
        /// loaded file is null it returns false and leaves the current state untouched. On success
        /// the loaded file and its path become current before delegating, so later write-backs go
        /// to this same file.
        /// </summary>
        public bool ExecuteCommandLineFile(string commandLineFilePath, IRibbonMainForm mdiParent, out IOpenedFile openedFile)
        {
            openedFile = null;
            if (commandLineFilePath.FileExists())
            {


                // A controller rooted at the application's startup folder is created for each use
                // and disposed right after; the same pattern recurs throughout the class.
                using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                {

                    var commandLineFile = commandLineFileController.GetCommandLineFile(commandLineFilePath);
                    if (commandLineFile.IsNotNull())
                    {
                        CurrentCommandLineFile = commandLineFile;
                        CurrentCommandLineFilePath = commandLineFilePath;
                        return ExecuteCommandLineFile(commandLineFile, mdiParent, out openedFile);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Jezeli do programu zostal przekazany command file i nie bylo zadnego argumentu to CurrentCommandLine
        /// zostaje pobrany z xml przechowanego w tempie
        /// </summary>
        /// <param name="mdiParent"></param>
        /// <returns></returns>
        public bool ExecuteCommandLineFile(IRibbonMainForm mdiParent)
        {
            // Passing null makes the dispatcher fall back to CurrentCommandLineFile, so this
            // overload only acts when that property was set earlier, for example by
            // CreateCommandLineFile. The opened file is discarded and only the success flag is
            // returned.
            ICommandLineFile commandLineFile = null;
            IOpenedFile openedFile;
            return ExecuteCommandLineFile(commandLineFile, mdiParent, out openedFile);
        }


        /// <summary>
        /// Jezeli do programu zostal przekazany command file i nie bylo zadnego argumentu to CurrentCommandLine
        /// zostaje pobrany z xml przechowanego w tempie
        /// </summary>
        /// <param name="commandLineFile"></param>
        /// <param name="mdiParent"></param>
        /// <param name="openedFile"></param>
        /// <returns></returns>
        public bool ExecuteCommandLineFile(ICommandLineFile commandLineFile, IRibbonMainForm mdiParent,
            out IOpenedFile openedFile)
        {
            // Central dispatcher. Only the first matching branch runs, so branch order decides
            // priority when a command file has several flags set: block, then sign, then Word
            // conversion, then the create variants, then open, wizards, SOLLALOR, HTML and PDF.
            // Reordering the branches changes behaviour for such files. The return value is true
            // only when a file was actually opened and reported Succeed. The wizard, SOLLALOR, Magic,
            // HTML and PDF branches never set openedFile, so they always return false even when
            // they work.
            openedFile = null;
            // A non-null argument replaces the current command file; null keeps whatever was set
            // before.
            if (commandLineFile.IsNotNull())
            {
                CurrentCommandLineFile = commandLineFile;
            }

            // When no parent form is supplied, the main form is looked up through the MainForm
            // helper so that every branch below has a window to open files into.
            if (mdiParent.IsNull())
            {
                mdiParent = new object().MainForm<IRibbonMainForm>();
            }

            // With no current command file every branch is skipped, openedFile stays null and the
            // method returns false.
            if (CurrentCommandLineFile.IsNotNull())
            {

                // Czyszczenie dokumentu w temp
                if (CurrentCommandLineFile.ExistingFilePath.FileExists())
                {
                    // A document whose path contains this folder segment is first moved to temp.
                    // Read-only is cleared in either case, so the editor can later write to the
                    // file it opens.
                    if (CurrentCommandLineFile.ExistingFilePath.Contains("Content.Outlook"))
                    {
                        CurrentCommandLineFile.MoveExistingFileToTemp();
                    }
                    CurrentCommandLineFile.RemoveReadOnlyAttribute();
                }

                // Block and sign both open the existing file and defer the real work to
                // Form_ZipxLoadedCompleted, which chooses between them from the same flags. The
                // command settings are saved into the package before opening so the editor has
                // them on load.
                if (CurrentCommandLineFile.BlockDocument && CurrentCommandLineFile.ExistingFilePath.FileExists())
                {
                    SaveCurrentCommandLineFileInZipxSettings(CurrentCommandLineFile.ExistingFilePath);

                    openedFile = mdiParent.GetOpenFileResult(CurrentCommandLineFile.ExistingFilePath);
                    // If the package has already finished loading when the result comes back, the
                    // handler is called directly, because a subscription made after completion
                    // would never fire. Otherwise it is attached to the completion event.
                    if (openedFile.Succeed)
                    {
                        // Under Mono the window loads its package while it is shown, before this line
                        if ((openedFile.EditorForm as EditorForm).IsZipxLoadedCompleted)
                            Form_ZipxLoadedCompleted(openedFile.EditorForm, EventArgs.Empty);
                        else
                            (openedFile.EditorForm as EditorForm).ZipxLoadedCompleted += Form_ZipxLoadedCompleted;
                    }
                }
                else if (CurrentCommandLineFile.SignDocument && CurrentCommandLineFile.ExistingFilePath.FileExists())
                {
                    // Dokument powinien zostac zblokowany i podpisany

                    SaveCurrentCommandLineFileInZipxSettings(CurrentCommandLineFile.ExistingFilePath);

                    // Same open-then-defer pattern as the block branch. When both flags are set
                    // only the block branch above runs, but the handler still signs, because it
                    // tests SignDocument before BlockDocument.
                    openedFile = mdiParent.GetOpenFileResult(CurrentCommandLineFile.ExistingFilePath);
                    if (openedFile.Succeed)
                    {
                        // Under Mono the window loads its package while it is shown, before this line
                        if ((openedFile.EditorForm as EditorForm).IsZipxLoadedCompleted)
                            Form_ZipxLoadedCompleted(openedFile.EditorForm, EventArgs.Empty);
                        else
                            (openedFile.EditorForm as EditorForm).ZipxLoadedCompleted += Form_ZipxLoadedCompleted;
                    }
                }

                else if (CurrentCommandLineFile.ConvertToLegislatorMagicFile && CurrentCommandLineFile.ExistingFilePath.FileExists())
                {
                    // Dokument powinien zostac skonwertowany do posrtaci tymczasowej Legislator Magic File (ZIPX)

                    WordController.CurrentCommandLineFilePath = CurrentCommandLineFilePath;
                    string tempDirectory = null;
                    // tempDirectory starts null and is filled by the converter through ref. It is
                    // handed to MinimizeOnWordOpen only when the returned file exists and has
                    // content. No editor is opened here, so this branch leaves openedFile null.
                    string lmFilePath = WordController.ConvertZipxToWordDocument(CurrentCommandLineFile.ExistingFilePath, ref tempDirectory, CurrentCommandLineFile.PrefferedFilePath);
                    if (lmFilePath.FileExistsAndIsNotEmpty())
                    {
                        // Records the converted file as the preferred path in the command file on
                        // disk, then in the package settings.
                        SaveCurrentCommandLineInNewZipx(lmFilePath);
                        mdiParent.MinimizeOnWordOpen(tempDirectory);
                    }
                }
                else if (CurrentCommandLineFile.CreateNewAmendmentFile)
                {
                    // Dokument powinien zostac utworzony na podstawie istniejacego w srodowisku Editor szablonu (Nowelizacja)

                    IOpenedFile result = CreateFileController.CreateNewAmendment(CurrentCommandLineFile.PrefferedFilePath);
                    // The three template-based create branches share one shape. Each creates at
                    // the preferred path, records the command settings inside the new package,
                    // then opens it. A failed create leaves openedFile null and the method returns
                    // false.
                    if (result.Succeed)
                    {
                        SaveCurrentCommandLineFileInZipxSettings(result.FilePath);

                        openedFile = mdiParent.GetOpenFileResult(result.FilePath);
                    }
                }
                else if (CurrentCommandLineFile.CreateNewConsolidationFile)
                {
                    // Dokument powinien zostac utworzony na podstawie istniejacego w srodowisku Editor szablonu (Tekst jednolity)

                    IOpenedFile result = CreateFileController.CreateNewConsolidation(CurrentCommandLineFile.PrefferedFilePath);
                    if (result.Succeed)
                    {
                        SaveCurrentCommandLineFileInZipxSettings(result.FilePath);

                        openedFile = mdiParent.GetOpenFileResult(result.FilePath);
                    }
                }
                else if (CurrentCommandLineFile.CreateNewTechnicalAmandmentFile)
                {
                    // Dokument powinien zostac utworzony na podstawie istniejacego w srodowisku Editor szablonu (Nowelizacja Techniczna)
                    IOpenedFile result = CreateFileController.CreateNewTechnicalAmendment(CurrentCommandLineFile.PrefferedFilePath);
                    if (result.Succeed)
                    {
                        SaveCurrentCommandLineFileInZipxSettings(result.FilePath);

                        openedFile = mdiParent.GetOpenFileResult(result.FilePath);
                    }
                }
                else if (CurrentCommandLineFile.CreateNewFile)
                {
                    // Dokument powinien zostac utworzony na podstawie domyslnego szablonu w zmiennej i przekazany do openedFile
                    IZipxConfiguration configuration = this.ZipxConfigurationController.GetDefaultSettings();
                    // Unlike the other create branches, the command file path goes straight into
                    // the default configuration before creation instead of being saved into the
                    // package afterwards.
                    configuration.Settings.CurrentCommandLineFilePath = CurrentCommandLineFilePath;

                    // Number, date and title override the template defaults only when supplied.
                    // DateTime.MinValue, the value of an unset DateTime, marks an absent date.
                    if (CurrentCommandLineFile.DocumentNumber.IsNotNullOrEmpty())
                    {
                        configuration.Mark.FullTitle.SetDefaultNumber(CurrentCommandLineFile.DocumentNumber);
                    }

                    if (CurrentCommandLineFile.DocumentDate != DateTime.MinValue)
                    {
                        configuration.Mark.FullTitle.Date = CurrentCommandLineFile.DocumentDate;
                    }

                    if (CurrentCommandLineFile.DocumentTitle.IsNotNullOrEmpty())
                    {
                        configuration.Mark.FullTitle.Title = CurrentCommandLineFile.DocumentTitle;
                    }

                    IOpenedFile result = CreateFileController.CreateFile(
                        CurrentCommandLineFile.PrefferedFilePath,
                        configuration,
                        false);
                    if (result.Succeed)
                    {
                        openedFile = mdiParent.GetOpenFileResult(result.FilePath);
                    }
                }
                else if (CurrentCommandLineFile.CreateNewFileBasedOnExisting)
                {
                    // Dokument powinien zostac utworzony na podstawie istniejacego w srodowisku Editor i przekazany do openedFile
                    // W tak utowrzonym dokumencie nie ma podpisu i zblokowania
                    IOpenedFile result = CreateFileController.CreateNewFromExisting(CurrentCommandLineFile.ExistingFilePath);
                    if (result.Succeed)
                    {
                        openedFile = mdiParent.GetOpenFileResult(result.FilePath);
                        // The editor is opened on the newly created file, not on ExistingFilePath.
                        // Mark changes are applied only when opening succeeded and the editor
                        // implements IEditForm.
                        if (openedFile.Succeed && openedFile.EditorForm is IEditForm)
                        {
                            (openedFile.EditorForm as IEditForm).ApplyMarkChanges();
                        }
                    }
                }
                else if (CurrentCommandLineFile.CreateNewMagicFile)
                {
                    // Dokument powinine zostac otwarty w Word Magic
                    WordController.CurrentCommandLineFilePath = CurrentCommandLineFilePath;
                    // The command file path is handed to WordController before the form appears,
                    // the same hand-off as in the conversion branch.
                    CreateFileController.ShowMagicMainForm();
                }
                else if (CurrentCommandLineFile.OpenSollalorManager)
                {
                    // Otworzenie KreatoraPublikacjiSOLLALOR
                    PublishingInSollalorController.ShowSollalorMainForm(mdiParent);
                }
                else if ((CurrentCommandLineFile.OpenFile || CurrentCommandLineFile.OpenFileInTrackingChangesMode)
                    && CurrentCommandLineFile.ExistingFilePath.FileExists())
                {
                    #region Obsluga plikow o wielkosci 0 bajtow

                    // A zero-length file cannot be opened as a package. A default package is
                    // therefore built and saved to a temporary path, and FileCopy is called from
                    // that path to the existing file's path before the normal open below
                    // continues.
                    if (new FileInfo(CurrentCommandLineFile.ExistingFilePath).Length == 0)
                    {
                        string tempFilePath = string.Empty;
                        using (IZipxFileController controller =
                            ZipxFileController.Create(
                                ZipxConfigurationController.CreateZipxConf().LoadDefaultSettings())
                        )
                        {
                            controller.SaveAll();
                            tempFilePath = controller.FilePath;
                        }

                        tempFilePath.FileCopy(CurrentCommandLineFile.ExistingFilePath);
                    }
                    else if (new FileInfo(CurrentCommandLineFile.ExistingFilePath).Length == 1)
                    {
                        // A one-byte file is read as a marker character: Z turns the request into
                        // a new amendment and J into a new consolidation, both targeting the
                        // existing path. The dispatcher is re-entered with the new command file,
                        // which becomes current. Any other single byte falls through to a normal
                        // open.
                        string tempContent = File.ReadAllText(CurrentCommandLineFile.ExistingFilePath);
                        using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                        {


                            if (tempContent.Equals("Z"))
                            {
                                var commandLineDocumentFile =
                                    commandLineFileController.CreateNewAmendmentFile(CurrentCommandLineFile.ExistingFilePath);
                                return ExecuteCommandLineFile(commandLineDocumentFile, mdiParent, out openedFile);
                            }
                            else if (tempContent.Equals("J"))
                            {
                                var commandLineDocumentFile =
                                    commandLineFileController.CreateNewConsolidationFile(CurrentCommandLineFile.ExistingFilePath);
                                return ExecuteCommandLineFile(commandLineDocumentFile, mdiParent, out openedFile);
                            }

                        }
                    }

                    #endregion

                    // Settings go into the package before opening, and the wait form is shown
                    // while GetOpenFileResult runs. The tracking-changes flag takes exactly the
                    // same path here.
                    SaveCurrentCommandLineFileInZipxSettings(CurrentCommandLineFile.ExistingFilePath);

                    WaitForm.Show($"Otwieranie pliku {CurrentCommandLineFile.ExistingFilePath.FileGetName()}...");
                    openedFile = mdiParent.GetOpenFileResult(CurrentCommandLineFile.ExistingFilePath);
                }
                else if (CurrentCommandLineFile.OpenFile && CurrentCommandLineFile.FilesToOpen.IsNotNull() && CurrentCommandLineFile.FilesToOpen.Count > 0)
                {
                    // Reached only when ExistingFilePath does not exist. Each file gets its own
                    // settings save and open, and openedFile is overwritten on each pass. The
                    // return value therefore reflects only the last file in the list.
                    foreach (string fileToOpen in CurrentCommandLineFile.FilesToOpen)
                    {
                        SaveCurrentCommandLineFileInZipxSettings(fileToOpen);
                        WaitForm.Show($"Otwieranie pliku {fileToOpen.FileGetName()}...");
                        openedFile = mdiParent.GetOpenFileResult(fileToOpen);
                    }
                }
                else if (CurrentCommandLineFile.OpenUpeWizard)
                {
                    // With an existing file the request wizard opens on it; otherwise the empty
                    // wizard is shown.
                    if (CurrentCommandLineFile.ExistingFilePath.FileExists())
                    {
                        UpeWizardController.OpenRequestWizard(CurrentCommandLineFile.ExistingFilePath);
                    }
                    else
                    {
                        UpeWizardController.ShowUpeWizard();
                    }
                }


                else if (CurrentCommandLineFile.CreateRequest && CurrentCommandLineFile.FilesToPublish.Count > 0)
                {
                    // The files to publish are passed as an array; an empty list leads to the next
                    // branch, which shows the wizard with no files.
                    UpeWizardController.ShowUpeWizard(CurrentCommandLineFile.FilesToPublish.ToArray());
                }
                else if (CurrentCommandLineFile.CreateRequest && CurrentCommandLineFile.FilesToPublish.Count == 0)
                {
                    UpeWizardController.ShowUpeWizard();
                }


                else if (CurrentCommandLineFile.PublishInSollalor && CurrentCommandLineFile.ExistingFilePath.FileExists())
                {
                    PublishingInSollalorController.PublishInSollalor(CurrentCommandLineFile.ExistingFilePath, mdiParent);
                }
                else if (CurrentCommandLineFile.CreateHtml && CurrentCommandLineFile.ExistingFilePath.FileExists())
                {
                    // The HTML is opened with the system's default handler only when ShowFile is
                    // set. The output path is written into PrefferedFilePath and the command file
                    // is saved back to its own path, so the result location is persisted there.
                    // Nothing is saved when no HTML file comes back.
                    string htmlFileName = LegislatorApiController.Singleton.CreateHtml(CurrentCommandLineFile.ExistingFilePath);

                    if (htmlFileName.FileExists())
                    {
                        if (CurrentCommandLineFile.ShowFile) Process.Start(htmlFileName);

                        CurrentCommandLineFile.PrefferedFilePath = htmlFileName;

                        using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                        {
                            commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        }
                    }
                }
                else if (CurrentCommandLineFile.CreatePdf && CurrentCommandLineFile.ExistingFilePath.FileExists())
                {
                    // Here ShowFile is passed to the PDF creator instead of being handled locally;
                    // the output path is recorded the same way as for HTML.
                    string pdfFileName = LegislatorApiController.Singleton.CreatePdf(CurrentCommandLineFile.ExistingFilePath, CurrentCommandLineFile.ShowFile);

                    if (pdfFileName.FileExists())
                    {
                        CurrentCommandLineFile.PrefferedFilePath = pdfFileName;

                        using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                        {
                            commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        }
                    }
                }

            }



            // openedFile is null for every branch that did not open an editor, and also when no
            // current command file exists, which gives false.
            if (openedFile.IsNotNull())
            {
                return openedFile.Succeed;
            }
            return false;
        }
        #endregion

        #region Console line

        #region RunLegislatorExe

        /// <summary>
        /// Starts Legislator.exe from the entry assembly's folder with the given arguments joined
        /// by spaces. Arguments that are existing file paths or contain spaces get quoted, so each
        /// reaches the new process as one argument. Nothing happens when the exe is missing.
        /// </summary>
        public void RunLegislatorExe(params string[] args)
        {
            // Worked example: arguments -o and C:\My Docs\a.zipx produce -o "C:\My Docs\a.zipx".
            // An existing path without spaces is quoted as well.
            string argsString = string.Empty;

            if (args.IsNotNull())
            {
                foreach (string arg in args)
                {
                    if (File.Exists(arg) || arg.Contains(" "))
                    {
                        argsString += "\"" + arg + "\"" + " ";
                    }
                    else
                    {
                        argsString += arg + " ";
                    }
                }
                // Trim drops the space appended after the last argument. A null array leaves an
                // empty argument string, so the executable starts with no arguments.
                argsString = argsString.Trim();
            }

            
            // The executable is looked up next to the entry assembly, not in the current working
            // directory.
            string legislatorExePath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Legislator.exe");
            if (legislatorExePath.FileExists())
            {
                Process.Start(legislatorExePath, argsString);
            }
        }
        #endregion

        #region int MAX_RECURECTION

        /// <summary>
        /// Retry budget for CloseLegislatorExe. It is kept in this instance field, so it is shared
        /// by every call on the instance rather than reset per call.
        /// </summary>
        int MAX_RECURECTION = 10;

        #endregion

        #region CloseLegislatorExe

        /// <summary>
        /// Kills each running process with the name used below and waits for it to exit. It then
        /// calls itself again to catch processes that appeared meanwhile, limited by
        /// MAX_RECURECTION.
        /// </summary>
        public void CloseLegislatorExe()
        {
            // By name, ignoring case; a process that exits while the list is read is passed over
            // (reading the name of every process threw when one had just exited).
            var processes = Process.GetProcessesByName("Legislator");
            // When no process is found the method stops without consuming the budget.
            if (processes.Count() > 0)
            {
                foreach (var p in processes)
                {
                    if (p.IsNotNull())
                    {
                        // A failure to kill or wait for one process is swallowed, so the remaining
                        // processes are still handled.
                        try
                        {

                            p.Kill();
                            p.WaitForExit();
                        }
                        catch (System.ComponentModel.Win32Exception) { }
                        catch (InvalidOperationException) { }
                        catch { }
                    }
                }

                // Example: starting from 10, as long as processes keep being found the first pass
                // is followed by nine recursive ones, and the tenth pass brings the field to 0 and
                // stops. The field is not reset, so every later call makes a single pass.
                MAX_RECURECTION--;
                if (MAX_RECURECTION > 0)
                {
                    CloseLegislatorExe();
                }
            }
        }

        #endregion

        #region GetCommandLineArgsWithoutStartupArg

        /// <summary>
        /// Decides whether this is the run started with the updater flag. When no argument contains
        /// -updater, including when there are no arguments at all, it starts the executable with
        /// the same arguments, sets applicationExit to true and returns the array unchanged.
        /// Otherwise applicationExit keeps its incoming value and the flag is removed.
        /// </summary>
        public string[] GetCommandLineArgsWithoutStartupArg(string[] args, ref bool applicationExit)
        {
            bool runUpdater = false;

            if (args.IsNull() || args.Length == 0)
            {
                runUpdater = true;
            }

            if (!runUpdater && args.IsNotNull() && args.Length > 0)
            {
                // Presence is tested with Contains, but removal below needs an exact match after
                // trimming, so -updater is stripped only when it stands as its own argument.
                bool containsUpdater = args.Where(x => x.Contains("-updater")).Count() > 0;
                if (!containsUpdater)
                {
                    runUpdater = true;
                }
            }

            if (runUpdater)
            {
                RunLegislatorExe(args);
                applicationExit = true;
            }
            else
            {
                List<string> argsString = args.ToList();

                List<string> list = argsString;
                // Only the first exact -updater is removed. When FirstOrDefault finds none it
                // yields null, and List.Remove then removes nothing. Example: -updater and a.zipx
                // become just a.zipx.
                list.Remove(list.Where(x => x.Trim() == "-updater").FirstOrDefault());

                args = argsString.ToArray();
            }

            return args;
        }
        #endregion

        #region CreateCommandLineFile
        /// <summary>
        /// Null or empty arguments count as success with nothing written. Otherwise the array is
        /// copied into a list so the private overload can insert into it and replace it freely.
        /// </summary>
        public bool CreateCommandLineFile(params string[] args)
        {
            if (args.IsNotNull() && args.Length > 0)
            {
                List<string> argsList = args.ToList();

                return CreateCommandLineFile(argsList);
            }
            return true;
        }

        /// <summary>
        /// Tries each supported argument form in turn and turns the first match into
        /// CurrentCommandLineFile. For most forms the result is also saved to a single XML file in
        /// the temp directory. Every path returns true except -gov, and arguments matching no form
        /// also return true with no command file written.
        /// </summary>
        private bool CreateCommandLineFile(List<string> argsList)
        {
            // #6807

            if (argsList.Count == 0) return true;

            // Pads flags given without a value so that positional reads stay aligned. For -n path
            // -nr number -data date the number sits at index 3 and the date at index 5, which the
            // -sign, -n, -na and -nc handlers read directly.
            argsList = RepairEmptyArg(argsList, "-nr");
            argsList = RepairEmptyArg(argsList, "-data");

            argsList = RepairEmptyArg(argsList, "-d");

            // zapisanie command line file do TEMP - maksymalnie powinien byc tylko jeden
            string outCommandLineFile = string.Empty;

            // Reuses the first XML in the temp directory whose root element is CommandLineFile,
            // skipping files that fail to parse. This keeps to one command file, and the zipx and
            // url forms merge into it when it exists.
            string[] xmlFiles = ConfigFileController.TempDirectory
                .DirectoryGetFiles("*.xml");
            if (xmlFiles.IsNotNull() && xmlFiles.Count() > 0)
            {
                foreach (var xmlFile in xmlFiles)
                {
                    try
                    {
                        if (XElement.Load(xmlFile).Name.LocalName.Equals("CommandLineFile"))
                        {
                            outCommandLineFile = xmlFile;
                            break;
                        }
                    }
                    catch { }
                }
            }

            if (outCommandLineFile.IsNullOrEmpty())
            {
                // Otherwise a new name from GenerateId is chosen; the file itself is created only
                // when SaveCommandLineFile writes it.
                outCommandLineFile = Path.Combine(ConfigFileController.TempDirectory, string.Empty.GenerateId() + ".xml");
            }

            if (argsList.Count > 0)
            {
                string fullPathStringFromList = string.Empty;

                #region Wszystko w jednym argumencie

                // Joining all arguments with single spaces recovers a path that was split at its
                // spaces. Example: C:\My and Docs\a.zipx join to C:\My Docs\a.zipx, which replaces
                // the whole list when that file exists.
                foreach (string arg in argsList)
                {
                    fullPathStringFromList += arg + " ";
                }

                fullPathStringFromList = fullPathStringFromList.Trim();

                if (File.Exists(fullPathStringFromList))
                {
                    argsList = new List<string>(new[] { fullPathStringFromList });
                }

                #endregion
            }

            #region W przypadku jednego pliku zip - otwieramy normalnie w trybie komplikacji (normalnie wymagane blokowanie i podpisywanie)
            // A lone existing file is routed by its extension. xml, zipx and lapx are handled
            // here, and any other extension falls through to the flag checks below.
            if (argsList.Count == 1 && argsList.First().FileExists())
            {
                var ext = argsList.First().FileGetExt(true);
                if (ext == "xml")
                {
                    try
                    {
                        // An XML argument is taken as a ready command file and becomes current
                        // where it is, without a copy in temp. If it loads as null, or throws and
                        // the exception is logged, the remaining checks run.
                        using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                        {
                            var commandLineFile = commandLineFileController.GetCommandLineFile(argsList.First());
                            if (commandLineFile.IsNotNull())
                            {
                                CurrentCommandLineFile = commandLineFile;
                                CurrentCommandLineFilePath = argsList.First();
                                return true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFileController.LogException(ex);
                    }
                }
                else if (ext == "zipx" || ext == "lapx")
                {
                    // gdy przekazany plik jest zipx to musi byc poprzez open 
                    //   aby otworzyc plik bez bloki... pojawilo sie lapx

                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        // A package opens through the open form. When a temp command file already
                        // exists, it is merged with the new open request and the merged result is
                        // saved over it at the temp path.
                        CurrentCommandLineFile = commandLineFileController.OpenFile(argsList.First());
                        CurrentCommandLineFilePath = outCommandLineFile;

                        if (outCommandLineFile.FileExists())
                        {
                            var tempCommandLineFile = commandLineFileController.GetCommandLineFile(outCommandLineFile);
                            tempCommandLineFile =
                                commandLineFileController.MergeCommandLineFiles(tempCommandLineFile, CurrentCommandLineFile);
                            CurrentCommandLineFile = tempCommandLineFile;
                        }

                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }
            }
            #endregion

            #region W przypadku wybrania wielu plikow na raz - otwieranie powinno byc w trybie edycji (LIVE MODE)

            // Several arguments that are all existing files open together in one command file. A
            // single argument that is not a file sends the list on to the flag checks instead.
            if (argsList.Count > 1)
            {
                bool allArgsAreFiles = true;
                foreach (var arg in argsList)
                {
                    if (!arg.FileExists())
                    {
                        allArgsAreFiles = false;
                        break;
                    }
                }

                if (allArgsAreFiles)
                {
                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        CurrentCommandLineFile = commandLineFileController.OpenFiles(argsList.ToArray());
                        CurrentCommandLineFilePath = outCommandLineFile;
                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }
            }

            #endregion

            #region Otwarcie Publication Process
            if (argsList.Count > 0)
            {
                // Obsluga wyboru kilku plikow
                if (argsList.First() == "-upe" && argsList.Count > 1)
                {
                    List<string> files = new List<string>();
                    for (int i = 1; i < argsList.Count; i++)
                    {
                        if (argsList[i].FileExists())
                        {
                            files.Add(argsList[i]);
                        }
                    }

                    if (files.Count == 1 && files.First().ToLower().EndsWith(".zip"))
                    {
                        // tworzenie zgloszenia z pliku Zipx
                        using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                        {
                            CurrentCommandLineFile = commandLineFileController.OpenRequest(files.First());
                            CurrentCommandLineFilePath = outCommandLineFile;
                            commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                            return true;
                        }
                    }
                    else if (files.Count > 0) // tworzenie zgloszenia na podstawie np. docx i odt
                    {
                        using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                        {
                            CurrentCommandLineFile = commandLineFileController.CreateRequest(files.ToArray());
                            CurrentCommandLineFilePath = outCommandLineFile;
                            commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                            return true;
                        }
                    }
                }

                // -upe on its own opens the wizard with no files.
                if (argsList.First() == "-upe" && argsList.Count == 1)
                {
                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        CurrentCommandLineFile = commandLineFileController.OpenUpeWizard();
                        CurrentCommandLineFilePath = outCommandLineFile;
                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }

            }

            #endregion

            #region Otwarcie Podpisywania projektu
            if (argsList.Count > 0)
            {
                // -sign needs an existing file at index 1. Number and date are read from indexes 3
                // and 5 only when more than five arguments are present; indexes 2 and 4 are not
                // checked.
                if (argsList.First() == "-sign" && argsList.Count > 1
                    && argsList[1].FileExists())
                {
                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        CurrentCommandLineFile = commandLineFileController.SignDocument(argsList[1]);

                        // Dodanie daty i numeru jezeli zostalo podane przez argument
                        if (argsList.Count > 5)
                        {
                            CurrentCommandLineFile.DocumentNumber = argsList[3];
                            CurrentCommandLineFile.DocumentDate = argsList[5].ToDateTime();
                        }

                        CurrentCommandLineFilePath = outCommandLineFile;
                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }
            }
            #endregion

            #region Otwarcie publikowania na SOLLALOR
            if (argsList.Count > 0)
            {
                if (argsList.First() == "-sollalor" && argsList.Count > 1
                    && argsList[1].FileExists())
                {
                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        CurrentCommandLineFile = commandLineFileController.PublishInSollalor(argsList[1]);
                        CurrentCommandLineFilePath = outCommandLineFile;
                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }
            }
            #endregion

            #region Tworzenie nowego dokumentu na podstawie szablonu
            if (argsList.Count > 0)
            {
                // -n needs more than five arguments: the value at index 1 goes to CreateNewFile,
                // the number is at 3 and the date at 5. A title at 7 is read when more than seven
                // are present.
                if (argsList.First() == "-n" && argsList.Count > 5)
                {
                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        CurrentCommandLineFile = commandLineFileController.CreateNewFile(argsList[1]);
                        CurrentCommandLineFile.DocumentNumber = argsList[3];
                        CurrentCommandLineFile.DocumentDate = argsList[5].ToDateTime();
                        if (argsList.Count > 7)
                        {
                            CurrentCommandLineFile.DocumentTitle = argsList[7];
                        }

                        CurrentCommandLineFilePath = outCommandLineFile;
                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }
            }
            #endregion

            #region Tworzenie nowego dokumentu nowelizacji na podstawie szablonu
            if (argsList.Count > 0)
            {
                if (argsList.First() == "-na")
                {
                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        // -na takes an optional path at index 1, using an empty string when it is
                        // absent. Number and date follow the same index rule as for -sign.
                        string docFullPath = argsList.Count > 1 ? argsList[1] : string.Empty;
                        CurrentCommandLineFile = commandLineFileController.CreateNewAmendmentFile(docFullPath);
                        if (argsList.Count > 5)
                        {
                            CurrentCommandLineFile.DocumentNumber = argsList[3];
                            CurrentCommandLineFile.DocumentDate = argsList[5].ToDateTime();
                        }

                        CurrentCommandLineFilePath = outCommandLineFile;
                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }
            }

            #endregion

            #region Tworzenie nowego tekstu jednolitego na podstawie szablonu
            if (argsList.Count > 0)
            {
                if (argsList.First() == "-nc")
                {
                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        // Same layout as -na, creating a consolidation command instead.
                        string docFullPath = argsList.Count > 1 ? argsList[1] : string.Empty;
                        CurrentCommandLineFile = commandLineFileController.CreateNewConsolidationFile(docFullPath);
                        if (argsList.Count > 5)
                        {
                            CurrentCommandLineFile.DocumentNumber = argsList[3];
                            CurrentCommandLineFile.DocumentDate = argsList[5].ToDateTime();
                        }

                        CurrentCommandLineFilePath = outCommandLineFile;
                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }
            }
            #endregion

            #region Dodatowe argumenty, podawane mamy bezposrednio z CRM'a
            if (argsList.Count > 0)
            {
                // Index 1 holds the legal act id, 3 the user id and 4 the subcommand, while index
                // 2 is not read. -o and -sign take their file from index 5. When the subcommand
                // matches none of the cases, whatever CurrentCommandLineFile already holds
                // receives the ids and is saved.
                if (argsList.First() == "-legalActId" && argsList.Count > 4)
                {
                    var cmd = argsList[4];

                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        if (cmd == "-o" && argsList.Count > 5)
                        {
                            CurrentCommandLineFile = commandLineFileController.OpenFile(argsList[5]);
                        }
                        else if (cmd == "-na")
                        {
                            CurrentCommandLineFile = commandLineFileController.CreateNewAmendmentFile(string.Empty);
                        }
                        else if (cmd == "-nc")
                        {
                            CurrentCommandLineFile = commandLineFileController.CreateNewConsolidationFile(string.Empty);
                        }
                        else if (cmd == "-n")
                        {
                            CurrentCommandLineFile = commandLineFileController.CreateNewFile(string.Empty);
                        }
                        else if (cmd == "-sign" && argsList.Count > 5)
                        {
                            CurrentCommandLineFile = commandLineFileController.SignDocument(argsList[5]);
                        }

                        CurrentCommandLineFile.LegalActId = argsList[1];
                        CurrentCommandLineFile.UserId = argsList[3];
                        CurrentCommandLineFilePath = outCommandLineFile;
                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }
            }
            #endregion

            #region Uruchomienie Word Magic
            if (argsList.Count > 0)
            {
                // Starts the named process directly and returns false, the only false result of
                // this method, with no command file written.
                if (argsList.First() == "-gov")
                {
                    Process.Start("winword.exe");
                    return false;
                }
            }
            #endregion

            #region Pobranie pliku z adresu URL
            if (argsList.Count > 0)
            {
                // Downloads the address at index 1 into the temp directory, naming the file after
                // the last segment of the address. The WebClient call blocks, and a failed
                // download throws out of this method. The file is then handled like a zipx
                // argument, including the merge with an existing temp command file.
                if (argsList.First() == "-url")
                {
                    string tempFile = Path.Combine(this.ConfigFileController.TempDirectory, Path.GetFileName(argsList[1]));
                    WebClient client = new WebClient();
                    client.DownloadFile(argsList[1], tempFile);

                    using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
                    {
                        CurrentCommandLineFile = commandLineFileController.OpenFile(tempFile);
                        CurrentCommandLineFilePath = outCommandLineFile;

                        if (outCommandLineFile.FileExists())
                        {
                            var tempCommandLineFile = commandLineFileController.GetCommandLineFile(outCommandLineFile);
                            tempCommandLineFile =
                                commandLineFileController.MergeCommandLineFiles(tempCommandLineFile, CurrentCommandLineFile);
                            CurrentCommandLineFile = tempCommandLineFile;
                        }

                        commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);
                        return true;
                    }
                }
            }
            #endregion

            // Arguments that match no form still report success.
            return true;
        }
        #endregion

        #region RepairEmptyArg
        /// <summary>
        /// Inserts an empty value after the first occurrence of argName when it is followed by
        /// another flag or ends the list. Example: -n f -nr -data d becomes -n f -nr "" -data d.
        /// Each change is followed by break, since continuing a foreach over a modified List would
        /// throw; as a result only the first occurrence is repaired.
        /// </summary>
        private List<string> RepairEmptyArg(List<string> args, string argName)
        {
            int pos = 0;
            foreach (var arg in args)
            {
                if (argName == arg.Trim())
                {
                    if (args.Count > pos + 1 && args[(pos + 1)].StartsWith("-"))
                    {
                        args.Insert(pos + 1, "");
                        break;
                    }
                    else if (args.Count == pos + 1)
                    {
                        args.Add("");
                        break;
                    }
                }
                pos++;
            }
            return args;
        }
        #endregion

        #region SaveCurrentCommandLineInNewZipx

        /// <summary>
        /// Ta metoda powinna byc wywolana, gdy utworzony zostal plik tymczasowy zipx, a nie sa jeszcze zapisane informacje z command line do tego pliku
        /// </summary>
        private void SaveCurrentCommandLineInNewZipx(string zipxFilePath)
        {
            // CurrentCommandLineFile must be set. The preferred path is updated before saving, so
            // the command file on disk points at the new package before the package settings are
            // written.
            using (var commandLineFileController = new CommandLineFileController(Application.StartupPath))
            {
                CurrentCommandLineFile.PrefferedFilePath = zipxFilePath;
                commandLineFileController.SaveCommandLineFile(CurrentCommandLineFile, CurrentCommandLineFilePath);

                SaveCurrentCommandLineFileInZipxSettings(zipxFilePath);
            }
        }



        #endregion

        #region Form_ZipxLoadedCompleted
        /// <summary>
        /// Runs when an editor opened for block or sign has finished loading. The work is
        /// marshalled onto the main form's thread. The first branch signs with the number and date
        /// when signing is requested and a number is given. Otherwise the SignDocument branch signs
        /// plainly and the BlockDocument branch blocks the document.
        /// </summary>
        private void Form_ZipxLoadedCompleted(object sender, EventArgs e)
        {
            // The main form is looked up again instead of reusing the dispatcher's parent. The
            // current command file is copied into a local before invoking, so the marshalled work
            // uses the file that was current when the event fired.
            var mdiParent = new object().MainForm<IRibbonMainForm>();

            var commandLineFile = CurrentCommandLineFile;
            if (commandLineFile.IsNotNull())
            {
                (mdiParent as Form).SafeInvoke(x =>
                {
                    var form = sender as EditorForm;
                    // Signing with a number requires a non-empty DocumentNumber and passes
                    // whatever DocumentDate holds. Every branch also requires the sender to be an
                    // EditorForm and ExistingFilePath to still exist.
                    if (form.IsNotNull() && commandLineFile.SignDocument && commandLineFile.DocumentNumber.IsNotNullOrEmpty() && commandLineFile.ExistingFilePath.FileExists())
                    {
                        form.Sign(commandLineFile.DocumentNumber, commandLineFile.DocumentDate, false, false);
                    }
                    else if (form.IsNotNull() && commandLineFile.SignDocument && commandLineFile.ExistingFilePath.FileExists())
                    {
                        form.Sign(false, false);
                    }
                    else if (form.IsNotNull() && commandLineFile.BlockDocument && commandLineFile.ExistingFilePath.FileExists())
                    {
                        form.BlockDocument();
                    }
                });
            }
        }
        #endregion

        #region RemoveAllCommandLineFiles

        /// <summary>
        /// Deletes each XML in the temp directory that IsCommandLineFile accepts; other XML files
        /// there are kept.
        /// </summary>
        public void RemoveAllCommandLineFiles()
        {
            var xmlFiles = ConfigFileController.TempDirectory.DirectoryGetFiles()
                .Where(x => (x.FileGetExt(true)) == "xml").ToArray();

            foreach (var xmlFile in xmlFiles)
            {
                if (IsCommandLineFile(xmlFile))
                {
                    xmlFile.FileDelete();
                }
            }
        }

        private bool IsCommandLineFile(string strCmdLine)
        {
            if (File.Exists(strCmdLine))
            {
                bool answer = false;

                try
                {
                    int counter = 0;
                    string line;
                    using (var rd = new StreamReader(strCmdLine))
                    {
                        while ((line = rd.ReadLine()) != null)
                        {
                            if (line.Contains("CommandLineFile"))
                            {
                                answer = true;
                                break;
                            }

                            if (counter > 10)
                            {
                                break;
                            }
                            counter++;
                        }

                        rd.Close();
                    }
                }
                catch
                {
                    // do nothing
                }

                return answer;
            }

            else
                return false;
        }

        #endregion
        #endregion
    }
}
