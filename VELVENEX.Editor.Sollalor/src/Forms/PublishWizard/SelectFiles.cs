/*
 * Lets the user pick files for publishing a legal act and routes them two ways. A single .zipx or
 * .lapx file goes to PublishZipx, which opens it and raises ZipxSelected only if the file is
 * blocked. Other files are collected into one CustomLegalActPublishData and raised through
 * OtherFilesSelected. Both dialog methods catch every exception, show it through the message box
 * controller and return false.
 */
namespace VELVENEX.Editor.Sollalor.Forms.PublishWizard
{
    #region Usings

    using Solmeren.Common.Interfeces;
    using Solmeren.CommonClasses;
    using Solmeren.Zipx;
    using CommonShared.Extensions;
    using VELVENEX.Editor.Sollalor.Data;
    using Legislator.Configuration.Controllers;
    using Legislator.DependencyInjection;
    using Legislator.Forms.Controllers;
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    #endregion Usings

    #region Class : SelectFiles

    public class SelectFiles
    {
        protected ILogFileControllerSingleton LogFileController { get; private set; }
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        protected IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

        /// <summary>
        /// The message box controller must be resolved first, because the log controller is taken
        /// from it and the config controller from the log controller.
        /// </summary>
        public SelectFiles()
        {
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;
            ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
        }

        /// <summary>
        /// Both events are raised synchronously from inside the dialog methods. With no subscriber,
        /// the built data or opened file is discarded.
        /// </summary>
        internal event EventHandler<EventArgs<CustomLegalActPublishData>> OtherFilesSelected;
        internal event EventHandler<EventArgs<IZipxFileController>> ZipxSelected;

