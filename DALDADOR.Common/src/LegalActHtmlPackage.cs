/*
 * Reads an existing zip archive or builds a new one from file paths, depending on which
 * constructor runs. The path constructor opens the archive for Extract and GetFile. The
 * parameterless constructor starts an empty path list instead; AddFiles fills it and Create
 * compresses it into a new archive. Dispose releases the opened archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Solmeren.Common;
using Solmeren.Common.Responses;
using Ionic.Zip;
using Ionic.Zlib;

namespace DALDADOR.Common
{
    public class LegalActHtmlPackage : IDisposable
    {
        /// <summary>
        /// Set only by the path constructor. Extract does nothing with entries when it is null.
        /// </summary>
        private ZipFile zip;
        /// <summary>
        /// Set only by the parameterless constructor. AddFiles appends to it and Create archives
        /// the paths it holds.
        /// </summary>
        private List<string> files;

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        /// <param name="filePath">Ścieżka do pliku zip.</param>
        public LegalActHtmlPackage(string filePath)
        {
            // Three checks run in order: a non-empty path, a lowercased extension containing the
            // FileFormats.Zip description, and an existing file.
            if (!string.IsNullOrEmpty(filePath) && Path.GetExtension(filePath).ToLower().Contains(FileFormats.Zip.GetDescription()) && File.Exists(filePath))
            {
                // Entry names are decoded with code page 852, which decides the FileName text that
                // Extract and GetFile work with.
                zip = ZipFile.Read(filePath, new ReadOptions { Encoding = Encoding.GetEncoding(852) });
            }
            else
            {
                // Any failed check throws with the given path in the message, so this constructor
                // returns only with an archive opened.
                throw new Exception(string.Format("Brak pliku w podanej lokacji {0}!", filePath));
            }
        }

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        public LegalActHtmlPackage()
        {
            files = new List<string>();
        }

        /// <summary>
        /// Generowanie pakietu.
        /// </summary>
        /// <param name="destinationFilePath">Ścieżka docelowa tworzenia pakietu.</param>
        /// <returns>Wynik tworzenia pakietu.</returns>
        public ActionResult Create(string destinationFilePath)
        {
            // A null or empty destination yields an error result instead of an exception.
            if (string.IsNullOrEmpty(destinationFilePath))
            {
                return ActionResult.CreateError("Brak ścieżki docelowej pliku!");
            }

            try
            {
                // tworzenie pakietu
                using (var zipFile = new ZipFile())
                {
                    zipFile.CompressionLevel = CompressionLevel.Level9;
                    // The empty archive folder argument puts each listed file at the archive root
                    // under its own file name.
                    zipFile.AddFiles(files, string.Empty);

                    zipFile.Save(destinationFilePath);
                }

                return ActionResult.CreateSuccess();
            }
            catch (Exception e)
            {
                // Failures while adding or saving are logged and returned as an error result
                // carrying the exception message.
                SolmerenLogger.Log(ErrorLevels.ERROR, e);
                return ActionResult.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Ekstrakcja danych.
        /// </summary>
        /// <param name="directoryPath">Ścieżka lokalizacji wyekstraktowanych danych.</param>
        /// <returns>Wynik ekstrakcji.</returns>
        public ActionResult Extract(string directoryPath)
        {
            // The target folder is created even when no archive is open.
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            if (zip != null)
            {
                // A trailing separator makes the prefix test below match whole folder names: base
                // "C:\out\" does not prefix "C:\out2\a.html", whereas "C:\out" would.
                var basePath = Path.GetFullPath(directoryPath);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }

                foreach (var entry in zip.Entries)
                {
                    if (entry != null)
                    {
                        // Normalizing resolves ".." segments in the entry name, so "..\x.html"
                        // under "C:\out\" becomes "C:\x.html".
                        var filePath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
                        // Entries resolving outside the target folder are skipped silently; the
                        // comparison ignores case.
                        if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        if (entry.IsDirectory)
                        {
                            Directory.CreateDirectory(filePath);
                            continue;
                        }

                        // Each entry is decompressed fully into memory before its target file is
                        // opened.
                        using (var stream = new MemoryStream())
                        {
                            entry.Extract(stream);
                            var data = stream.ToArray();
                            // Entries keep their relative paths, and any missing subfolder is
                            // created before the file is written.
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                            // FileMode.Create overwrites an existing file at that path.
                            using (var writer = new BinaryWriter(File.Open(filePath, FileMode.Create)))
                            {
                                writer.Write(data);
                            }
                        }
                    }
                }
            }
            // Success is returned even when no archive was opened or entries were skipped.
            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// Dodawanie plików do pakietu.
        /// </summary>
        /// <param name="files">Pliki do dodania.</param>
        public void AddFiles(params string[] files)
        {
            foreach (var file in files)
            {
                // Contains uses ordinal equality, so "a.html" and "A.html" are both kept while an
                // exact repeat is ignored.
                if (!this.files.Contains(file))
                {
                    this.files.Add(file);
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (zip != null)
            {
                zip.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Odczyt pliku.
        /// </summary>
        /// <param name="fileName">Nazwa pliku.</param>
        /// <returns>Odczytany plik.</returns>
        public ZipEntry GetFile(string fileName)
        {
            // The exact name match only decides whether the entry exists. The archive indexer then
            // fetches it, and a name with no match returns null.
            var entry = zip.Entries.Where(f => f.FileName == fileName).FirstOrDefault();
            if (entry != null)
            {
                return zip[fileName];
            }

            return null;
        }
    }
}
