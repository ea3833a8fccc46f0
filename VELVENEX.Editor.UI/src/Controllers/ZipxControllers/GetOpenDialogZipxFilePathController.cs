/*
 * Asks the user to pick a single .zipx file in a standard open dialog owned by the main form and
 * returns the chosen path, or null when the dialog closes without OK; callers can replace the
 * default title.
 */
using System;
using System.Windows.Forms;

namespace VELVENEX.Editor.UI.Controllers.ZipxControllers
{
    internal class GetOpenDialogZipxFilePathController : IDisposable
    {
        public void Dispose()
        {
        }

        public string GetOpenDialogZipxFilePath(string title = "Otwórz plik aktu prawnego")
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx";
            openFileDialog.Title = title;
            using (OpenFileDialog openFileDialog2 = openFileDialog)
            {
                if (openFileDialog2.ShowDialog(openFileDialog2.MainForm()) == DialogResult.OK)
                {
                    return openFileDialog2.FileName;
                }
            }

            return null;
        }
    }
}
