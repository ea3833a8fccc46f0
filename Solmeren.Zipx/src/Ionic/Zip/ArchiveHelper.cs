using System;
using System.IO;
using Ionic.Zlib;
using Ionic.Zip;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Ionic.Zip
{
    /// <summary>
    /// Static helpers that open the zip file by path on every call, apply one change and save it,
    /// plus overloads that take an open ZipFile and leave saving to the caller.
    /// </summary>
    public static class ArchiveHelper
    {
        #region Private constants

        /// <summary>
        /// Entry names inside the archive always use forward slashes; every public method that
        /// takes an internal path swaps backslashes for this before looking it up.
        /// </summary>
        internal const string INTERNAL_SEPARATOR = "/";
        internal const string WINDOWS_SEPARATOR = @"\";

        #endregion

        #region Other public methods

        /// <summary>
        /// Dodaję zawartość katalogu do machy zip
        /// </summary>
        /// <param name="zipFilePath">Ścieżka do mahey zip</param>
        /// <param name="directoryPath">Ścieżka do katalogu do dodania</param>
        public static void AppendDirectory(string zipFilePath, string directoryPath)
        {
            // An empty parent path makes the directory's own name the top-level folder inside the
            // archive.
            AppendDirectory(zipFilePath, directoryPath, string.Empty);
        }

        /// <summary>
        /// Adds every file of directoryPath under a folder named after the directory, nested below
        /// parentDirPath when one is given, then recurses into subdirectories. A directory that
        /// does not exist is silently skipped. Each file goes through AppendFile with saving on, so
        /// the archive is reopened and saved once per file.
        /// </summary>
        public static void AppendDirectory(string zipFilePath, string directoryPath, string parentDirPath)
        {
            //Sprawdzam czy wskazany katalog istnieje
            if (directoryPath.DirectoryExists())
            {
                var diInfo = new DirectoryInfo(directoryPath);
                string internalPath = diInfo.Name;
                if (parentDirPath.IsNotNullOrEmpty())
                {
                    // Path.Combine joins with a backslash here; AppendFile converts it to "/"
                    // before the entry is looked up.
                    internalPath = Path.Combine(parentDirPath, internalPath);
                }

                //Pobieram listę plików w katalogu i je dodaję do archiwum.
                string[] filesPath = directoryPath.DirectoryGetFiles();
                foreach (var item in filesPath)
                {
                    // Example: directoryPath C:\data\docs with parentDirPath "a" gives the file
                    // report.txt the internal path a\docs\report.txt, stored as a/docs/report.txt.
                    ArchiveHelper.AppendFile(zipFilePath, Path.Combine(internalPath, item.FileGetName()), item);
                }

                var directoryLIst = diInfo.GetDirectories();
                if (directoryLIst.IsNotNull() && directoryLIst.Length > 0)
                {
                    foreach (var item2 in directoryLIst) {
                        // The current internalPath becomes the parent, so each level of nesting
                        // adds one folder segment.
                        ArchiveHelper.AppendDirectory(zipFilePath, item2.FullName, internalPath);  }
                }
            }
        }
        #endregion

        #region CreateArchive & AppendArchiveComment (UTF8)
        /// <summary>
        /// Dodaje plik do archiwum zip, gdy plik istnieje to zostanie zastąpiony
        /// </summary>
        /// <param name="zipFilePath">Ścieżka do pliku archiwum w którym dokonujemy zmian</param>
        /// <param name="internalPath">Ścieżka wewnątrz</param>
        /// <param name="sourceFileName">Plik, który ma zostać dodany do archiwum</param>
        public static void AppendFile(string zipFilePath, string internalPath, string sourceFileName)
        {
            // Saves the archive immediately.
            AppendFile(zipFilePath, internalPath, sourceFileName, true);
        }
        /// <summary>
        /// Passing _save as false leaves the change unsaved; because the ZipFile is disposed inside
        /// the call, that change is then discarded.
        /// </summary>
        public static void AppendFile(string zipFilePath, string internalPath, string sourceFileName, bool _save)
        {
            AppendFile(zipFilePath, internalPath, sourceFileName, null, _save);
        }
        /// <summary>
        /// Dodaje plik do archiwum zip, gdy plik istnieje to zostanie zastąpiony
        /// </summary>
        /// <param name="zipFilePath">Ścieżka do pliku archiwum w którym dokonujemy zmian</param>
        /// <param name="internalPath">Ścieżka wewnątrz</param>
        /// <param name="sourceFileName">Plik, który ma zostać dodany do archiwum</param>
        /// <param name="comment">Dodatkowy komentarz</param>
        public static void AppendFile(string zipFilePath, string internalPath, string sourceFileName, string comment, bool _save)
        {
            // Adds a file from disk under internalPath, replacing any entry with the same name.
            // The archive is created empty first if it does not exist yet.
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            else
            {
                //Zamiana windowsowych przełącznik na unix'owe
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }
            if (string.IsNullOrEmpty(sourceFileName))
            {
                throw new ArgumentNullException("sourceFileName");
            }
            if (!File.Exists(sourceFileName))
            {
                throw new FileNotFoundException("Wskazany plik nie istnieje!", sourceFileName);
            }

            //Sprawdzam czy istnieje archiwum Zip, gdy nie, to tworzę nowe archiwum.
            //Taka zagrywka sprawia, że nie musze sprawdzać czy plik istnieje (if lub try)
            CreateArchive(zipFilePath, false);

            //Obsługa tworzenia nowego pliku

            using (var zip = new ZipFile(zipFilePath))
            {
                // Zip64 is written only when sizes or entry counts exceed the classic zip limits.
                zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

                //Sprawdzam czy plik istnieje w zip'ie.
                ZipEntry ze = null;

                //Zmienne pomocnicze
                string iFileName = internalPath;
                string iDir = string.Empty;

                //Sprawdzam czy internalPath ma w nazwie "/", co może oznaczać, że plik znajduje się w podkatalogu
                if (internalPath.Contains(INTERNAL_SEPARATOR))
                {
                    //Wycinam nazwę katalogu oraz zostawiam nazwę pliku
                    string[] aPathItems = internalPath.Split(new string[] { INTERNAL_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
                    // RemoveEntries drops empty segments, so "a//b/c.txt" gives iFileName "c.txt"
                    // and iDir "a/b".
                    iFileName = aPathItems[aPathItems.Length - 1];
                    //Tworzę nazwę katalogu w którym będzie przechowywany plik
                    for (int i = 0; i < aPathItems.Length - 1; i++)
                    {
                        iDir = iDir + aPathItems[i] + INTERNAL_SEPARATOR;
                    }
                    //Usuwam ostatni "/"
                    if (iDir.EndsWith(INTERNAL_SEPARATOR))
                    {
                        // Removes the trailing separator left by the loop: "a/b/" becomes "a/b".
                        iDir = iDir.Substring(0, iDir.LastIndexOf(INTERNAL_SEPARATOR));
                    }
                }
                // Gdy "/" nie występuje w nazwie pliku możliwe, oba scenariusze
                // 1) Plik leży w głównym folderze
                // 2) nie rozpoznaję porządanej nazwy pliku

                if (iDir != string.Empty)
                {
                    //tworzę teraz wskaźnik do pliku
                    if (zip[internalPath] != null)
                    {
                        // The old entry is removed first because the library does not allow two
                        // entries with the same name.
                        zip.RemoveEntry(zip[internalPath]);
                    }

                    // AddFile stores the entry under iDir using the source file's own name; the
                    // lines below rename it when that name differs from the requested one.
                    ze = zip.AddFile(sourceFileName, iDir);

                    if (Path.GetFileName(sourceFileName) != iFileName)
                    {
                        // Renaming to the full normalised path also keeps a doubled separator
                        // exactly as the caller wrote it.
                        ze.FileName = internalPath;
                    }
                }
                else
                {
                    if (zip[internalPath] != null)
                    {
                        zip.RemoveEntry(zip[internalPath]);
                    }
                    // With no folder part, iFileName always equals internalPath here, so the file
                    // goes to the archive root.
                    if (iFileName == internalPath)
                    {
                        //plik dodany do głównego katalogu
                        ze = zip.AddFile(sourceFileName, INTERNAL_SEPARATOR);
                    }
                    else
                    {
                        ze = zip.AddFile(sourceFileName);
                    }

                    if (Path.GetFileName(sourceFileName) != iFileName)
                    {
                        // Example: source C:\tmp\x.dat with internalPath "y.dat" is added as x.dat
                        // and then renamed to y.dat.
                        ze.FileName = iFileName;
                    }
                }

                // An empty comment leaves whatever comment the library gives a new entry.
                if (!string.IsNullOrEmpty(comment))
                {
                    ze.Comment = comment;
                }

                if (_save)
                {
                    zip.Save();
                }
            }
        }

        /// <summary>
        /// Tworzy pusty plik zip, stosuje widoczność UTF8 
        /// </summary>
        /// <param name="zipFilePath">Ścieżka do pliku.</param>
        /// <param name="overwrite">Gdy true, to plik w przypadku istnienia zostanie nadpisany, w przeciwnym wypadku istniejący plik pozostaje bez zmian</param>
        public static void CreateArchive(string zipFilePath, bool overwrite)
        {
            // With overwrite, an existing archive is deleted and replaced by a new empty one;
            // without it, an existing file is left untouched.
            if (overwrite && File.Exists(zipFilePath))
            {
                File.Delete(zipFilePath);
            }

            if (!File.Exists(zipFilePath))
            {
                //Dostosowanie widoczności nazw plików laltynich
                using (var zip = new ZipFile(System.Text.Encoding.UTF8))
                {
                    //Dostosowanie widoczności nazw polskich i wielkich archiwów
                    zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

                    //Czy utworzone, to zapisuję do pliku Save
                    zip.Save(zipFilePath);
                }
            }
        }

        /// <summary>
        /// Dodaję globalny komentarz archiwum
        /// </summary>
        public static void AppendArchiveComment(string zipFilePath, string comment)
        {
            // Does nothing, with no error, when the archive file is missing or the comment is
            // empty.
            if (zipFilePath.FileExists() && comment.IsNotNullOrEmpty())
            {
                using (var z = new ZipFile(zipFilePath))
                {
                    z.Comment = comment;
                    z.Save();
                }
            }
        }

        /// <summary>
        /// Tworzy archiwum zip z zawartości wskazanego katalogu
        /// </summary>
        public static void CreateArchive(string zipFilePath, string dirToCompress, bool overwrite)
        {
            // A temporary file name in the archive's own folder holds the previous archive, so
            // File.Move is a rename within one volume. Path.GetDirectoryName runs before the
            // argument checks, so a null path fails here and not with ArgumentNullException.
            string SaveFile = Path.Combine(Path.GetDirectoryName(zipFilePath), string.Empty.GenerateId() + ".tmp");

            // Builds an archive from a folder. Subfolders keep their relative paths and top-level
            // files go to the root. If anything fails, the old archive is moved back into place.
            try
            {
                //Sprawdzam typ i wartość przekazanych argumentów
                if (string.IsNullOrEmpty(zipFilePath))
                {
                    throw new ArgumentNullException("zipFilePath");
                }
                if (string.IsNullOrEmpty(dirToCompress))
                {
                    throw new ArgumentNullException("dirToCompress");
                }
                if (!Directory.Exists(dirToCompress))
                {
                    throw new DirectoryNotFoundException(string.Format("Nie znaleziono katalogu '{0}'", dirToCompress));
                }

                //Sprawdzam czy musze tworzyć nowy plik, czy też modyfikuję istniejący
                if (overwrite && File.Exists(zipFilePath))
                {
                    try
                    {
                        // Moving aside instead of deleting lets the catch block restore the
                        // previous archive. A failed move is ignored, and the existing file then
                        // blocks creation below.
                        File.Move(zipFilePath, SaveFile);
                    }
                    catch { }
                }

                //Sprawdzam czy plik istnieje
                if (!File.Exists(zipFilePath))
                {
                    //Ustawienie kodowania nazw UTF8
                    using (var zip = new ZipFile(System.Text.Encoding.UTF8))
                    {
                        //Dostosowuję obsługę plików z polskimi kodami
                        zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

                        //Pobieram listę katalogów
                        DirectoryInfo diRoot = new DirectoryInfo(dirToCompress);
                        DirectoryInfo[] diList = diRoot.GetDirectories();

                        string DecomposedPath, InternalPath;
                        foreach (var diInfo in diList)
                        {
                            //Określam ścieżkę wewnętrzna, względem katalogu źródłowego
                            DecomposedPath = dirToCompress;
                            if (!DecomposedPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            {
                                DecomposedPath += Path.DirectorySeparatorChar;
                            }
                            // Removes the source root with its trailing separator: root C:\src and
                            // subfolder C:\src\img give "img". This only works when dirToCompress
                            // is written the same way as DirectoryInfo.FullName.
                            InternalPath = diInfo.FullName.Replace(DecomposedPath, string.Empty);

                            //Pakuję pliki z podkatalogu do odpowiedniego katalogu wewnątrz archiwum.
                            zip.AddDirectory(diInfo.FullName, InternalPath);
                        }

                        //Pobieram listę samych plików, poza katalogami
                        foreach (FileInfo item in diRoot.GetFiles("*.*", SearchOption.TopDirectoryOnly))
                        {
                            //Dodaję listę plików, do głównego katalogu
                            zip.AddFile(item.FullName, INTERNAL_SEPARATOR);
                        }

                        //Zapisuję utworzone archiwum do pliku zip
                        zip.Save(zipFilePath);

                        //Usuwam kopię poprzedniego archiwum
                        SaveFile.FileDelete();
                    }
                }
            }
            catch (Exception ex)
            {
                if (SaveFile.FileExists())
                {
                    // The backup is restored only when no archive file exists at the target path.
                    // A partly written archive left by the failed save is kept instead.
                    if (!zipFilePath.FileExists())
                    {
                        File.Move(SaveFile, zipFilePath);
                    }
                }

                // Rethrowing with "throw ex" resets the exception's stack trace to this line.
                throw ex;
            }
        }

        #endregion

        #region AddFile (Byte)

        /// <summary>
        /// Dodaje zawartość w postaci tablicy bajtów jako plik w archiwum zip
        /// </summary>        
        public static void AppendFile(string zipFilePath, string internalPath, byte[] byteContent)
        {
            // Saves the archive immediately.
            AppendFile(zipFilePath, internalPath, byteContent, true);
        }
        public static void AppendFile(string zipFilePath, string internalPath, byte[] byteContent, bool _save)
        {
            AppendFile(zipFilePath, internalPath, byteContent, null, _save);
        }
        public static void AppendFile(string zipFilePath, string internalPath, byte[] byteContent, string comment, bool _save)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            else
            {
                //Zamiana windowsowych przełącznik na unix'owe
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }
            if (byteContent == null)
            {
                throw new ArgumentNullException("byteContent");
            }
            // An empty array is rejected, so an entry of zero length cannot be added through this
            // method.
            if (byteContent.Length == 0)
            {
                throw new Exception("byteContent is empty");
            }
     
            CreateArchive(zipFilePath, false);

            using (var zip = new ZipFile(zipFilePath))
            {
                //Dostosowanie widoczności nazw plików laltynich
                zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

                //Sprawdzam czy plik istnieje w zip'ie, jeżeli tak, to zostaje on nadpisany
                ZipEntry ze = null;
                // When the entry is replaced, it keeps its original creation time and only the
                // modification times are set to now.
                if (zip[internalPath] != null)
                {
                    DateTime dt = zip[internalPath].CreationTime;
                    zip.RemoveEntry(zip[internalPath]);                   
                    ze = zip.AddEntry(internalPath, byteContent);
                    ze.CreationTime = dt;
                }
                else
                {
                    ze = zip.AddEntry(internalPath, byteContent);
                    ze.CreationTime = DateTime.Now;
                }

                // Local time is used, not UTC.
                ze.LastModified = System.DateTime.Now;
                ze.ModifiedTime = System.DateTime.Now;
              
                if (comment.IsNotNullOrEmpty())
                {
                    ze.Comment = comment;
                }

                //Zapisuje zmiany 
                if (_save)
                {
                    zip.Save();
                }
            }
        }

        /// <summary>
        /// Metoda umożliwia dodanie pliku bez konieczności każdorazowego zapisu do ZIPa
        /// Metoda nie zawiera obsługi podkatalogów
        /// </summary>
        public static void AddEntry(ZipFile zip, string internalPath, byte[] byteContent, string comment)
        {
            if (zip == null)
            {
                throw new ArgumentNullException("zip");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            else
            {
                //Zamiana windowsowych przełącznik na unix'owe
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }
            if (byteContent == null)
            {
                throw new ArgumentNullException("byteContent");
            }
            if (byteContent.Length == 0)
            {
                throw new Exception("byteContent is empty");
            }                            

            //Sprawdzam czy plik istnieje w zip'ie, jeżeli tak, to zostaje on nadpisany
            ZipEntry ze = null;
            // Same replace-or-add rule as the path-based overload: a replaced entry keeps its
            // CreationTime.
            if (zip[internalPath] != null)
            {
                DateTime dt = zip[internalPath].CreationTime;
                zip.RemoveEntry(zip[internalPath]);
                ze = zip.AddEntry(internalPath, byteContent);
                ze.CreationTime = dt;
            }
            else
            {
                ze = zip.AddEntry(internalPath, byteContent);
                ze.CreationTime = DateTime.Now;
            }

            ze.LastModified = System.DateTime.Now;
            ze.ModifiedTime = System.DateTime.Now;

            if(!string.IsNullOrEmpty(comment))
            {
                ze.Comment = comment; 
            }                     
        }
        #endregion

        #region ExtractArchive & ExtractEntry

        /// <summary>
        /// Wypakowywuje cały plik Zip do wskazanej lokalizacji
        /// </summary>
        public static string ExtractArchive(string zipFilePath, string targetDirectory)
        {
            // Without internalPath, the whole archive is extracted.
            return ExtractArchive(zipFilePath, targetDirectory, null);
        }
        /// <summary>
        /// Returns the names of entries that failed, each line as a tab followed by the name; the
        /// string is empty when all succeed. When internalPath is given, this method throws instead
        /// of collecting failures.
        /// </summary>
        public static string ExtractArchive(string zipFilePath, string targetDirectory, string internalPath)
        {
            string fileCollection = string.Empty;

            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(targetDirectory))
            {
                throw new ArgumentNullException("targetDirectory");
            }

            DirectoryInfo targetDirectoryInfo = new DirectoryInfo(targetDirectory);
            if (!targetDirectoryInfo.Exists)
            {
                targetDirectoryInfo.Create();
            }

            if (string.IsNullOrEmpty(internalPath))
            {
                using (var zip = new ZipFile(zipFilePath))
                {
                    try
                    {
                        // An entry name that resolves outside targetDirectory stops the whole
                        // extraction, so the loop below reports it as a failure and skips it.
                        if (zip.Any(ze => !isInsideDirectory(targetDirectory, Path.Combine(targetDirectory, ze.FileName.Replace(ArchiveHelper.WINDOWS_SEPARATOR, ArchiveHelper.INTERNAL_SEPARATOR)))))
                        {
                            throw new IOException("Archiwum zawiera pozycje wskazujące ścieżkę poza katalogiem docelowym");
                        }

                        //Wypakowuję całe archiwum
                        zip.ExtractAll(targetDirectory, ExtractExistingFileAction.OverwriteSilently);
                    }
                    catch
                    {
                        //Wypakowuję pliki pojedynczo, zapamiętując nazwy tych, których nie udało się wypakować
                        foreach (ZipEntry ze in zip)
                        {
                            try
                            {
                                if (!isInsideDirectory(targetDirectory, Path.Combine(targetDirectory, ze.FileName.Replace(ArchiveHelper.WINDOWS_SEPARATOR, ArchiveHelper.INTERNAL_SEPARATOR))))
                                {
                                    throw new IOException(string.Format("Pozycja '{0}' wskazuje ścieżkę poza katalogiem docelowym", ze.FileName));
                                }

                                // This call uses the library's default behaviour for existing
                                // files, so entries that already exist may be reported as
                                // failures.
                                ze.Extract(targetDirectory);
                            }
                            catch
                            {
                                try
                                {
                                    fileCollection = fileCollection + "\t" + ze.FileName + Environment.NewLine;
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
            else
            {
                //Rozpakowuje tylko wskazany plik
                using (var zip = new ZipFile(zipFilePath))
                {
                    foreach (ZipEntry ze in zip)
                    {
                        // Matches by prefix, so "doc" does not match "mydocs/x.txt". Folder entries
                        // are skipped, since each file's folder is created below.
                        if (ze.FileName.StartsWith(internalPath) && !ze.IsDirectory)
                        {
                            //Usuluję z nazwy pliku fragment internalPath 
                            string filePath = ze.FileName
                                .Substring(internalPath.Length)
                                //Zamiana / na \
                                .Replace(ArchiveHelper.INTERNAL_SEPARATOR, ArchiveHelper.WINDOWS_SEPARATOR);

                            //Upewniam się czy nie pozostał na początku znak '\'
                            if (filePath.StartsWith(ArchiveHelper.WINDOWS_SEPARATOR))
                            {
                                filePath = filePath.Substring(1);
                            }

                            //Tworzę pełna nazwę pliku wyjściowego
                            string outputFile = Path.Combine(targetDirectory, filePath);
                            // Rejects entry names that resolve outside targetDirectory, such as
                            // names containing "..". The comparison ignores case.
                            if (!isInsideDirectory(targetDirectory, outputFile))
                            {
                                throw new IOException(string.Format("Pozycja '{0}' wskazuje ścieżkę poza katalogiem docelowym", ze.FileName));
                            }

                            //Dostosowuję pełna nazwę pliku wyjściowego
                            //Sprawdzam czy plik Output ma być w katalogu docelowym
                            string outputFileDir = Path.GetDirectoryName(outputFile);
                            if (!Directory.Exists(outputFileDir))
                            {
                                //Tworzę katalog dla pliku Output
                                Directory.CreateDirectory(outputFileDir);
                            }

                            //Usuwam plik źródłowy
                            if (File.Exists(outputFile))
                            {
                                // The existing file is deleted because the stream below uses
                                // FileMode.CreateNew, which throws if the file exists. The short
                                // sleep gives the delete a moment to finish.
                                File.Delete(outputFile);
                                //Opóżnienie dla bezpieczeństwa
                                Thread.Sleep(30);
                            }

                            //Tworzę nowy plik z Zip'a
                            using (var stream = new FileStream(outputFile, FileMode.CreateNew, FileAccess.Write))
                            {
                                ze.Extract(stream);
                                stream.Close();
                            }                            
                        }
                    }
                }
            }

            return fileCollection;
        }

        /// <summary>
        /// Wypakowywuje plik o nazwie i ścieżce internalPath, do katalogu targetDirectory
        /// W przypadku gdy internalPath nie zawiera nazwy pliku, ścieżka targetDirectory musi wskazywać nazwę docelową pliku
        /// Returns null, and leaves an existing file in place, when the archive has no such entry.
        /// </summary>
        public static string ExtractEntry(string zipFilePath, string targetDirectory, string internalPath)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(targetDirectory))
            {
                throw new ArgumentNullException("targetDirectory");
            }

            //sprawdzam czy targetDirectory istnieje
            if (!Directory.Exists(targetDirectory))
            {
                //tworzę targetDirectory
                Directory.CreateDirectory(targetDirectory);
            }

            //Tworzę pełną nazwę pliku wyjściowego
            string outputFile = Path.Combine(targetDirectory, Path.GetFileName(internalPath));

            using (var zip = new ZipFile(zipFilePath))
            {
                //Sprawdzam czy istnieje pozycja, którą chcę pobrać z ZIP
                ZipEntry zipEntry = zip[internalPath];
                if (zipEntry != null)
                {
                    //Czyszczę istniejący plik docelowy
                    try
                    {
                        // A failed delete is ignored; the CreateNew below then throws because the file
                        // still exists.
                        if (File.Exists(outputFile)) { File.Delete(outputFile); }
                    }
                    catch { }

                    //Tworzę nowy plik z załącznika Zip
                    using (var stream = new FileStream(outputFile, FileMode.CreateNew, FileAccess.Write))
                    {
                        zipEntry.Extract(stream);
                        stream.Close();
                    }
                }
                else
                    return null;
            }

            //Zwracam informację o pliku wyjściowym.
            return outputFile;
        }
        #endregion
 
        #region DirtySolution - SQL 'like' queries

        /// <summary>
        /// Works on an open archive and does not save. Returns false when no entry has exactly this
        /// name.
        /// </summary>
        public static bool RemoveFile(ZipFile zip, string internalPath)
        {
 
            if (zip[internalPath] != null)
            {
                zip.RemoveEntry(zip[internalPath]);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Usuwa wskazany plik z archiwum
        /// </summary>
        public static bool RemoveFile(string zipFilePath, string internalPath)
        {
            // Saves only when an entry was removed; returns false and leaves the file alone
            // otherwise.
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            else
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }

            using (var zip = new ZipFile(zipFilePath))
            {
                //Usuwam plik, gdy istnieje
                if (zip[internalPath] != null)
                {
                    zip.RemoveEntry(zip[internalPath]);
                    zip.Save();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Metoda sprawdza czy podany katalog istnieje w archiwum Zip
        /// </summary>
        /// <param name="zipFilePath">Ścieżka do pliku Zip</param>
        /// <param name="directoryName">Nazwa katalogu do sprawdzenia</param>
        /// <returns>True gdy katalog istnieje (jest co najmniej jeden plik)</returns>
        public static bool DirectoryExists(string zipFilePath, string directoryName)
        {
            //Sprawdzam czy plik Zip istnieje
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!File.Exists(zipFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku", zipFilePath);
            }
            // A zero-length file is rejected before the library tries to read it as a zip.
            if (new FileInfo(zipFilePath).Length == 0)
            {
                throw new Exception(string.Format("Plik {0} nie zawiera danych", zipFilePath));
            }
            if (string.IsNullOrEmpty(directoryName))
            {
                throw new Exception("Nie przekazano nazwy katalogu!");
            }

            //Sprawdzam czy katalog jest zgodnie z formatem Zip
            //Usuwam '\'
            if (directoryName.Contains(@"\"))
            {
                directoryName = directoryName.Replace('\\', '/');
            }

            //Przeszukuję archiwum ZIP w poszukiwaniu katalogu
            using (var zip = new ZipFile(zipFilePath))
            {
                // A folder counts as present when any entry starts with "name/", including the
                // folder's own entry. The comparison is case-sensitive.
                return zip.Where(x => x.FileName.StartsWith(directoryName + "/")).Count() > 0;
            }
        }

        /// <summary>
        /// Metoda sprawdza czy w archiwum istnieje plik z określoną ścieżką
        /// </summary>
        public static bool FileExists(string zipFilePath, string internalPath)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!File.Exists(zipFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku", zipFilePath);
            }
            if (new FileInfo(zipFilePath).Length == 0)
            {
                throw new Exception(string.Format("Plik {0} nie zawiera danych", zipFilePath));
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            else
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }

            try
            {
                using (var zip = new ZipFile(zipFilePath))
                {
                    // Any error while reading the archive is swallowed and reported as false.
                    return zip[internalPath] != null ? true : false;

                }
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// Pobiera z pliku zip dane 
        /// </summary>
        public static byte[] GetFileData(string zipFilePath, string internalPath)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            //Sprawdzam poprawność ścieżki wewnętrznej
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            else
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }

            byte[] result = null;

            //Otwieram plik Zip w trybie odczytu
            using (var zip = new ZipFile(zipFilePath))
            {
                if (zip[internalPath] != null)
                {
                    //Pobieram zawartość pliku w postaci MemoryStream
                    MemoryStream msResult = new MemoryStream();
                    zip[internalPath].Extract(msResult);
                    //Konwertuję zawartość pliku do tablicy bajtów
                    result = msResult.ToArray();
                }
            }

            if (result == null)
            {
                //Próbuję ponownie pobrać zawartość pliku, wskazując inne kodowanie
                using (var zip = new ZipFile(zipFilePath, System.Text.Encoding.Default))
                {
                    if (zip[internalPath] != null)
                    {
                        //Pobieram zawartość pliku w postaci MemoryStream
                        MemoryStream msResult = new MemoryStream();
                        zip[internalPath].Extract(msResult);
                        //Konwertuję zawartość pliku do tablicy bajtów
                        result = msResult.ToArray();
                    }
                }
            }

            if (result == null)
            {
                try
                {
                    //Próbuję ponownie pobrać zawartość pliku, wskazując inne kodowanie
                    System.Text.Encoding currentEncode = System.Text.Encoding.GetEncoding("Cp852");
                    if (currentEncode != null)
                        using (var zip = new ZipFile(zipFilePath, currentEncode))
                        {
                            if (zip[internalPath] != null)
                            {
                                //Pobieram zawartość pliku w postaci MemoryStream
                                MemoryStream msResult = new MemoryStream();
                                zip[internalPath].Extract(msResult);
                                //Konwertuję zawartość pliku do tablicy bajtów
                                result = msResult.ToArray();
                            }
                        }
                }
                catch { }
            }

            if (result == null)
            {
                try
                {
                    //Próbuję ponownie pobrać zawartość pliku, wskazując inne kodowanie
                    System.Text.Encoding currentEncode = System.Text.Encoding.GetEncoding("Windows-1250");
                    if (currentEncode != null)
                        using (var zip = new ZipFile(zipFilePath, currentEncode))
                        {
                            if (zip[internalPath] != null)
                            {
                                //Pobieram zawartość pliku w postaci MemoryStream
                                MemoryStream msResult = new MemoryStream();
                                zip[internalPath].Extract(msResult);
                                //Konwertuję zawartość pliku do tablicy bajtów
                                result = msResult.ToArray();
                            }
                        }
                }
                catch { }
            }

            if (result == null)
            {
                try
                {
                    //Próbuję ponownie pobrać zawartość pliku, wskazując inne kodowanie
                    System.Text.Encoding currentEncode = System.Text.Encoding.GetEncoding("Windows-1252");
                    if (currentEncode != null)
                        using (var zip = new ZipFile(zipFilePath, currentEncode))
                        {
                            if (zip[internalPath] != null)
                            {
                                //Pobieram zawartość pliku w postaci MemoryStream
                                MemoryStream msResult = new MemoryStream();
                                zip[internalPath].Extract(msResult);
                                //Konwertuję zawartość pliku do tablicy bajtów
                                result = msResult.ToArray();
                            }
                        }
                }
                catch { }
            }

            // ASCII only helps with plain names; it is kept as a final attempt along with UTF-8.
            if (result == null)
            {
                //Próbuję ponownie pobrać zawartość pliku, wskazując inne kodowanie
                using (var zip = new ZipFile(zipFilePath, System.Text.Encoding.ASCII))
                {
                    if (zip[internalPath] != null)
                    {
                        //Pobieram zawartość pliku w postaci MemoryStream
                        MemoryStream msResult = new MemoryStream();
                        zip[internalPath].Extract(msResult);
                        //Konwertuję zawartość pliku do tablicy bajtów
                        result = msResult.ToArray();
                    }
                }
            }

            if (result == null)
            {
                //Próbuję ponownie pobrać zawartość pliku, wskazując inne kodowanie
                using (var zip = new ZipFile(zipFilePath, System.Text.Encoding.UTF8))
                {
                    if (zip[internalPath] != null)
                    {
                        //Pobieram zawartość pliku w postaci MemoryStream
                        MemoryStream msResult = new MemoryStream();
                        zip[internalPath].Extract(msResult);
                        //Konwertuję zawartość pliku do tablicy bajtów
                        result = msResult.ToArray();
                    }
                }
            }
               

            return result;
        }
        #endregion

        #region DirtySolution - SQL 'LIKE' queries

        public static void RemoveDirectory(string zipFilePath, string internalPath)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            else
            {
                // A trailing "/" is added so that "img" does not also match "img2/...".
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
                if (!internalPath.EndsWith(INTERNAL_SEPARATOR))
                {
                    internalPath += INTERNAL_SEPARATOR;
                }
            }

            // Matching uses the prefix, so "img/" does not remove entries under "other/img/".
            using (var zip = new ZipFile(zipFilePath))
            {
                //Jako pierwsze usuwam pliki (separator '/' nie może być na końcu ścieżki). Dzięki temu najpierw usuwane
                //są pliki, katalogi dopiero później.
                var q = zip.Where(xe => xe.FileName.StartsWith(internalPath) && !xe.IsDirectory);
                removeEntries(zip, q, true);

                //Usuwam puste katalogi (separator '/' MUSI być na końcu ścieżki
                q = zip.Where(xe => (xe.FileName.StartsWith(internalPath) && xe.IsDirectory));
                removeEntries(zip, q, true);
            }
        }
        /// <summary>
        /// Same matching as the path-based overload, but works on an open archive and does not
        /// save.
        /// </summary>
        public static void RemoveDirectory(ZipFile zip, string internalPath)
        {
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            else
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
                if (!internalPath.EndsWith(INTERNAL_SEPARATOR))
                {
                    internalPath += INTERNAL_SEPARATOR;
                }
            }

            //Jako pierwsze usuwam pliki (separator '/' nie może być na końcu ścieżki). Dzięki temu najpierw usuwane
            //są pliki, katalogi dopiero później.
            var q = zip.Where(xe => xe.FileName.StartsWith(internalPath) && !xe.IsDirectory);
            removeEntries(zip, q, false);

            //Usuwam puste katalogi (separator '/' MUSI być na końcu ścieżki
            q = zip.Where(xe => (xe.FileName.StartsWith(internalPath) && xe.IsDirectory));
            removeEntries(zip, q, false);
        }
        #endregion

        #region Metody do obsługi zawartości archiwum (pliki)

        /// <summary>
        /// Metoda zwraca wszystkie pliki z archiwum wraz ze ścieżkami i zawartością
        /// </summary>
        public static IEnumerable<ArchiveItem> GetAllFiles(string zipFilePath)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }

            List<ArchiveItem> resultList = new List<ArchiveItem>();

            using (var zip = new ZipFile(zipFilePath))
            {
                foreach (ZipEntry ze in zip)
                {
                    //Uzupełniam informację o archiwalnym pliku
                    MemoryStream ms = new MemoryStream();
                    ze.Extract(ms);
                    resultList.Add(new ArchiveItem { FileName = ze.FileName, FileData = ms.ToArray() });
                }
            }

            return resultList;
        }


        /// <summary>
        /// Metoda umożliwia wyciągnięcie plików, których ścieżka zawiera internalPath i które mają wskazane rozszerzenie.
        /// Gdy rozszerzenie nie zostanie przekazane, zwracane są wszystkie pliki spełniające warunek ścieżki.
        /// </summary>
        public static IEnumerable<ArchiveItem> GetFiles(string zipFilePath, string internalPath, string extension)
        {
            //Sprawdzam poprawność przescioz i nie prezkształcam
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!string.IsNullOrEmpty(internalPath))
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }

            //Wynikowa Kolekcja plików
            List<ArchiveItem> resultList = new List<ArchiveItem>();

            using (var zip = new ZipFile(zipFilePath))
            {
                //Filtruję kolekcję pozostawiając tylko szukane pliki
                var selectedEntries = new List<ZipEntry>();
                if (!string.IsNullOrEmpty(internalPath))
                {
                    // Substring match on the full name. Entries with an empty name are skipped.
                    var entriesLike = zip.Where(xe => !string.IsNullOrEmpty(xe.FileName) && xe.FileName.Contains(internalPath));
                    if (!string.IsNullOrEmpty(extension))
                    {
                        // The extension is compared without the dot and ignoring case, so "PDF",
                        // ".pdf" after trimming a dot, and "pdf" all match ".pdf". An extension
                        // passed with its dot never matches here.
                        selectedEntries = entriesLike.Where(xx => Path.GetExtension(xx.FileName).Replace(".", string.Empty).Trim().ToLower() == extension.Trim().ToLower()).ToList();
                    }
                    else
                    {
                        selectedEntries = entriesLike.ToList();
                    }
                }
                else
                {
                    // Without internalPath, matching is a case-sensitive substring of the
                    // extension including its dot, unlike the branch above.
                    selectedEntries = zip.Where(xe => string.IsNullOrEmpty(extension) || Path.GetExtension(xe.FileName).Contains(extension)).ToList();
                }

                //Dodaję wyciągnięte pliki do rezulatu.
                foreach (ZipEntry ze in selectedEntries)
                {
                    //Uzupełniam informację o archiwalnym pliku
                    MemoryStream ms = new MemoryStream();
                    ze.Extract(ms);
                    resultList.Add(new ArchiveItem { FileName = ze.FileName, FileData = ms.ToArray() });
                }
            }

            return resultList;
        }

        /// <summary>
        /// Metoda zwraca nazwy plików archiwum pasujących do wyrażenia regularnego
        /// </summary>
        /// <param name="pattern">Sprawdzany wzorzec</param>
        public static IEnumerable<string> FindPattern(string zipFilePath, string pattern)
        {
            List<string> result = new List<string>();
            //Utworzenie wyrażenia regularnego
            Regex reg = new Regex(pattern);

            using (var zip = new ZipFile(zipFilePath))
            {
                var entries = zip.Where(xe => (xe.FileName != null && reg.IsMatch(xe.FileName))).Select(x => x.FileName);
                if (entries.Count() > 0)
                {
                    result.AddRange(entries);
                }
            }
            return result;
        }

        /// <summary>
        /// Metoda umożliwia wyszukanie plików w archiwum w dowolnym katalogu która posiadają w nazwie podany ciąg znaków.
        /// Np. Przekazując teksty (Jedynka.jpg oraz Dwojka.jpg) metoda zwróci ścieżki path1/Jedynka.jpg, path1/Dwojka.jpg, path2/Dwojka.jpg
        /// </summary>
        public static IEnumerable<string> Find(string zipFilePath, params string[] fileNameFragments)
        {
            // Results are collected per fragment, so an entry matching two fragments appears
            // twice.
            List<string> result = new List<string>();
            if (fileNameFragments != null && fileNameFragments.Length > 0)
            {
                using (var zip = new ZipFile(zipFilePath))
                {
                    foreach (var fileNameFragment in fileNameFragments)
                    {
                        // This check is reached only after the archive is already open, and only
                        // when at least one fragment is given.
                        if (string.IsNullOrEmpty(zipFilePath))
                        {
                            throw new ArgumentNullException("zipFilePath");
                        }

                        // Matches against the last name segment only. Folder entries ending in "/"
                        // give an empty name and match only an empty fragment.
                        var entries = zip.Where(xe => (xe.FileName != null && Path.GetFileName(xe.FileName).Contains(fileNameFragment))).Select(x => x.FileName);

                        if (entries.Count() > 0)
                        {
                            result.AddRange(entries);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Metoda zwraca listę plików, których ścieżka zaczyna się od wskazanego folderu.
        /// Gdy folder nie zostanie przekazany, zwraca jedynie pliki z głównego katalogu archiwum.
        /// </summary>
        public static IEnumerable<string> GetFilesFromPath(string zipFilePath, string internalPath)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!string.IsNullOrEmpty(internalPath))
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }

            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                //Pobieram wszystkie ścieżki wskazane w wektorze internalPath
                IEnumerable<ZipEntry> selectedEntries = null;
                if (string.IsNullOrEmpty(internalPath))
                {
                    // Without a folder, only names with no "/" are returned, which means the root
                    // files.
                    selectedEntries = zip.Where(xe => !xe.FileName.Contains(INTERNAL_SEPARATOR));
                }
                else
                {
                    // Prefix match with no separator added, so "img" also returns "img2/a.png".
                    selectedEntries = zip.Where(xe => xe.FileName.StartsWith(internalPath));
                }
                if (selectedEntries != null && selectedEntries.Count() > 0)
                {
                    foreach (ZipEntry ze in selectedEntries)
                    {
                        result.Add(ze.FileName);
                    }
                }
            }
            return result;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Compares full paths with a trailing separator, so C:\out does not accept C:\out2\x.
        /// </summary>
        private static bool isInsideDirectory(string baseDirectory, string path)
        {
            string fullBase = Path.GetFullPath(baseDirectory);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        private static void removeEntries(ZipFile zip, IEnumerable<ZipEntry> q, bool save)
        {
            // The query is copied into an array before removal, because removing entries while
            // enumerating the live archive would change the collection mid-loop.
            if (q.Count() > 0)
            {
                ZipEntry[] entries = q.ToArray();
                for (int i = 0; i < entries.Length; i++)
                {
                    var item = entries[i];
                    if (item != null)
                    {
                        zip.RemoveEntry(entries[i]);
                    }
                }

                //Zapisuję zmiany w archiwi
                if (save)
                {
                    zip.Save();
                }
            }
        }
        #endregion
    }
}
