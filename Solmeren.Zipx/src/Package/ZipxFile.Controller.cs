/*
 * Handles the file-level calls of a package. Every Save overload ends in Save(string, byte[],
 * bool). It checks the read-only flag and maps a working-folder path back to a part path. It then
 * writes the part, drops the cached main XML when that part changes, and copies the bytes to disk
 * once the package is unpacked. Reads come from the package, except GetFilePath, which unpacks on
 * demand and returns the disk copy. The working folder is unpacked only once, and getDiskPath
 * keeps every disk path inside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Common;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FileProperiesElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace Solmeren.Zipx.Package
{
    /// <summary>
    /// The IZipxFileController side of a package: a working folder the package is unpacked into,
    /// and Save/Get calls that take a part by ZipxFileInfo or internal path. Every write goes into
    /// the package at once (as AppendFile does) and into the working folder when it is unpacked.
    /// </summary>
    internal partial class ZipxFile
    {
        /// <summary>
        /// Empty until a caller sets it or getWorkingDirectory makes a temp folder.
        /// </summary>
        private string workingDirectory;
        /// <summary>
        /// Set once unpacking has run; after that, saves are copied to disk and the folder is never
        /// unpacked again.
        /// </summary>
        private bool isUnpacked;
        private bool isReadOnly;
        /// <summary>
        /// Cache behind CurrentXml, reset when the main XML part is saved or deleted.
        /// </summary>
        private XElement currentXml;

        /// <summary>
        /// Called by ZipxFileController.Open: the working folder (null: a new temp folder when it
        /// is first needed), whether writes are refused, and whether to unpack at once.
        /// </summary>
        internal void SetWorkingDirectory(string directory, bool readOnly, bool extract)
        {
            workingDirectory = directory;
            isReadOnly = readOnly;
            // Without extract, unpacking waits until a disk path or Directory is first asked for.
            if (extract)
                getWorkingDirectory();
        }

        public string FilePath
        {
            get { return FileName; }
        }

        string IZipxFileController.Directory
        {
            get { return getWorkingDirectory(); }
        }

        public XElement CurrentXml
        {
            get
            {
                // Loaded on first read after a reset, so a saved main XML is read again next time.
                if (currentXml.IsNull())
                    currentXml = GetXml();
                return currentXml;
            }
            set { currentXml = value; }
        }

        public ILegalActXmlFile GetLegalAct()
        {
            return LegalAct;
        }

        public int GetAttachemntsCountInXml()
        {
            var legalAct = LegalAct;
            // Zero when there is no act or no attachment list.
            return legalAct.IsNotNull() && legalAct.AllAttachments.IsNotNull() ? legalAct.AllAttachments.Length : 0;
        }

        public bool HasAttachemntsOrJustificationInXml()
        {
            if (GetAttachemntsCountInXml() > 0)
                return true;

            // Reads the main XML again through GetXml and does not use the CurrentXml cache.
            XElement xml = GetXml();
            return xml.IsNotNull() && xml.Descendants().Any(x => x.Name.LocalName == "uzasadnienie");
        }

        public IZipxFileController GetUnifiedZipx(int sollalorLegalActId, string destFilePath)
        {
            // Explicit cast, so a result that is not an IZipxFileController throws
            // InvalidCastException.
            return (IZipxFileController)GetUnifiedLapx(sollalorLegalActId, destFilePath);
        }

        #region Save

        public void Save(ZipxFileInfo fileInfo, string sourceFilePath)
        {
            Save(fileInfo, sourceFilePath, false);
        }

        public void Save(ZipxFileInfo fileInfo, string sourceFilePath, bool saveAll)
        {
            // A null fileInfo is ignored rather than thrown.
            if (fileInfo != null)
                Save(fileInfo.Path, sourceFilePath, saveAll);
        }

        public void Save(ZipxFileInfo fileInfo, byte[] data)
        {
            Save(fileInfo, data, false);
        }

        public void Save(ZipxFileInfo fileInfo, byte[] data, bool saveAll)
        {
            if (fileInfo != null)
                Save(fileInfo.Path, data, saveAll);
        }

        public void Save(ZipxFileInfo fileInfo, XElement xml)
        {
            Save(fileInfo, xml, false);
        }

        public void Save(ZipxFileInfo fileInfo, XElement xml, bool saveAll)
        {
            // A null element writes nothing.
            if (xml != null)
                Save(fileInfo, xml.ToByteArray(), saveAll);
        }

        public void Save(string internalPath, string sourceFilePath)
        {
            Save(internalPath, sourceFilePath, false);
        }

        public void Save(string internalPath, string sourceFilePath, bool saveAll)
        {
            // A missing source file is skipped, as AppendFile does.
            if (!string.IsNullOrEmpty(sourceFilePath) && File.Exists(sourceFilePath))
                Save(internalPath, File.ReadAllBytes(sourceFilePath), saveAll);
        }

        public void Copy(ZipxZipEntry entry)
        {
            // Copies the entry's bytes from its own archive under the same name, without SaveAll.
            Save(entry.FileName, ArchiveHelper.GetFileData(entry.ZipFilePath, entry.FileName));
        }

        public void Save(string internalPath, byte[] data)
        {
            Save(internalPath, data, false);
        }

        public void Save(string internalPath, byte[] data, bool saveAll)
        {
            // Read-only packages throw before anything is written, and a disk path inside the
            // working folder is turned into its part path first.
            throwIfReadOnly();
            internalPath = toInternalPath(internalPath);
            AppendFile(internalPath, data);
            // Dropping the cache makes the next CurrentXml read pick up the new main XML.
            if (internalPath == ZipxFiles.XML.Path)
                currentXml = null;

            // The unpacked copy follows the package, unless the source is that very file.
            string diskPath = getDiskPath(internalPath);
            // Null data and paths outside the folder are not written to disk, and an identical
            // disk file is left untouched.
            if (isUnpacked && data != null && diskPath != null && !FileContentEquals(diskPath, data))
            {
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(diskPath));
                File.WriteAllBytes(diskPath, data);
            }

            if (saveAll)
                SaveAll();
        }

        private static bool FileContentEquals(string path, byte[] data)
        {
            // The length check comes first, so files of a different size are never read.
            return File.Exists(path) && new FileInfo(path).Length == data.Length && File.ReadAllBytes(path).SequenceEqual(data);
        }

        public void SaveConfig<T>(T config) where T : class
        {
            SaveConfig(config, false);
        }

        public void SaveConfig<T>(T config, bool saveAll) where T : class
        {
            if (config.IsNull())
                return;

            var options = config as DocumentOptionsData;
            // DocumentOptionsData writes its own node; any other type must be a ZipxXmlBase or the
            // cast throws.
            XElement xml = options != null ? options.SaveAsNode() : ((ZipxXmlBase)(object)config).GetXml();
            // A type missing from getConfigFileInfo throws NotSupportedException here.
            Save(getConfigFileInfo(config.GetType()), xml, saveAll);
        }

        /// <summary>
        /// Every Save has already reached the package, so committing leaves only the file
        /// properties (last modified, by whom) to write, and only when something changed.
        /// </summary>
        public void SaveAll()
        {
            throwIfReadOnly();
            saveDocumentProperties(false, null);
        }

        public void SaveLastModifierInfo(string fileName, bool force)
        {
            throwIfReadOnly();
            // force is passed on to the property writer together with the modifier's file name.
            saveDocumentProperties(force, fileName);
        }

        public bool SaveAs(ZipxFileInfo fileInfo, string destFilePath)
        {
            return fileInfo != null && SaveAs(fileInfo.Path, destFilePath);
        }

        public bool SaveAs(string internalPath, string destFilePath)
        {
            // Data comes from the package, not from the disk copy, so unsaved disk edits are not
            // exported.
            byte[] data = GetFile(toInternalPath(internalPath));
            if (data == null || string.IsNullOrEmpty(destFilePath))
                return false;

            // GetFullPath resolves a relative destination against the current directory before its
            // folder is created.
            string folder = Path.GetDirectoryName(Path.GetFullPath(destFilePath));
            System.IO.Directory.CreateDirectory(folder);
            File.WriteAllBytes(destFilePath, data);
            return true;
        }

        /// <summary>
        /// Writes the act's attachments (binary attachments and descriptive parts) into the
        /// directory, as ExtractAttachments does.
        /// </summary>
        public void SaveAttachmentsTo(string directory)
        {
            if (string.IsNullOrEmpty(directory))
                return;

            System.IO.Directory.CreateDirectory(directory);
            ExtractAttachments(directory);
        }

        public void CreateMetadatas(IInternalFilesController controller, bool overwrite)
        {
            throwIfReadOnly();
            ZipxController.CreateMetadatas(this, FileName, controller, overwrite);
        }

        #endregion

        #region Get

        public T GetConfigFile<T>() where T : class, new()
        {
            return GetConfigFile<T>(getConfigFileInfo(typeof(T)));
        }

        public T GetConfigFile<T>(ZipxFileInfo fileInfo) where T : class, new()
        {
            XElement xml = GetFileXml(fileInfo);
            // A missing part gives null, not a default configuration.
            if (xml.IsNull())
                return null;

            // T is created empty and then loaded, so fields absent from the XML keep their
            // constructor defaults.
            var config = new T();
            var options = config as DocumentOptionsData;
            if (options != null)
                options.LoadNode(xml);
            else
                ((ZipxXmlBase)(object)config).LoadXml(xml);
            return config;
        }

        public byte[] GetFileData(ZipxFileInfo fileInfo)
        {
            return GetFile(fileInfo);
        }

        public byte[] GetFileData(string internalPath)
        {
            return GetFile(toInternalPath(internalPath));
        }

        public XElement GetFileXml(ZipxFileInfo fileInfo)
        {
            return GetFile(fileInfo).ToXElement();
        }

        public string GetFileText(string internalPath)
        {
            byte[] data = GetFileData(internalPath);
            if (data == null)
                return null;

            // A byte order mark decides the encoding; without one the text is read as UTF-8.
            using (var reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
                return reader.ReadToEnd();
        }

        public IEnumerable<string> GetFileNames(string pattern, bool ignoreCase)
        {
            // IsMatch is not anchored, so the pattern "xml" matches every name that contains it.
            var regex = new Regex(pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            return GetAll().Where(x => regex.IsMatch(x)).ToList();
        }

        public string GetFilePath(ZipxFileInfo fileInfo)
        {
            return GetFilePath(fileInfo, false);
        }

        public string GetFilePath(ZipxFileInfo fileInfo, bool extract)
        {
            return fileInfo != null ? GetFilePath(fileInfo.Path, extract) : null;
        }

        public string GetFilePath(string internalPath)
        {
            return GetFilePath(internalPath, false);
        }

        public string GetFilePath(string internalPath, bool extract)
        {
            internalPath = toInternalPath(internalPath);
            // Unpacks the whole package on the first call, so getDiskPath has a folder to work
            // with.
            getWorkingDirectory();
            string diskPath = getDiskPath(internalPath);
            if (diskPath == null)
                return null;

            // An existing disk copy is kept unless extract is set, so edits made on disk are not
            // overwritten.
            if (extract || !File.Exists(diskPath))
            {
                byte[] data = GetFile(internalPath);
                // The path is returned even when the part does not exist and no file was written.
                if (data != null)
                {
                    System.IO.Directory.CreateDirectory(Path.GetDirectoryName(diskPath));
                    File.WriteAllBytes(diskPath, data);
                }
            }
            return diskPath;
        }

        #endregion

        #region Delete, lock

        public void FileDelete(ZipxFileInfo fileInfo, bool deleteFromPackage)
        {
            if (fileInfo != null)
                FileDelete(fileInfo.Path, deleteFromPackage);
        }

        public void FileDelete(string internalPath)
        {
            FileDelete(internalPath, true);
        }

        public void FileDelete(string internalPath, bool deleteFromPackage)
        {
            throwIfReadOnly();
            internalPath = toInternalPath(internalPath);
            if (string.IsNullOrEmpty(internalPath))
                return;

            // The disk copy is removed only once the package has been unpacked.
            string diskPath = isUnpacked ? getDiskPath(internalPath) : null;
            if (diskPath != null && File.Exists(diskPath))
                File.Delete(diskPath);

            // The package entry goes only when asked for; deleting the main XML also drops both
            // cached views of it.
            if (deleteFromPackage && FileExists(internalPath))
            {
                DeleteFile(internalPath);
                if (internalPath == ZipxFiles.XML.Path)
                {
                    currentXml = null;
                    legalAct = null;
                }
                isModified = true;
            }
        }

        public void UnprotectFile(string userName)
        {
            throwIfReadOnly();
            XElement lockXml = GetFile(ZipxFiles.LOCK).ToXElement();
            if (lockXml.IsNull())
                return;

            // A null user removes any lock; otherwise only a lock whose user attribute equals
            // userName is removed.
            if (userName == null || (string)lockXml.Attribute("user") == userName)
                UnlockFile();
        }

        #endregion

        #region working folder

        private void throwIfReadOnly()
        {
            if (isReadOnly)
                throw new InvalidOperationException("Plik " + Path.GetFileName(FileName) + " otwarto tylko do odczytu!");
        }

        /// <summary>
        /// The working folder, created and filled with the package's parts on first use.
        /// </summary>
        private string getWorkingDirectory()
        {
            if (string.IsNullOrEmpty(workingDirectory))
            {
                // The temp folder is named by GenerateId in upper case, inside a subfolder chosen
                // by Utils.IsLegislator.
                workingDirectory = Path.Combine(Path.GetTempPath(), Utils.IsLegislator() ? "Legislator" : "VELVENEX",
                    "".GenerateId().ToUpper());
            }

            if (!isUnpacked)
            {
                System.IO.Directory.CreateDirectory(workingDirectory);
                // A package with no file on disk yet leaves the folder empty, but it still counts
                // as unpacked.
                if (FileName.IsNotNullOrEmpty() && File.Exists(FileName))
                {
                    using (var zip = new ZipFile(FileName))
                    {
                        foreach (var entry in zip.Where(x => !x.IsDirectory))
                        {
                            // Entries that would land outside the folder are skipped.
                            string diskPath = getDiskPath(entry.FileName);
                            if (diskPath == null)
                                continue;

                            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(diskPath));
                            using (var stream = new FileStream(diskPath, FileMode.Create, FileAccess.Write))
                                entry.Extract(stream);
                        }
                    }
                }
                // Set even when nothing was extracted, so later calls don't unpack again over
                // files already on disk.
                isUnpacked = true;
            }
            return workingDirectory;
        }

        /// <summary>
        /// The place of a part in the working folder; null when the path would leave it.
        /// </summary>
        private string getDiskPath(string internalPath)
        {
            if (string.IsNullOrEmpty(internalPath) || string.IsNullOrEmpty(workingDirectory) || !IsInsideDirectory(workingDirectory, internalPath))
                return null;

            // Both separators become the system's own, e.g. "a/b.xml" resolves to the file b.xml
            // in folder a of the working folder.
            return Path.GetFullPath(Path.Combine(workingDirectory, internalPath.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar)));
        }

        /// <summary>
        /// A path inside the working folder stands for the part it holds; any other path is
        /// already an internal path.
        /// </summary>
        private string toInternalPath(string path)
        {
            // Relative paths, and all paths while there is no working folder, are taken as part
            // paths unchanged.
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(workingDirectory) || !Path.IsPathRooted(path))
                return path;

            string folder = Path.GetFullPath(workingDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            // Matched case-insensitively, e.g. folder C:\T\X and path C:\T\X\Props\a.xml give
            // "Props\a.xml"; paths outside the folder come back unchanged.
            return full.StartsWith(folder, StringComparison.OrdinalIgnoreCase)
                ? full.Substring(folder.Length).Replace(Path.DirectorySeparatorChar, '\\')
                : path;
        }

        /// <summary>
        /// The Properties part each configuration type is kept in.
        /// </summary>
        private static ZipxFileInfo getConfigFileInfo(Type type)
        {
            if (type == typeof(Mark)) return ZipxFiles.MARK;
            if (type == typeof(Settings)) return ZipxFiles.SETTINGS;
            if (type == typeof(ExternalRelations)) return ZipxFiles.EXTERNAL;
            if (type == typeof(InternalRelations)) return ZipxFiles.INTERNAL;
            if (type == typeof(Footnotes)) return ZipxFiles.FOOTNOTES;
            if (type == typeof(Notes)) return ZipxFiles.NOTES;
            if (type == typeof(AmendmentWorkingFolder)) return ZipxFiles.AMENDMENTS;
            if (type == typeof(DocumentOptionsData)) return ZipxFiles.FORMATTING;
            if (type == typeof(FileProperties)) return ZipxFiles.FILE_PROPERTIES;
            if (type == typeof(Comments)) return ZipxFiles.COMMENTS;
            if (type == typeof(UnitAnnotations)) return ZipxFiles.UNIT_ANNOTATION;
            // Configuration types not listed above have no part and throw.
            throw new NotSupportedException("Typ " + type.Name + " nie jest plikiem konfiguracji ZIPX.");
        }

        #endregion
    }
}
