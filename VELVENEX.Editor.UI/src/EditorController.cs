/*
 * Builds editor windows for legal act documents from several sources: a new configuration dialog,
 * an XML file, a NORDARIA zip archive, an existing package, or a budget resolution. The import
 * paths first write a .zipx package beside the source file through InternalFileCreator. They then
 * pass that package to OpenLegalActFromFile, which checks locks, converts .lapx and .zip input,
 * rebuilds missing internal files, loads the ZipxConfiguration and chooses the editor form. The
 * public dialog methods report the resulting path through an out parameter and return null when
 * the user cancels or the source cannot be used.
 */
#region Using Directives

using System;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration.Export;
using VELVENEX.Editor.Common;
using VELVENEX.Editor.Common.Messages;
using VELVENEX.Editor.Common.Messages.AppMessages;
using VELVENEX.Editor.Common.Messages.LocalMessagesElements;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.Core.LegalAct;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Editor.Import.Budget;
using VELVENEX.Editor.Import.Xml;
using VELVENEX.Editor.Import.Xml.Legislator;
using VELVENEX.Security;
using Ionic.Zip;
using DevExpress.XtraEditors;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using VELVENEX.Configuration;
using VELVENEX.Editor.ZALNOLIO.Export;

#endregion

namespace VELVENEX.Editor.UI
{
    public static class EditorController
    {
        #region Private methods

        /// <summary>
        /// Builds a fresh ZipxConfiguration from editor settings. A single generated id is shared
        /// by Mark, ExternalRelations, Settings, Footnotes, Descriptions, WorkingFolder and
        /// InternalRelations, so every part carries the same document id. The paragraph and
        /// simple-XML flags are fixed here whatever the data says. Logic is cast by its underlying
        /// value, so the two enums must keep matching values.
        /// </summary>
        private static ZipxConfiguration ToEditorSettings(this EditorSettingsData data)
        {
            string mainId = string.Empty.GenerateId();
            return new ZipxConfiguration
            {
                Mark = new Mark { Id = mainId, DocDate = DateTime.Now, FullTitle = new MarkFullTitle { Numbers = new MarkNumbers().Add(MarkNumberType.CommonId, string.Empty), Visible = true } },
                ExternalRelations = new ExternalRelations { Id = mainId },
                Settings = new Settings
                {
                    FontFamily = data.FontFamily,
                    FontSize = data.FontSize,
                    Id = mainId,
                    Logic = (SettingsLogic)data.Logic,
                    SpellCheckAsYouType = data.SpellCheckAsYouType,
                    UseSpellChecker = data.UseSpellChecker,
                    UseSpeech = data.UseSpeech,
                    AllowAttachmentsParagraphs = true,
                    AllowParagraphs = false,
                    GenerateSimpleXmlInAttachments = false
                },
                DocumentOptions = ConfigFile.GetDocumentOptionsData(),
                Footnotes = new Footnotes { Id = mainId },
                Descriptions = new Notes { Id = mainId },
                WorkingFolder = new AmendmentWorkingFolder { Id = mainId },
                InternalRelations = new InternalRelations { Id = mainId }
            };
        }

        #endregion

        #region Editor create methods

        /// <summary>
        /// Passing null asks the dialog for a new configuration rather than an edited one. Only a
        /// null result counts as cancellation; the cancel out value is not read.
        /// </summary>
        public static EditorForm CreateLegalAct(LicenseType licenseType)
        {
            bool cancel;
            var settings = ZipxConfigurationForm.ShowConfiguration(null, false, out cancel);
            if (settings != null)
            {
                // Maps the act type to a header type. Any other act type keeps the header type
                // that came with DocumentOptions.
                if (settings.Mark.FullTitle.Type == LegalActType.GenericAct)
                {
                    settings.DocumentOptions.LegalActHeader.Type = LegalActHeaderType.AmendmentLegalAct;
                }
                else if (settings.Mark.FullTitle.Type == LegalActType.ActOfLaw)
                {
                    settings.DocumentOptions.LegalActHeader.Type = LegalActHeaderType.AmendmentAct;
                }
                else if (settings.Mark.FullTitle.Type == LegalActType.Unknown)
                {
                    settings.DocumentOptions.LegalActHeader.Type = LegalActHeaderType.EffectiveJustice;
                }
                return new EditorForm(settings, licenseType);
            }
            return null;
        }

        #endregion

        #region Import File methods

        /// <summary>
        /// fileName stays empty when the dialog is cancelled. Otherwise it is set to the chosen XML
        /// path, and importXmlFile replaces it with the .zipx path once the import produces a
        /// package.
        /// </summary>
        public static EditorForm ImportXmlFile(LicenseType licenseType, out string fileName)
        {
            fileName = String.Empty;
            using (var openFileDialog = new OpenFileDialog
            {
                InitialDirectory = ConfigFile.GetAdministrativeData().DefaultDirectory,
                Filter = "Plik XML aktu prawnego (*.xml)|*.xml"
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = openFileDialog.FileName;
                    return importXmlFile(licenseType, ref fileName);
                }
            }
            return null;
        }

