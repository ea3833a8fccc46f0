/*
 * Supplies archive packages to the caller. The first selection may reuse a path handed in
 * beforehand, later selections open a file dialog, and saving copies an existing file to a
 * location the user picks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.ArchivePackages;
using Solmeren.OfficeMailbox.Providers.ArchivePackages.Interfaces;

namespace Solmeren.OfficeMailbox.Forms.ArchivePackagesProviders
{
    /// <summary>
    /// Wybór i zapis plików wniosku (paczek archiwalnych ZIP) przez okna dialogowe plików.
    /// </summary>
    public class ArchivePackagesProvider : IArchivePackagesProvider
    {
        private const string Filter = "Wniosek UPE (*.zip)|*.zip";

        /// <summary>
        /// Plik wniosku podany przy otwarciu kreatora; zwracany przy pierwszym wyborze zamiast okna
        /// dialogowego.
        /// </summary>
        public string InitialFilePath { get; set; }

        public IArchivePackageInfo SelectArchivePackage()
        {
            if (!string.IsNullOrEmpty(InitialFilePath))
            {
                var path = InitialFilePath;
                // Cleared so the preset path is used only once; the next call falls through to the
                // dialog.
                InitialFilePath = null;
                return new ArchivePackageInfo(path);
            }
            using (var dialog = new OpenFileDialog { Filter = Filter, Title = "Otwórz plik wniosku" })
            {
                // Cancelling the dialog returns null.
                return dialog.ShowDialog() == DialogResult.OK ? new ArchivePackageInfo(dialog.FileName) : null;
            }
        }

        public void SaveArchivePackage(string filePath, string fileName)
        {
            using (var dialog = new SaveFileDialog { Filter = Filter, FileName = fileName, Title = "Zapisz plik wniosku" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    File.Copy(filePath, dialog.FileName, true);
            }
        }
    }
}
