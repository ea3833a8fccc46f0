/*
 * Opens Legislator .zipx documents along one of several routes. It can activate an editor window
 * that already shows the file, create a document from an empty file, hand the content to Word
 * through one of two Magic routes, or load it into an EditorForm child of the main ribbon form.
 * OpenFile is the entry point: it rejects overlapping calls through IsBusy, runs the plugins'
 * BeforeDocumentOpen hooks, then tries those routes in order and returns an OpenedFile. MdiParent
 * is shared state, overwritten by each public method that receives a non-null parent. The editor
 * event handlers wired in OpenLegislatorFile read that state later, to react to links, downloads,
 * publishing and signing requests.
 */
using Solmeren.Common.Interfeces;
using Solmeren.Core.UI.Views;
using Solmeren.WindowsForms.Splash;
using VELVENEX.Editor.Sollalor.Forms;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.Import.Xml;
using VELVENEX.Editor.UI;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Editor.Word;
using Ionic.Zip;
using Legislator.BackstageViewControls.Controllers;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using Legislator.UI.Models;
using LegislatorWord.Configuration;
using System;
using Solmeren.CommonClasses;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CommonShared.Extensions;
using CommonShared;
using Solmeren.Zipx.Package.Properties;
using XElementExtensions = Solmeren.Common.Xml.XElementExtensions;
using Solmeren.Zipx;
using Solmeren.Zipx.Legislator.Magic.Government;
using Solmeren.Common.Enumerations.LegalAct;