        public static EditorForm ImportNordariaFile(LicenseType licenseType, out string fileName)
        {
            fileName = String.Empty;
            using (var openFileDialog = new OpenFileDialog
            {
                InitialDirectory = ConfigFile.GetAdministrativeData().DefaultDirectory,
                Filter = "Plik ZIP NORDARIA (*.zip)|*.zip"
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = openFileDialog.FileName;
                    return importNordariaFile(ref fileName, licenseType);
                }
            }
            return null;
        }

        /// <summary>
        /// The archive must contain the entry named by ZipxFiles.XML.FileName. If it does not, the
        /// exception propagates to the caller, because this method, unlike importXmlFile, has no
        /// catch. Returns null when the source file does not exist or when no package exists after
        /// the import.
        /// </summary>
        private static EditorForm importNordariaFile(ref string fileName, LicenseType licenseType)
        {
            string directory = Path.GetDirectoryName(fileName);
            string filename = Path.GetFileNameWithoutExtension(fileName);
            if (File.Exists(fileName))
            {
                if (!ArchiveHelper.FileExists(fileName, ZipxFiles.XML.FileName))
                {
                    throw new Exception("Wskazane archiwum nie jest poprawnym plikiem NORDARIA! Nie znaleziono pliku 'akt.xml'.");
                }
                // The output goes in the same folder with the same base name, for example
                // C:\acts\law.zip becomes C:\acts\law.zipx.
                string filePath = Path.Combine(directory, filename + ".zipx");
                if (File.Exists(filePath))
                {
                    // Removes an earlier output before importing. A failed delete is ignored and
                    // the import still runs.
                    try { File.Delete(filePath); }
                    catch { }
                }
                using (var importer = new InternalFileCreator())
                {
                    string path = importer.ImportZip(fileName, filePath);
                    // fileName is redirected to the package only when ImportZip returns a non-null
                    // path.
                    if (path != null)
                    {
                        fileName = filePath;
                    }
                }
                // Whether the package is opened depends only on the output file existing, not on
                // the value ImportZip returned.
                if (File.Exists(filePath))
                {
                    return OpenLegalActFromFile(ref fileName, licenseType) as EditorForm;
                }
            }
            return null;
        }

