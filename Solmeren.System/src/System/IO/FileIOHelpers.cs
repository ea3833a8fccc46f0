/*
 * Wraps Windows Forms open and save dialogs that start in the user's Personal folder and supply a
 * default title when an overload omits one. The open variants return the chosen path or paths. The
 * save variants either copy an existing file to the chosen location or pass that location to a
 * caller-supplied delegate that writes the file.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

namespace System.IO
{
    public static class FileIOHelpers
    {
        /// <summary>
        /// Delegates to the two-argument overload with a fixed default title.
        /// </summary>
        public static String GetFilePath(String filter)
        {
            const String wskaz_plik = "Wskaż plik";
            return GetFilePath(filter, wskaz_plik);
        }
        public static String GetFilePath(String filter, String title)
        {
            OpenFileDialog o = new OpenFileDialog();
            // The title, filter and initial directory are set only when a filter is given; with a
            // null or empty filter the dialog opens with its own defaults.
            if (!String.IsNullOrEmpty(filter))
            {
                o.Title = title;
                o.Filter = filter;
                o.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            // The dialog result is not checked, so a cancelled dialog still returns whatever
            // FileName holds.
            o.ShowDialog();
            return o.FileName;
        }
        /// <summary>
        /// Returns an empty list when the dialog is not confirmed with OK; the using block disposes
        /// the dialog.
        /// </summary>
        public static IEnumerable<String> GetFilesPath(String filter)
        {
            List<String> l = new List<String>();
            using (OpenFileDialog o = new OpenFileDialog())
            {
                o.Filter = filter;
                o.Multiselect = true;
                if (o.ShowDialog() == DialogResult.OK)
                {
                    foreach (var fn in o.FileNames)
                        l.Add(fn);
                }
            }
            return l;
        }
        public static void SaveFile(String path, String fileName, String filter)
        {
            const String zapis_pliku = "Zapis pliku";
            SaveFile(path, fileName, filter, zapis_pliku);
        }
        public static void SaveFile(String path, String fileName, String filter, String title)
        {
            SaveFileDialog o = new SaveFileDialog();
            if (!String.IsNullOrEmpty(filter))
            {
                o.Filter = filter;
            }
            // The path names the source file, and its extension becomes DefaultExt, so a name
            // typed without an extension gets it added through AddExtension.
            FileInfo f = new FileInfo(path);
            o.FileName = fileName;
            o.DefaultExt = f.Extension;
            o.AddExtension = true;
            o.Title = title;
            o.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal); ;
            if (o.ShowDialog() == DialogResult.OK)
            {
                // Passing true lets the copy overwrite an existing target; exceptions from the
                // copy are not caught and reach the caller.
                f.CopyTo(o.FileName, true);
            }
        }
        /// <summary>
        /// The delegate receives the chosen full path and does the actual writing; it runs only
        /// when the user confirms with OK.
        /// </summary>
        public static void SaveFile(SaveFileDelegate saveMethod, String fileName, String filter, String title, String defaultExt)
        {
            SaveFileDialog o = new SaveFileDialog();
            if (!String.IsNullOrEmpty(filter))
            {
                o.Filter = filter;
            }
            o.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal); ;
            o.FileName = fileName;
            o.DefaultExt = defaultExt;
            o.AddExtension = true;
            o.Title = title;
            if (o.ShowDialog() == DialogResult.OK)
            {
                saveMethod(o.FileName);
            }
        }
    }
}