namespace Legislator.UI.Controllers
{
    public class OpenFileControllerSingleton : LegislatorUIControllerBase, IOpenFileControllerSingleton
    {
        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        public ICommandLineControllerSingleton CommandLineController { get; private set; }
        public IRunLegalisControllerSingleton RunLegalisController { get; private set; }
        public IPublishingInSollalorControllerSingleton PublishingInSollalorController { get; private set; }
        public IUpeWizardControllerSingleton UpeWizardController { get; private set; }
        public ICreateFileControllerSingleton CreateFileController { get; private set; }
        public VELVENEX.Editor.Plugins.Managment.IPluginManagerControllerSingleton PluginsController { get; private set; }
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }
        public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }
        public IEditorControllerSingleton EditorController { get; private set; }
        public IWordControllerSingleton WordController { get; private set; }
        public IStartupControllerSingleton StartupController { get; private set; }
        /// <summary>
        /// Holds the last non-null parent passed to any open method. The event handlers below use
        /// it, so it reflects the most recent call, not necessarily the window of the editor that
        /// raised the event.
        /// </summary>
        public IRibbonMainForm MdiParent { get; set; }

        private OpenFileControllerSingleton() { }

        public OpenFileControllerSingleton(ICommandLineControllerSingleton commandLineController,
                                            IRunLegalisControllerSingleton runLegalisController,
                                            IPublishingInSollalorControllerSingleton publishingInSollalorController,
                                            IUpeWizardControllerSingleton upeWizardController,
                                            ICreateFileControllerSingleton createFileController,
                                            VELVENEX.Editor.Plugins.Managment.IPluginManagerControllerSingleton pluginsController,
                                            IConfigFileControllerSingleton configFileController,
                                            IZipxConfigurationControllerSingleton zipxConfigurationController,
                                            IEditorControllerSingleton editorController,
                                            IWordControllerSingleton wordController,
                                            IMessageBoxControllerSingleton messageBoxController,
                                            IStartupControllerSingleton startupController)
            : this()
        {
            CommandLineController = commandLineController;
            RunLegalisController = runLegalisController;
            PublishingInSollalorController = publishingInSollalorController;
            UpeWizardController = upeWizardController;
            PluginsController = pluginsController;
            ConfigFileController = configFileController;
            ZipxConfigurationController = zipxConfigurationController;
            EditorController = editorController;
            WordController = wordController;
            MessageBoxController = messageBoxController;
            StartupController = startupController;
            CreateFileController = createFileController;
        }

        /// <summary>
        /// Set by the path overload of OpenFile for the length of one open and cleared in its
        /// finally block; a call that finds it set returns without opening.
        /// </summary>
        public bool IsBusy { get; set; }

        /// <summary>
        /// Lets the user pick a .zipx file, starting in the configured default directory, and
        /// delegates to the path overload. Cancelling the dialog returns Succeed false with no
        /// path.
        /// </summary>
        public IOpenedFile OpenFile(IRibbonMainForm mdiParent, bool hideWaitForm = true)
        {
            if (mdiParent.IsNotNull())
            {
                MdiParent = mdiParent;
            }

            // Any wait form is hidden before the modal dialog is shown.
            HideWaitForm();

            using (OpenFileDialog openFileDialog = new OpenFileDialog() { InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value, Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx"})
            {
                if (openFileDialog.ShowDialog(mdiParent as Form) == DialogResult.OK)
                {
                    string fileName = openFileDialog.FileName;

                    return OpenFile(fileName, mdiParent, hideWaitForm);
                }
            }

            return new OpenedFile() { Succeed =  false };
        }

        public IOpenedFile OpenFile(string filePath, IRibbonMainForm mdiParent, bool hideWaitForm = true)
        {
            Form editorForm = null;
            bool isMagicFile = false;

            if (mdiParent.IsNotNull())
            {
                MdiParent = mdiParent;
            }

            // A path that does not exist skips every step and yields Succeed false.
            if (filePath.FileExists())
            {
                var CanBeOpened = filePath.FileExists();

                // The finally block runs for every return inside the try, including the busy and
                // empty-file returns. On each of them, layout is resumed, the wait form is
                // optionally hidden and IsBusy is set back to false.
                try
                {
                    //Lock processing
                    mdiParent.SuspendLayout();

                    // An open already in progress makes this call return Succeed false.
                    if (IsBusy == true)
                    {
                        return new OpenedFile() { Succeed = false };
                    }

                    IsBusy = true;

                    //First process plugins actions, before file opened in editor
                    ProcessPluginsBeforeOpen(filePath);

                    //Focus on the file if it was opened in the other windows
                    if (ActivateOpenedFile(filePath, MdiParent).IsNull())
                    {
                        string wordDocPath = null;

                        // The routes are tried in this order: an empty file is turned into a new
                        // document; then the government Magic format is tried, then the Word Magic
                        // format; only a file that neither Magic route accepts is loaded into the
                        // editor. The empty-file route returns its own result directly.
                        if (filePath.FileIsEmpty())
                        {
                            //If the file is empty, let's create document based the empty file
                            return CreateFileController.CreateFileBasedEmptyFile(filePath);
                        }
                        else if (OpenLegislatorMagicGovFile(filePath, out wordDocPath))
                        {
                            mdiParent.MinimizeOnWordOpen(wordDocPath);
                            isMagicFile = true;
                        }
                        else if (OpenLegislatorMagicFile(filePath, MdiParent, out wordDocPath))
                        {
                            mdiParent.MinimizeOnWordOpen(wordDocPath);
                            isMagicFile = true;
                        }
                        else
                        {
                            editorForm = OpenLegislatorFile(filePath, MdiParent);
                            if (editorForm.IsNull())
                            {
                                // The regular editor produced no form, so the result reports
                                // failure.
                                CanBeOpened = false;
                            }
                        }
                    }

                    // When an existing window was activated, no route runs: Succeed stays true,
                    // EditorForm is null and IsMagicFile is false. For a Magic route EditorForm is
                    // also null.
                    return new OpenedFile() { Succeed = CanBeOpened, FilePath = filePath, EditorForm = (EditorForm)editorForm, IsMagicFile = isMagicFile };
                }
                finally
                {
                    mdiParent.ResumeLayout();

                    if (hideWaitForm == true)
                    {
                        HideWaitForm();
                    }

                    IsBusy = false;
                }
            }

            return new OpenedFile() { Succeed = false };
        }

        /// <summary>
        /// Handles only existing files that ZipxFiles.IsWordZipx accepts; for any other file it
        /// returns false with a null docxFilePath, and OpenFile moves on to its next route.
        /// </summary>
        public bool OpenLegislatorMagicFile(string filePath, IRibbonMainForm mdiParent, out string docxFilePath)
        {
            docxFilePath = null;

            if (mdiParent.IsNotNull())
            {
                MdiParent = mdiParent;
            }

            if (filePath.FileExists() && ZipxFiles.IsWordZipx(filePath))
            {
                // The license info is fetched only while the magic key's validity has never been
                // set, so that CanMagicStart can see it.
                if(ConfigFileController.ConfigFile.MagicKey.IsValid.HasValue == false)
                {
                    StartupController.GetLicenseInfo();
                }

                if (WordController.CanMagicStart().Success)
                {
                    using (IZipxFileController zipxController = MessageBoxController.OpenZipx(filePath, false))
                    {
                        //Load zipx configuration
                        IZipxConfiguration configuration = ZipxConfigurationController.LoadZipxConf(zipxController);

                        //First we chceck the temp dir exists, it is so, it means, that zipx file was not closed correctly, possibly process has failed
                        string tempDir = configuration.Mark.WordDirectory;

                        //Short filename of the magic document
                        var fileName = Path.GetFileName(filePath);
                        // The Word file name keeps the zipx extension: for act.zipx it becomes
                        // act.zipx.docx.
                        var wordFile = fileName + ".docx";

                        // A WordDirectory already recorded in the zipx points to an earlier
                        // export. If Word still has that .docx open, the method returns true with
                        // docxFilePath set to it and exports nothing new.
                        if (!string.IsNullOrEmpty(tempDir))
                        {
                            docxFilePath = Path.Combine(tempDir, wordFile);

                            //Check if the docx file is opened in the Word
                            if(WordController.WordDocumentIsOpen(docxFilePath, true) == true)
                            {
                                HideWaitForm();

                                return true;
                            }
                        }

                        ShowWaitForm("Otwieranie pliku {0}", fileName);

                        //New temp dir
                        tempDir = Path.Combine(ConfigFileController.TempDirectory, string.Empty.GenerateId());
                        // Each export gets a fresh directory under the configured temp directory,
                        // named by a generated id. The order matters: the new directory is saved
                        // into the zipx configuration and committed before the WORD_EDIT entry is
                        // written out, and only then is the zipx path stamped into the .docx and
                        // the file launched through the shell.
                        tempDir.DirectoryCreate();

                        //Track temp dir in the dialog controller
                        configuration.Mark.WordDirectory = tempDir;

                        //Full path of the workin directory
                        docxFilePath = Path.Combine(tempDir, wordFile);

                        //Add configuration to zipx
                        configuration.AddToZipx(zipxController);

                        //Commit Zipx changes before export document
                        zipxController.SaveAll();

                        //Export doc first
                        zipxController.SaveAs(ZipxFiles.WORD_EDIT, docxFilePath);

                        //Update Zipx Identity
                        SaveZipxFilePathToLegislatorInfo(filePath, docxFilePath);

                        //Run word with the document
                        System.Diagnostics.Process.Start(docxFilePath);

                        // Leaving the using block disposes the zipx controller after the launch.
                        return true;
                    }
                }
                else
                {
                    // When Magic cannot start, the user gets a yes/no question. On Yes, the
                    // command-line file state is cleared, the Word formatting and edit entries are
                    // deleted from the zipx, and the file opens in the regular editor; the result
                    // is true only if an editor form was created. On No, or if that editor fails,
                    // the result is false and OpenFile's last branch loads the file into the
                    // editor itself.
                    if (MessageBoxController.ShowQuestion("Nie udało się otworzyć dokumentu za pomocą Legislator Magic. <b>Czy otworzyć dokument w Legislatorze ?</b>" +
                                                "\r\n\r\n" +
                                                "<color=red>Uwaga!</color> " +
                                                "\r\nUstawienia formatowania oraz edycyjny plik programu Word, zostaną usunięte." +
                                                "\r\nJeżeli plik nie jest podpisany ani zablokowany, to treść tego dokumentu może być niekompletna.\r\n") == DialogResult.Yes)
                    {
                        //After yes, edit will be generated based new template
                        ShowWaitForm("Trwa otwieranie pliku Legislator Magic w programie Legislator...");

                        //First clear the command line parameter
                        CommandLineController.CurrentCommandLineFile = null;
                        CommandLineController.CurrentCommandLineFilePath = null;

                        //Than remove the files 
                        ZipxFileController.DeleteFilesFromZipx(filePath, new[] { ZipxFiles.WORD_FORMATTING, ZipxFiles.WORD_EDIT });

                        //And open the regular file
                        return OpenLegislatorFile(filePath, mdiParent).IsNotNull();
                    }
                }
            }

            return false;
        }

        public EditorForm OpenLegislatorFile(string filePath, IRibbonMainForm mdiParent)
        {
            if (mdiParent.IsNotNull())
            {
                MdiParent = mdiParent;
            }

            if (filePath.FileExists())
            {
                // The path is passed by ref and may be replaced by the editor controller, so the
                // wait message and OpenFile below use the returned value.
                EditorForm editorForm = EditorController.OpenLegalActFromFile(ref filePath) as EditorForm;
                if (editorForm.IsNotNull())
                {
                    // The wait form shown here is normally hidden by Form_ZipxLoadedCompleted once
                    // the zipx finishes loading.
                    ShowWaitForm("Trwa ładowanie pliku {0}", Path.GetFileName(filePath) + "...");

                    //Bind some Hyperlink events
                    editorForm.LinkClicked += Form_LinkClicked;
                    editorForm.MruMustByReload += Form_MruMustByReload;
                    editorForm.SollalorButtonClicked += Form_SollalorButtonClicked;
                    editorForm.UpeButtonClicked += Form_UpeButtonClicked;
                    editorForm.ZipxOrLapxFileDownloaded += Form_ZipxOrLapxFileDownloaded;
                    editorForm.SigingOptionsMustByOpen += Form_SigingOptionsMustByOpen;
                    editorForm.ZipxLoadedCompleted += Form_ZipxLoadedCompleted;

                    // The handlers are attached before OpenFile, so events raised while loading,
                    // including ZipxLoadedCompleted, reach this controller.
                    editorForm.OpenFile(filePath);

                    if (mdiParent.IsNotNull())
                    {
                        editorForm.MdiParent = mdiParent as Form;
                    }

                    // With no parent, the form is created, wired and loaded, but it is neither
                    // attached as an MDI child nor shown.
                    if (mdiParent.IsNotNull())
                    {
                        editorForm.Show();
                    }
                }

                // Null when the editor controller does not return an EditorForm.
                return editorForm;
            }

            return null;
        }


        /// <summary>
        /// Government Magic route: the file must exist and pass IsJaltavelWordZipx, and Magic must
        /// be able to start. The dedicated controller then performs the open and reports whether
        /// Word was started, filling docxFilePath.
        /// </summary>
        public bool OpenLegislatorMagicGovFile(string filePath, out string docxFilePath)
        {
            bool wasMagicStartedGovernment = false;
            docxFilePath = null;

            if (filePath.FileExists() && ZipxFiles.IsJaltavelWordZipx(filePath))
            {
                // The controller is created and disposed even when CanMagicStart fails and nothing
                // is opened.
                using (OpenLegislatorMagicForGovermentZipxFileController zipxController = new OpenLegislatorMagicForGovermentZipxFileController(false))
                {
                    if (WordController.CanMagicStart().Success)
                    {
                        wasMagicStartedGovernment = zipxController.OpenLegislatorMagicForGovermentZipxFile(filePath, out docxFilePath);
                    }
                }
            }

            return wasMagicStartedGovernment;
        }

        /// <summary>
        /// Compares each IFileEditorForm child's FileName with the path, ignoring case and
        /// surrounding spaces, so " C:\Acts\A.ZIPX" matches "c:\acts\a.zipx". The first match hides
        /// the backstage view, is activated and is returned; null means no child shows the file.
        /// </summary>
        public IFileEditorForm ActivateOpenedFile(string filePath, IRibbonMainForm mdiParent)
        {
            foreach (Form item in mdiParent.MdiChildren)
            {
                if (item is IFileEditorForm)
                {
                    var file = (item as IFileEditorForm).FileName;
                    if (!string.IsNullOrEmpty(file) && file.ToLower().Trim().Equals(filePath.ToLower().Trim()))
                    {
                        mdiParent.HideBackstageView();
                        item.Activate();
                        return item as IFileEditorForm;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Searches the customXml entries of the exported .docx archive for the first whose root is
        /// in the Legislator info namespace. It records the zipx path in that entry, adds the
        /// command-line file path only if that file exists, writes the entry back and stops.
        /// Entries that cannot be read or parsed are skipped without notice.
        /// </summary>
        private void SaveZipxFilePathToLegislatorInfo(string fileName, string wordFilePath)
        {
            var legislatorCustomXmlItems = ArchiveHelper.GetFilesFromPath(wordFilePath, "customXml");

            //Update timestamp of the custom xml
            if (legislatorCustomXmlItems.Count() > 0)
            {
                foreach (var legislatorCustomXmlItem in legislatorCustomXmlItems)
                {
                    try
                    {
                        XElement xElementItem = ArchiveHelper.GetFileData(wordFilePath, legislatorCustomXmlItem).ToXElement();

                        if (xElementItem.Name.NamespaceName == "http://schemas.microsoft.com/vsto/legislator")
                        {
                            LegislatorInfo legislatorInfo = new LegislatorInfo();
                            legislatorInfo.LoadXml(xElementItem);
                            legislatorInfo.ZipxFilePath = fileName;
                            if (File.Exists(CommandLineController.CurrentCommandLineFilePath))
                            {
                                legislatorInfo.CommandLineFilePath = CommandLineController.CurrentCommandLineFilePath;
                            }
                            xElementItem = legislatorInfo.GetXml();

                            ArchiveHelper.AppendFile(wordFilePath, legislatorCustomXmlItem, xElementItem.ToByteArray(false), null, true);

                            return;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private string ConvertToZipx(string filePath)
        {
            // Only paths ending in .lapx, in any letter case, are converted; the returned path is
            // the converted file, and any other path comes back unchanged.
            if (filePath.ToLower().EndsWith(".lapx"))
            {
                //Convert lapx to zipx format
                filePath = ZipxFileController.ConvertToZipx(filePath, new InternalFileCreator(ZipxConfigurationController));
            }

            return filePath;
        }

        /// <summary>
        /// Calls BeforeDocumentOpen on each event plugin unless its Behavior is set and turns it
        /// off. The three-argument overload is used only when the command-line file carries both
        /// LegalActId and UserId. An exception from one plugin is shown and the loop goes on to the
        /// next.
        /// </summary>
        private void ProcessPluginsBeforeOpen(string filePath)
        {
            //First process plugins actions, before file opened in editor
            var enabledEventPlugins = PluginsController.GetPluginsImplementEvents();

            if (enabledEventPlugins.IsNotNull() && enabledEventPlugins.Count() > 0)
            {
                foreach (var item in enabledEventPlugins)
                {
                    try
                    {
                        if(item.Behavior.IsNotNull() && item.Behavior.UsePlugin == false)
                        {
                            continue;
                        }

                        if (CommandLineController.CurrentCommandLineFile.IsNotNull() &&
                            CommandLineController.CurrentCommandLineFile.LegalActId.IsNotNull() &&
                            CommandLineController.CurrentCommandLineFile.UserId.IsNotNull())
                        {
                            item.Events.BeforeDocumentOpen(filePath, CommandLineController.CurrentCommandLineFile.LegalActId, CommandLineController.CurrentCommandLineFile.UserId);
                        }
                        else
                        {
                            item.Events.BeforeDocumentOpen(filePath);
                        }

                    }
                    catch (Exception e)
                    {
                        MessageBoxController.ShowException(e);
                    }
                }
            }

            // The ids are cleared after the plugins run, so they reach plugins only on the first
            // open after the command line set them.
            if (CommandLineController.CurrentCommandLineFile.IsNotNull() &&
                CommandLineController.CurrentCommandLineFile.LegalActId.IsNotNull() &&
                CommandLineController.CurrentCommandLineFile.UserId.IsNotNull())
            {
                CommandLineController.CurrentCommandLineFile.LegalActId = null;
                CommandLineController.CurrentCommandLineFile.UserId = null;
            }
        }

        /// <summary>
        /// Draft links open the referenced file in another editor, after the Draft type's
        /// description is removed from the URI. Zipx links are not handled here. Other links are
        /// acted on only when they begin with a web prefix.
        /// </summary>
        private void Form_LinkClicked(object sender, HyperlinkType type, DevExpress.XtraRichEdit.HyperlinkClickEventArgs e)
        {
            if (type == HyperlinkType.Draft)
            {
                //Fragments of the legal acts
                OpenLegislatorFile(e.Hyperlink.NavigateUri.Remove(HyperlinkType.Draft.GetDescription()), MdiParent);
            }
            else if (type != HyperlinkType.Zipx)
            {
                if (e.Hyperlink.NavigateUri.ToLower().StartsWith(true, new[] { "http", "www." }))
                {
                    // Links containing the Legalis host go to RunLegalisController rather than the
                    // browser.
                    if (e.Hyperlink.NavigateUri.ToLower().Contains("sip.legalis.pl"))
                    {
                        RunLegalisController.RunLegalis(e.Hyperlink.NavigateUri, false);
                    }
                    else
                    {
                        string navigateUri = e.Hyperlink.NavigateUri;
                        if (navigateUri.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
                        {
                            navigateUri = "http://" + navigateUri;
                        }

                        Uri webUri;
                        if (Uri.TryCreate(navigateUri, UriKind.Absolute, out webUri) &&
                            (webUri.Scheme == Uri.UriSchemeHttp || webUri.Scheme == Uri.UriSchemeHttps))
                        {
                            System.Diagnostics.Process.Start(webUri.AbsoluteUri);
                        }
                    }
                }
            }
        }

        private void Form_MruMustByReload(object sender, EventArgs e)
        {
            // The sender's ToString is used as the file path; a null sender refreshes with an
            // empty path.
            string filePath = sender.IsNotNull() ? sender.ToString() : string.Empty;

            if (MdiParent.IsNotNull())
            {
                MdiParent.RefreshRecentlyUsedList(filePath, false);
            }
        }

        private void Form_SollalorButtonClicked(object sender, EventArgs<string> e)
        {
            // The sending editor is aborted and closed before publishing. Afterwards, the first
            // MainForm child of MdiParent, if any, is closed too.
            CloseEditor(sender as Form);

            //Publisg in SOLLALOR
            PublishingInSollalorController.PublishInSollalor(e.Entity, MdiParent, false);

            //Close Editor
            Form form = MdiParent.MdiChildren.Cast<Form>().Where(x => x.GetType() == typeof(MainForm)).FirstOrDefault();
            if (form.IsNotNull())
                form.Close();
        }

        private void Form_UpeButtonClicked(object sender, EventArgs<string> e)
        {
            // The sending form and the event's string are passed to the UPE wizard unchanged.
            UpeWizardController.ShowUpeWizard((sender as Form), e.Entity);
        }

        private void Form_ZipxOrLapxFileDownloaded(object sender, EventArgs<string> e)
        {
            // The downloaded file is converted if it is .lapx, cleaned using the default
            // legislative body and the configured formatting, then reopened in a new editor.
            string filePath = e.Entity;

            // Convert LAPX to ZIPX
            filePath = ConvertToZipx(filePath);

            //Clear downloaded zipx from plugins
            ZipxFileController.ClearDownloadedZipx(filePath, ConfigFileController.ConfigFile.LegislativeBodies.GetDefault().AsMarkLegislativeBody(), ConfigFileController.ConfigFile.Formatting);

            //Load downloaded document again
            EditorForm editorForm = OpenLegislatorFile(filePath, MdiParent);
            if (editorForm.IsNotNullAndNotDisposed())
            {
                // Added on top of Form_ZipxLoadedCompleted, so after this reload both the
                // wait-form handling and the formatting step run.
                editorForm.ZipxLoadedCompleted += Form_ZipxOrLapxFileDownloaded_ZipxLoadedCompleted;
            }
        }

        /// <summary>
        /// The formatting call is routed through SafeInvoke on the main form and skipped if the
        /// sender is not an EditorForm.
        /// </summary>
        private void Form_ZipxOrLapxFileDownloaded_ZipxLoadedCompleted(object sender, EventArgs e)
        {
            (MdiParent as Form).SafeInvoke(x =>
            {
                var editorForm = sender as EditorForm;
                if (editorForm.IsNotNull())
                {
                    editorForm.ApplyFormattingInTheMainEditor();
                }
            });
        }

        private void Form_ZipxLoadedCompleted(object sender, EventArgs e)
        {
            EditorForm editorForm = sender as EditorForm;

            // Only an Annex document with at least one internal relation gets its first attachment
            // tab selected.
            if (editorForm.IsNotNull() && editorForm.ZipxConf.Mark.DocType == LegalActDocumentType.Annex && editorForm.ZipxConf.InternalRelations.Count > 0)
            {
                editorForm.SelectFristAttachmentTab();
            }

            // Runs for every loaded editor, closing the wait form shown in OpenLegislatorFile.
            HideWaitForm();
        }

        private void Form_SigingOptionsMustByOpen(object sender, EventArgs e)
        {
            // Opens the options tab with this control name in the main form's backstage.
            MdiParent.ShowOptionsTab("digitalSignatureOptionsTabItem");
        }
    }
}
