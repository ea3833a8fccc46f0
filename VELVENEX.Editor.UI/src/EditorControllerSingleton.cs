/*
 * Opens legal-act documents for editing: a file picked in a dialog or given by path is checked for
 * locks, converted to the zipx package format when its extension is empty, .lapx or .zip, loaded
 * into a configuration, has missing internal content files regenerated, and is wrapped in a new
 * EditorForm. The three injected controllers are shared by every call: the message-box controller
 * reports errors, asks questions and opens the package, the configuration controller loads it, and
 * the config-file controller supplies user settings. OpenLegalAct feeds OpenLegalActFromFile,
 * which writes the final package path back through its ref parameter only when it returns a form.
 */
using Solmeren.Core.UI.Views;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Import.Xml;
using VELVENEX.Editor.UI.Forms;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.Forms;
using Legislator.Forms.Controllers;
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace VELVENEX.Editor.UI
{
    public class EditorControllerSingleton : IEditorControllerSingleton, IDisposable
    {
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }
        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

        public EditorControllerSingleton(
            IConfigFileControllerSingleton configFileController,
            IMessageBoxControllerSingleton messageBoxController, 
            IZipxConfigurationControllerSingleton zipxConfigurationController)
        {
            ConfigFileController = configFileController;
            MessageBoxController = messageBoxController;
            ZipxConfigurationController = zipxConfigurationController;
        }

        /// <summary>
        /// Passes dontOpenInWord as false, so packages caught by the two package-kind checks below
        /// make this return null.
        /// </summary>
        public Form OpenLegalActFromFile(ref string fileName)
        {
            return OpenLegalActFromFile(ref fileName, false);
        }

        /// <summary>
        /// Tworzy okno edytora aktu prawnego dla pliku wskazanego w argumencie fileName,
        /// w razie potrzeby konwertując plik do formatu zipx.
        /// </summary>
        public Form OpenLegalActFromFile(ref string fileName, bool dontOpenInWord)
        {
            // wyświetlenie okna oczekiwania podczas otwierania pliku
            WaitForm.Show(StringExtensions.FormatString("Otwieranie pliku {0}…", StringExtensions.FileGetName(fileName)));
            
            // This is a working copy: the caller's fileName is replaced only at the very end, so
            // every early null return leaves it unchanged.
            var zipxFileName = fileName;
            // IsFileLocked reports by message rather than by flag; a non-null message is shown as
            // an exception and the open stops with null.
            var openingErrorMessage = StreamExtension.IsFileLocked(zipxFileName);
            if (openingErrorMessage.IsNotNull())
            {
                MessageBoxController.ShowException(new Exception(openingErrorMessage));
                return null;
            }

            // Matching is case-insensitive; e.g. "Act.LAPX" yields ".lapx" and is converted, while
            // ".zipx" matches no case and is opened as given.
            switch (Path.GetExtension(zipxFileName).ToLower())
            {
                case "":
                case ".lapx": //pliki LAPx oraz pliki bez rozszerzenia
                    {
                        // ConvertToZipx returns the converted package path, which all later steps
                        // use and the caller finally receives.
                        zipxFileName = ZipxFileController.ConvertToZipx(zipxFileName, new InternalFileCreator(ZipxConfigurationController));
                        break;
                    }
                case ".zip": //wszystkie inne pliki z rozszerzeniem .zip
                    {
                        zipxFileName = ZipxFileController.ConvertToZipx(zipxFileName, new InternalFileCreator(ZipxConfigurationController));
                        break;
                    }
            }
            
            // Word-based and JALTAVEL Word packages produce no editor form here unless dontOpenInWord
            // is set; callers must handle a null result that came with no message.
            if (ZipxFileController.IsWordZipx(zipxFileName) && !dontOpenInWord)
            {
                return null;
            }

            if (ZipxFileController.IsJaltavelWordZipx(zipxFileName) && !dontOpenInWord)
            {
                return null;
            }

            var zipxFile = MessageBoxController.OpenZipx(zipxFileName, false, false, true);
            // A lock only warns; answering No cancels, and any other answer continues.
            if (zipxFile.IsLocked())
            {
                if (MessageBoxController.ShowWarningQuestion("Wskazany plik jest już otwarty w innym programie lub nie został poprawnie zamknięty. Czy chcesz mimo wszystko otworzyć dokument?") == DialogResult.No)
                    return null;
            }

            // A package that is neither blocked nor final is questioned only when dontOpenInWord
            // is set, since the warning says its view here may differ from the program it came
            // from.
            if (dontOpenInWord && zipxFile.IsBlocked == false && zipxFile.IsFinally == false)
            {
                if (MessageBoxController.ShowWarningQuestion("Plik pochodzący z Legislator Magic, nie został zablokowany. Mogą istnieć istotne różnice pomiedzy dokumentem edytowanym w Legislator Magic a widokiem w programie Legislator. Czy na pewno chcesz kontynuować?") == DialogResult.No)
                    return null;
            }
            var config = ZipxConfigurationController.LoadZipxConf(zipxFile);
            if (config.UnitTrackingChanges.TrackingChangesMode)
            {
                try
                {
                    // In tracking-changes mode a user name is required; on failure the options tab
                    // is shown and pending events are processed so it appears before the exception
                    // reaches the caller.
                    ConfigFileController.ConfigFile.EditorSettings.ValidateTrackingChangesUserName();
                }
                catch (TrackingChangesMissingUserDataException ex)
                {
                    this.MainForm<IRibbonMainForm>().ShowOptionsTab("commonOptionsTabItem");
                    Application.DoEvents();
                    throw ex;
                }
            }

            // Without the main edit file, all internal files are created, then the configuration
            // is reloaded to reflect them.
            if (zipxFile.FileExists(ZipxFiles.MAIN_EDIT) == false)
            {
                using (var ifile = new InternalFileCreator(ZipxConfigurationController))
                {
                    ifile.CreateInternalFiles(zipxFile, false);
                }
                config.LoadConfigurationFromZipx(zipxFile);
            }
            else if (config.InternalRelations.IsNotNull() &&
                     config.InternalRelations.Count() > 0)
            {
                // Looks for any non-binary relation whose content file is absent; the first one
                // found stops the scan and triggers the same regeneration and reload.
                var fixing = false;
                foreach (var item in config.InternalRelations)
                {
                    if (item.RelationType != InternalRelationType.AttachmentBinary &&
                        !item.IsJustificationBinary &&
                        !zipxFile.FileExists(ZipxFiles.GetContentFilePath(item.FileName)))
                    {
                        fixing = true;
                        break;
                    }
                }
                if (fixing)
                {
                    using (var ifile = new InternalFileCreator(ZipxConfigurationController))
                    {
                        ifile.CreateInternalFiles(zipxFile, false);
                    }
                    config.LoadConfigurationFromZipx(zipxFile);
                }
            }

            // The form is built from the possibly reloaded configuration.
            var editForm = new EditorForm(config);
            fileName = zipxFileName;
            return editForm;
        }

        /// <summary>
        /// Returns null with an empty fileName when the dialog is cancelled; otherwise both come
        /// from OpenLegalActFromFile, whose result can also be null.
        /// </summary>
        public Form OpenLegalAct(out string fileName)
        {
            fileName = string.Empty;

            WaitForm.Hide();
            var ofd = new OpenFileDialog
            {
                InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value,
                Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx"
            };
            using (var openFile = ofd)
            {
                if (openFile.ShowDialog(openFile.MainForm()) == DialogResult.OK)
                {
                    var openingFile = openFile.FileName;
                    var openingForm = OpenLegalActFromFile(ref openingFile);
                    fileName = openingFile;
                    return openingForm;
                }
            }
            return null;
        }

        public void Dispose()
        {
        }
    }
}
