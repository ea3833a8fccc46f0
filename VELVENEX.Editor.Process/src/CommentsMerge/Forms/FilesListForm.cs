/*
 * Keeps a list of .zipx paths picked by the user and raises OpenZipxFile with the path of the
 * entry that is double-clicked. AddFiles accepts several files from one dialog and skips any path
 * already listed, ignoring case. When FilesMustBeLocked is set, it opens each new file through
 * ZipxController and turns away those that do not report themselves locked. The list holds plain
 * strings, which OpenSelectedFile reads back; removing an entry only changes the list.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.CommonClasses;
using Solmeren.Zipx;

namespace VELVENEX.Editor.Process.CommentsMerge.Forms
{
    /// <summary>
    /// List of the zipx files whose comments are to be merged. Files are added with "Dodaj"; a file
    /// opened from the list is handed to OpenZipxFile.
    /// </summary>
    public class FilesListForm : Form
    {
        private readonly ListBox lstFiles;
        private readonly Button btnAdd;
        private readonly Button btnRemove;

        /// <summary>
        /// Only locked (frozen) documents may be added.
        /// </summary>
        public bool FilesMustBeLocked { get; set; }

        public event EventHandler<EventArgs<string>> OpenZipxFile;

        public FilesListForm()
        {
            this.Text = "Scalanie komentarzy";
            this.Width = 600;
            this.Height = 400;

            this.lstFiles = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
            this.lstFiles.DoubleClick += (s, e) => this.OpenSelectedFile();

            this.btnAdd = new Button { Text = "Dodaj", Dock = DockStyle.Left };
            this.btnAdd.Click += (s, e) => this.AddFiles();
            this.btnRemove = new Button { Text = "Usuń", Dock = DockStyle.Left };
            this.btnRemove.Click += (s, e) =>
            {
                if (this.lstFiles.SelectedItem != null)
                    this.lstFiles.Items.Remove(this.lstFiles.SelectedItem);
            };

            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(this.btnRemove);
            // Both buttons dock left, and the one added last is docked first, so Dodaj sits at the
            // left edge with Usuń to its right.
            buttons.Controls.Add(this.btnAdd);

            // The list is added before the bottom panel, so the panel is docked first and the Fill
            // list takes the remaining space.
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(buttons);
        }

        private void AddFiles()
        {
            using (var dialog = new OpenFileDialog { Filter = "Pliki ZIPX (*.zipx)|*.zipx", Multiselect = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                foreach (var fileName in dialog.FileNames)
                {
                    // The comparison ignores case, so C:\A.zipx and c:\a.zipx count as one file
                    // and the second is skipped without a message.
                    if (this.lstFiles.Items.Cast<string>().Any(x => string.Equals(x, fileName, StringComparison.OrdinalIgnoreCase)))
                        continue;

                    // Each rejected file gets its own warning and the loop goes on with the rest,
                    // so one locked-check failure does not stop the other files from being added.
                    if (this.FilesMustBeLocked && !IsLocked(fileName))
                    {
                        MessageBox.Show(this, "Plik " + Path.GetFileName(fileName) + " nie jest zablokowany do edycji i nie może zostać dodany.",
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        continue;
                    }

                    this.lstFiles.Items.Add(fileName);
                }
            }
        }

        /// <summary>
        /// Opens the package only to read its lock state and disposes it before returning.
        /// </summary>
        private static bool IsLocked(string fileName)
        {
            using (var zipx = ZipxController.Open(fileName))
            {
                return zipx.IsLocked();
            }
        }

        private void OpenSelectedFile()
        {
            var fileName = this.lstFiles.SelectedItem as string;
            // Nothing happens when no entry is selected or no handler is attached.
            if (fileName != null && this.OpenZipxFile != null)
                this.OpenZipxFile(this, new EventArgs<string>(fileName));
        }
    }
}
