using System.Collections.Generic;
using System.Xml.Linq;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace Solmeren.Zipx
{
    /// <summary>
    /// The name newer callers use for an open package: the same contract as IZipxFile, served by
    /// the same ZipxFile class (see ZipxFileController).
    /// </summary>
    public interface IZipxFileController : IZipxFile
    {
        /// <summary>
        /// The package file on disk (the same as FileName).
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// The working folder the package is unpacked into: the folder given to Open, else a new
        /// folder under the temp directory. Reading it unpacks the package there once.
        /// </summary>
        string Directory { get; }

        /// <summary>
        /// The act XML read once and kept; setting null makes the next read load it again.
        /// </summary>
        XElement CurrentXml { get; set; }

        ILegalActXmlFile GetLegalAct();
        int GetAttachemntsCountInXml();
        bool HasAttachemntsOrJustificationInXml();

        /// <summary>
        /// True when the act in the package is marked final (LegalActStatus.Final).
        /// </summary>
        bool IsFinally { get; }
        IZipxFileController GetUnifiedZipx(int sollalorLegalActId, string destFilePath);

        /// <summary>
        /// Each Save writes the part into the package at once (and into the working folder when it
        /// is unpacked); saveAll also commits the package as SaveAll does.
        /// </summary>
        void Save(ZipxFileInfo fileInfo, string sourceFilePath);
        void Save(ZipxFileInfo fileInfo, string sourceFilePath, bool saveAll);
        void Save(ZipxFileInfo fileInfo, byte[] data);
        void Save(ZipxFileInfo fileInfo, byte[] data, bool saveAll);
        void Save(ZipxFileInfo fileInfo, XElement xml);
        void Save(ZipxFileInfo fileInfo, XElement xml, bool saveAll);
        void Save(string internalPath, string sourceFilePath);
        void Save(string internalPath, string sourceFilePath, bool saveAll);
        void Save(string internalPath, byte[] data);
        void Save(string internalPath, byte[] data, bool saveAll);
        void SaveConfig<T>(T config) where T : class;
        void SaveConfig<T>(T config, bool saveAll) where T : class;
        void SaveAll();
        void SaveLastModifierInfo(string fileName, bool force);

        /// <summary>
        /// Writes an entry of another package (listed by ZipxZip) into this one under the same path.
        /// </summary>
        void Copy(ZipxZipEntry entry);
        bool SaveAs(ZipxFileInfo fileInfo, string destFilePath);
        bool SaveAs(string internalPath, string destFilePath);
        void SaveAttachmentsTo(string directory);
        void CreateMetadatas(IInternalFilesController controller, bool overwrite);

        T GetConfigFile<T>() where T : class, new();
        T GetConfigFile<T>(ZipxFileInfo fileInfo) where T : class, new();
        byte[] GetFileData(ZipxFileInfo fileInfo);
        byte[] GetFileData(string internalPath);
        XElement GetFileXml(ZipxFileInfo fileInfo);
        string GetFileText(string internalPath);
        IEnumerable<string> GetFileNames(string pattern, bool ignoreCase);

        /// <summary>
        /// The path of the part in the working folder; the part is unpacked there when it is not
        /// yet on disk, or always with extract. A part the package lacks gives the path anyway.
        /// </summary>
        string GetFilePath(ZipxFileInfo fileInfo);
        string GetFilePath(ZipxFileInfo fileInfo, bool extract);
        string GetFilePath(string internalPath);
        string GetFilePath(string internalPath, bool extract);

        /// <summary>
        /// Removes the part from the working folder and, with deleteFromPackage, from the package.
        /// A path inside the working folder is taken as the part it holds.
        /// </summary>
        void FileDelete(ZipxFileInfo fileInfo, bool deleteFromPackage);
        void FileDelete(string internalPath, bool deleteFromPackage);
        void FileDelete(string internalPath);

        /// <summary>
        /// Removes the lock entry; with a user name only when that user set it.
        /// </summary>
        void UnprotectFile(string userName);
    }

    /// <summary>
    /// Asked for the password of an encrypted package; the packages this program writes are not
    /// encrypted.
    /// </summary>
    public delegate string PasswordNeededEventHandler(string filePath);
}