        /// <summary>
        /// Returns true only when exactly one file with a .lapx or .zipx name is chosen and
        /// PublishZipx does not throw. Choosing several files returns false even though multiselect
        /// is on.
        /// </summary>
        public bool SelectFilesZipxDialog()
        {
            Exception exception = null;

            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value;
                fileDialog.Multiselect = true;
                fileDialog.Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx";

                // The using block disposes the dialog on every return path, including the throw
                // that goes to the catch.
                using (OpenFileDialog openFileDialog = fileDialog)
                {
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (openFileDialog.FileNames.Count() < 1)
                            return false;

                        if (openFileDialog.FileNames.Count() == 1)
                        {
                            var fi = new FileInfo(openFileDialog.FileName);

                            // The 100-character limit counts the whole name including its
                            // extension, so the longest allowed stem before ".zipx" is 95
                            // characters.
                            if (fi.Name.Length > 100)
                                throw new Exception("Za długa nazwa pliku! Nazwa pliku nie może przekraczać 100 znaków!");

                            if (fi.Name.ToLower().EndsWith(".lapx") || fi.Name.ToLower().EndsWith(".zipx"))
                            {
                                // PublishZipx acts only when the extension equals the description
                                // of FileFormats.Zipx. Otherwise it returns without raising
                                // anything, and this method still returns true.
                                PublishZipx(fi);
                                return true;
                            }
                        }

                        return false;
                    }

                    return false;
                }
            }
            catch (Exception exc)
            {
                exception = exc;
                MessageBoxController.ShowException(exception);
                return false;
            }
        }

        /// <summary>
        /// Returns true whenever OK is pressed with at least one file, unless a later step throws.
        /// </summary>
        public bool SelectFilesDialog()
        {
            Exception exception = null;

            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value;
                fileDialog.Multiselect = true;
                fileDialog.Filter = "Wszystkie pliki (*.*)|*.*|Dokumenty programu Legislator (*.zipx)|*.zipx";

                using (OpenFileDialog openFileDialog = fileDialog)
                {
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (openFileDialog.FileNames.Count() < 1)
                            return false;

                        // A single file goes down the zipx branch or the ordinary-files branch;
                        // more than one file always goes down the ordinary-files branch.
                        if (openFileDialog.FileNames.Count() == 1)
                        {
                            var fi = new FileInfo(openFileDialog.FileName);

                            if (fi.Name.Length > 100)
                                throw new Exception("Za długa nazwa pliku! Nazwa pliku nie może przekraczać 100 znaków!");

                            if (fi.Name.ToLower().EndsWith(".lapx") || fi.Name.ToLower().EndsWith(".zipx"))
                            {
                                PublishZipx(fi);
                            }
                            else
                            {
                                // The single file is passed as the whole FileNames array, so
                                // PublishOtherFiles sees a one-element list.
                                PublishOtherFiles(openFileDialog.FileNames);
                            }

                            return true;
                        }

                        // If any of several chosen files is a .zipx or .lapx, PublishOtherFiles
                        // throws and the catch makes this method return false.
                        PublishOtherFiles(openFileDialog.FileNames);
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception exc)
            {
                exception = exc;
                MessageBoxController.ShowException(exception);
                return false;
            }
        }

        /// <summary>
        /// The first file that is added successfully becomes Glowny and every later one becomes
        /// Zalacznik. For example, a.pdf then b.docx gives a.pdf as Glowny and b.docx as Zalacznik.
        /// </summary>
        private void PublishOtherFiles(string[] filenames)
        {
            CustomLegalActPublishData legalActPublishData = new CustomLegalActPublishData();

            foreach (var filename in filenames)
            {
                bool isExt = Path.GetExtension(filename).ToLower().Contains("lapx");

                // A .zipx or .lapx file anywhere in the list aborts the whole call before the
                // event is raised, dropping files already added.
                if (filename.ToLower().EndsWith(".lapx") || filename.ToLower().EndsWith(".zipx"))
                    throw new Exception("Wśród wybranej listy plików nie może być pliku ZIPX!" + Environment.NewLine + "Wybierz jeden plik ZIPX, by zaczytać z niego dane aktu.");
                else
                {
                    if (!isExt)
                    {
                        // A failure on one file shows a warning and the loop continues. The type
                        // is chosen from the current file count, so a failed first file does not
                        // use up Glowny.
                        try
                        {
                            PublishFileType type = PublishFileType.Zalacznik;

                            if (legalActPublishData.Files.Count() == 0)
                                type = PublishFileType.Glowny;

                            // For example, "akt_nr.1.pdf" gives the stem "akt_nr.1", which is
                            // shown as "akt nr 1".
                            string fileDisplayName = Path.GetFileNameWithoutExtension(filename).Replace("_", " ").Replace(".", " ");
                            PublishFile publishFile = new PublishFile(type, filename, fileDisplayName);
                            legalActPublishData.AddFile(publishFile);
                        }
                        catch (Exception x)
                        {
                            MessageBoxController.ShowWarning($"{x.Message}\r\n{filename}");
                        }
                    }
                }
            }

            // The event is raised even when no file was added, carrying empty publish data.
            if (OtherFilesSelected.IsNotNull())
                OtherFilesSelected(this, new EventArgs<CustomLegalActPublishData>(legalActPublishData));
        }

        internal void PublishZipx(FileInfo fi)
        {
            // The length check is repeated here because this internal method can be called without
            // going through a dialog.
            if (fi.Name.Length > 100)
                throw new Exception("Za długa nazwa pliku! Nazwa pliku nie może przekraczać 100 znaków!");

            if (fi.Extension.ToLower() == FileFormats.Zipx.GetDescription())
            {
                IZipxFileController file = ZipxFileController.Open(fi.FullName, null, false, false, false, null);
                // Only a file that reports IsBlocked after unprotecting goes on to subscribers.
                // Any other file throws, and the calling dialog method shows the error.
                file.UnprotectFile(null);

                if (file.IsBlocked)
                {
                    if (ZipxSelected.IsNotNull())
                        ZipxSelected(this, new EventArgs<IZipxFileController>(file));
                }
                else
                {
                    throw new Exception("Plik aktu prawnego musi być podpisany bądź zablokowany!");
                }
            }
        }
    }

    #endregion Class : SelectFiles
}