        /// <summary>
        /// Any exception in this method, whether from parsing, validation, import or opening, is
        /// shown in a message box, and null is returned instead of the exception reaching the
        /// caller.
        /// </summary>
        private static EditorForm importXmlFile(LicenseType licenseType, ref string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    XElement xml = null;
                    try
                    {
                        string fileContent = File.ReadAllText(fileName);
                        // The text is trimmed first, so leading whitespace before an XML
                        // declaration does not make XElement.Parse fail. Parse errors are rethrown
                        // with the parser message appended.
                        xml = XElement.Parse(fileContent.Trim());
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Wskazany plik XML nie jest poprawny.\r\n" + ex.Message);
                    }
                    // Only direct children of the root are checked. LocalName is compared, so a
                    // "metryka" or "metryczka" element in any namespace qualifies.
                    int markInst = xml.Elements().Where(xe => xe.Name.LocalName == "metryka" || xe.Name.LocalName == "metryczka").Count();
                    if (markInst > 0)
                    {
                        string outputFilePath = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".zipx");
                        if (File.Exists(outputFilePath))
                        {
                            try { File.Delete(outputFilePath); }
                            catch { }
                        }
                        using (var importer = new InternalFileCreator())
                        {
                            string path = importer.ImportXml(fileName, outputFilePath);
                            if (path != null)
                            {
                                fileName = outputFilePath;
                            }
                        }
                        if (File.Exists(outputFilePath))
                        {
                            return OpenLegalActFromFile(ref fileName, licenseType) as EditorForm;
                        }
                    }
                    else
                    {
                        throw new Exception("Wskazany dokument nie jest poprawnym plikiem XML aktu prawnego, ponieważ nie zawiera elementu metryka!");
                    }
                }
                catch (Exception ex)
                {
                    VelvenexMessageBox.ShowException(ex);
                }
            }
            return null;
        }

        #endregion

        #region Open Editor methods

        /// <summary>
        /// Convenience overload that passes false for forceOpen.
        /// </summary>
        public static Form OpenLegalActFromFile(ref string fileName, LicenseType licenseType)
        {
            return OpenLegalActFromFile(ref fileName, licenseType, false);
        }

        /// <summary>
        /// Opens and returns the form 'EditorForm' or 'TrackingChangesEditorForm'.
        /// </summary>
        public static Form OpenLegalActFromFile(ref string fileName, LicenseType licenseType, bool forceOpen)
        {
            // Lets pending UI messages, such as the closing file dialog, be processed before the
            // file work starts.
            Application.DoEvents();
            String fileNameToOpen = fileName;
            // IsFileLocked returns error text, or null when the file is usable. On an error the
            // message is shown, null is returned and fileName is left unchanged.
            String lockError = fileNameToOpen.IsFileLocked();
            if (lockError != null)
            {
                VelvenexMessageBox.ShowException(new Exception(lockError));
                return null;
            }

            // The extension is lower-cased, so .LAPX and .ZIP also match. Both formats are
            // converted to a package and the converted file's name replaces the path. That handle
            // is disposed before the package is opened again below. Every other extension is
            // opened as given.
            if (Path.GetExtension(fileNameToOpen).ToLower() == ".lapx")
            {
                using (IZipxFile file = ZipxController.ConvertToZipx(fileNameToOpen, new InternalFileCreator()))
                {
                    fileNameToOpen = file.FileName;
                }
            }
            else if (Path.GetExtension(fileNameToOpen).ToLower() == ".zip")
            {
                using (IZipxFile file = ZipxController.ConvertToZipx(fileNameToOpen, new InternalFileCreator()))
                {
                    fileNameToOpen = file.FileName;
                }
            }
            using (IZipxFile file = ZipxController.Open(fileNameToOpen))
            {
                // A package flagged as locked can still be opened if the user agrees. Answering No
                // returns null and leaves fileName unchanged.
                if (file.IsLocked())
                {
                    if (VelvenexMessageBox.ShowWarningQuestion("Wskazany plik jest już otwarty w innym programie lub nie został poprawnie zamknięty. Czy chcesz mimo wszystko otworzyć dokument?") == DialogResult.No)
                    {
                        // Wyjście
                        return null;
                    }
                }
                // ładuję ustawienia z pliku
                ZipxConfiguration settings = new ZipxConfiguration();
                settings.LoadFromZipx(file);
                // A package without the MAIN_EDIT entry gets its internal files generated. The
                // settings are then reloaded so they describe the generated content.
                if (!file.FileExists(ZipxFiles.MAIN_EDIT))
                {
                    InternalFileCreator processor = new InternalFileCreator();
                    processor.CreateInternalFiles(file);
                    settings.LoadFromZipx(file);
                }
                else if (settings.InternalRelations != null && settings.InternalRelations.Count() > 0)
                {
                    bool fileError = false;
                    foreach (InternalRelation rel in settings.InternalRelations)
                    {
                        if (rel.RelationType != InternalRelationType.Scheme && !file.FileExists(ZipxFiles.GetContentFilePath(rel.FileName)))
                        {
                            fileError = true;
                            break;
                        }
                    }
                    if (fileError)
                    {
                        InternalFileCreator processor = new InternalFileCreator();
                        processor.CreateInternalFiles(file);
                        settings.LoadFromZipx(file);
                    }
                }

                Form form = null;
                // otwieram odpowiedni edytor
                if (settings.Mark.TrackingChangesMode)
                {
                    form = new TrackingChangesEditorForm(licenseType);
                }
                else
                {
                    form = new EditorForm(settings, licenseType);
                }
                // The caller receives the path of the package actually opened, so a .lapx or .zip
                // input comes back as the converted file's name.
                fileName = fileNameToOpen;
                // The package handle is disposed when the using block ends, after the form has
                // been built.
                return form;
            }
        }

        /// <summary>
        /// The dialog lists only .zipx files. On cancel fileName is empty. If opening fails,
        /// fileName keeps the selected path, because OpenLegalActFromFile changes its ref argument
        /// only on success.
        /// </summary>
        public static Form OpenLegalAct(LicenseType licenseType, out string fileName)
        {
            fileName = String.Empty;
            using (var openFileDialog = new OpenFileDialog
            {
                InitialDirectory = ConfigFile.GetAdministrativeData().DefaultDirectory,
                Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx"
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Application.DoEvents();
                    string fileNameToOpen = openFileDialog.FileName;
                    Form form = OpenLegalActFromFile(ref fileNameToOpen, licenseType);
                    fileName = fileNameToOpen;
                    return form;
                }
            }
            return null;
        }

        #endregion

        #region Import Budget

        /// <summary>
        /// BudgetController creates the package and reports success separately. A form is built
        /// only when the path is non-empty and success is true; otherwise zipxPath is null, not
        /// empty. The package is loaded directly here, without the lock check and internal-file
        /// rebuild done by OpenLegalActFromFile.
        /// </summary>
        public static EditorForm ImportBudgetResolution(LicenseType licenseType, out string zipxPath)
        {
            bool success = false;
            String filePath = BudgetController.CreateResolutionBudgetZipx(out success);
            if (!String.IsNullOrEmpty(filePath))
            {
                if (success)
                {
                    zipxPath = filePath;
                    using (IZipxFile file = ZipxController.Open(filePath))
                    {
                        ZipxConfiguration funSettings = new ZipxConfiguration();
                        funSettings.LoadFromZipx(file);
                        // The form gets the loaded settings object. The package handle is disposed
                        // as the return leaves the using block.
                        return new EditorForm(funSettings, licenseType);
                    }
                }
            }
            zipxPath = null;
            return null;
        }

        #endregion
    }
}
