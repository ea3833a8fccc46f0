/*
 * Declares the contracts for a package archive: IZipxFile reads, adds, deletes, renames and
 * extracts entries, reports signing and lock state, and validates; IZipxConfiguration holds the
 * property parts (mark, settings, relations, footnotes, notes, formatting) and moves them between
 * defaults, a package and its own fields. ZipxController.Create shows the required order: it loads
 * defaults only when Mark is null, writes the configuration with AddToZipx, appends the metadata,
 * and only then builds the act from the mark's full title. Open wraps a file in a package, and
 * with validation it throws the Validate message instead of returning it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using Solmeren.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Solmeren.Zipx.Package.Properties.FileProperiesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Common.Responses;

namespace Solmeren.Zipx.Package
{
    /// <summary>
    /// A package is IDisposable, so callers such as IsWordZipx open it in a using block to release
    /// the archive.
    /// </summary>
    public interface IZipxFile : IDisposable
    {
        string FileName { get; }

        bool IsSigned { get; }

        bool IsSignedPartial { get; }

        bool IsSignedInFull { get; }

        bool IsFrozen { get; }

        bool IsBlocked { get; }

        ILegalActXmlFile LegalAct { get; }

        /// <summary>
        /// Entries are addressed either by a raw internal path or by a ZipxFileInfo, whose Path
        /// joins folder, subfolder and name with backslashes, as in "Properties\mark.xml".
        /// </summary>
        void AppendFile(string internalPath, byte[] data);
        void AppendFile(ZipxFileInfo fileInfo, byte[] data);
        void AppendFile(ZipxFileInfo fileInfo, XElement xml);
        void AppendFile(string internalPath, string sourceFilePath);
        void AppendFile(ZipxFileInfo fileInfo, string sourceFilePath);
        void AppendXml(XElement xml);
        void AppendXml(string sourceFilePath);
        void AppendXsl(XElement xsl);
        void AppendXsl(string sourceFilePath);
        void AppendXslt(XElement xslt);
        void AppendXslt(string sourceFilePath);
        void AppendPdf(byte[] data);
        void AppendPdf(string sourceFilePath);
        void AppendMetadata(XElement metadataXml);

        /// <summary>
        /// The ExtractFile helpers treat a null result from GetFile as a missing entry and write
        /// nothing.
        /// </summary>
        byte[] GetFile(string internalPath);
        byte[] GetFile(ZipxFileInfo fileInfo);
        XElement GetXml();
        byte[] GetXmlData();
        XElement GetXsl();
        XElement GetXslt();
        byte[] GetPdf();
        byte[] GetHtml();
        XElement GetMetadata();
        XElement GetUnifiedXml();
        IZipxFile GetUnifiedLapx(int sollalorLegalActId, string destFilePath);
        IZipxFile GetSourceAmendmentLapx(int sollalorLegalActId, string destFilePath);
        FileProperties GetProperties();
        Mark GetMark();
        InternalRelations GetInternalRelations();
        ExternalLinks GetExternalLinks();

        void SaveProperties();
        void SaveProperties(string fileName);
        void DeleteFile(ZipxFileInfo fileInfo);
        void DeleteFile(string internalPath);
        void RemoveSignatures();
        void RemoveSignatures(bool removeNonDigitalSignatures);
        /// <summary>
        /// As RemoveSignatures(removeNonDigitalSignatures); the lock goes only with unlock. True when
        /// the act XML changed.
        /// </summary>
        bool RemoveSignatures(bool removeNonDigitalSignatures, bool unlock);
        /// <summary>
        /// ZipxController.Open(path, true) calls this right after construction and throws an
        /// Exception carrying Message when Success is false.
        /// </summary>
        ActionResult Validate();

        void Extract(string path);
        bool Extract(ZipxFileInfo fileInfo, string filePath);
        void ExtractAttachments(string path);
        void ExtractBinaryAttachments(string path);
        void ExtractVelvenexAmendments(string directory);
        void ExtractIslands(string path);
        void Close(bool forceGC);

        IEnumerable<string> GetAll();
        IEnumerable<string> GetImagesList();
        IEnumerable<string> GetBinaryAttachmentsList();
        IEnumerable<string> GetIslandsList();
        IEnumerable<ZipxFileInfo> GetBinaryAttachments();
        IEnumerable<string> GetAmendmentsList();
        IEnumerable<string> FindPattern(string pattern);
        IEnumerable<string> Find(params string[] fileNameFragments);

        bool FileExists(ZipxFileInfo fileInfo);
        bool FileExists(string internalPath);
        bool RenameFile(string previousFileName, string newFileName);

        /// <summary>
        /// ZipxController.Open with lockFile true calls this after opening, and only when the open
        /// returned a package.
        /// </summary>
        void LockFile();
        void UnlockFile();
        bool IsLocked();

        event EventHandler BeforeLockDocument;
        void LockDocument();
    }
}

namespace Solmeren.Zipx.Package.Properties
{
    /// <summary>
    /// Create reads Mark.FullTitle, its status, date, numbers and first legislative body to build
    /// the act, so Mark must be filled in before a package is created with an XML file.
    /// </summary>
    public interface IZipxConfiguration
    {
        Mark Mark { get; set; }

        Settings Settings { get; set; }

        AmendmentWorkingFolder WorkingFolder { get; set; }

        Notes Descriptions { get; set; }

        ExternalRelations ExternalRelations { get; set; }

        Footnotes Footnotes { get; set; }

        InternalRelations InternalRelations { get; set; }

        Comments Comments { get; set; }

        UnitAnnotations UnitAnnotations { get; set; }

        Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData DocumentOptions { get; set; }

        Solmeren.Zipx.Package.Properties.WordFormatting.Formatting WordFormatting { get; set; }

        UnitTrackingChanges UnitTrackingChanges { get; }

        /// <summary>
        /// Create ignores the returned value and goes on using the same instance, so loading must
        /// fill the instance it is called on.
        /// </summary>
        IZipxConfiguration LoadDefaultSettings();
        IZipxConfiguration LoadConfigurationFromZipx(IZipxFile zipx);
        IZipxConfiguration LoadConfigurationFromZipx(string fileName);
        /// <summary>
        /// Create calls this before appending metadata or the act XML, so the property entries
        /// exist first.
        /// </summary>
        void AddToZipx(IZipxFile zipx);
        void AddToZipx(string fileName);
        /// <summary>
        /// Writes the parts as AddToZipx(zipx); overrideFile also saves the package properties at once
        /// (the callers pass false and commit the package themselves).
        /// </summary>
        void AddToZipx(IZipxFile zipx, bool overrideFile);
        void SetId(string id);
    }

    public interface IZipxList
    {
        void Add(ZipxXmlBase item);
        Type GetItemType();
    }
}
