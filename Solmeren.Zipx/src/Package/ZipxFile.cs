/*
 * Wraps a package archive on disk, addressed by FileName, and performs entry-level work on it
 * through ArchiveHelper and Ionic.Zip: reading, appending, renaming, deleting, searching by
 * pattern and extracting entries to a folder. Each operation opens the archive by path rather than
 * keeping it open between calls. The parsed legal act is cached in legalAct and dropped whenever
 * the main XML entry is rewritten, and isModified is set by appends and cleared by
 * saveDocumentProperties. Signature state is worked out on every read from the root returned by
 * GetXml. Entries extracted through ExtractFile are first checked by IsInsideDirectory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using Solmeren.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Solmeren.Zipx.Properties;
using Ionic.Zip;

namespace Solmeren.Zipx.Package
{

    /// <summary>
    /// I/O operations on a Zipx file.
    /// </summary>
    internal partial class ZipxFile : IZipxFile, IDisposable
    {
        #region private members

        /// <summary>
        /// IsSigned looks only for a Signature child in this XML Signature namespace directly under
        /// the root.
        /// </summary>
        private const string XMLDSIG_NAMESPACE = "http://www.w3.org/2000/09/xmldsig#";
        /// <summary>
        /// Namespace given to the placeholder root built by GetTemporaryMetadataXml.
        /// </summary>
        private const string NDAP_NAMESPACE = "http://www.mswia.gov.pl/standardy/ndap";

        private const string SIGNATURE = "Signature";
        /// <summary>
        /// IsSignedPartial checks the last signature's XML against this expression and
        /// EXTENDED_XPATH_EXPRESSION, and finding either one makes that property true.
        /// </summary>
        private const string DEFAULT_XPATH_EXPRESSION = "not(ancestor-or-self::a:metryka)";
        private const string EXTENDED_XPATH_EXPRESSION = "not(contains(local-name(),'numer')) and not(contains(local-name(),'data'))";
#endregion

        #region properties

        /// <summary>
        /// The path to the Zipx file.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// True only when a direct Signature child exists and the last Signature element in the
        /// tree matches neither filter expression. Both properties call GetXml each time they are
        /// read.
        /// </summary>
        public bool IsSignedInFull
        {
            get { return (IsSigned && !IsSignedPartial); }
        }

        public bool IsSigned
        {
            get
            {
                XElement xml = GetXml();
                // Only a direct child in the XML Signature namespace counts, so a deeper or
                // differently namespaced Signature leaves this false. IsSignedPartial, by
                // contrast, searches all descendants by local name.
                return xml.IsNotNull() && xml.Element(XName.Get(SIGNATURE, XMLDSIG_NAMESPACE)).IsNotNull();
            }
        }

        public bool IsSignedPartial
        {
            get
            {
                XElement xml = GetXml();
                if (xml.IsNotNull())
                {
                    try
                    {
                        // Matches by local name only, so Signature elements at any depth and in
                        // any namespace are collected, in document order.
                        IEnumerable<XElement> signatures =
                            from xe in xml.Descendants()
                            where xe.Name.LocalName == SIGNATURE
                            select xe;
                        if (signatures.Count() > 0)
                        {
                            // Only the last signature in document order decides. Its serialized
                            // XML, including child markup such as transforms, is tested against
                            // both expressions, so earlier signatures do not affect the result.
                            string lastOne = signatures.Last().ToString();
                            return lastOne.ContainsInTable(false, new[] { DEFAULT_XPATH_EXPRESSION, EXTENDED_XPATH_EXPRESSION });
                        }
                    }
                    catch
                    {
                    }
                }
                // Reached when GetXml yields null, when no Signature element exists, or when the
                // empty catch above discards an exception thrown during the search.
                return false;
            }
        }

        public bool IsBlocked
        {
            get
            {
                // IsFrozen is checked first, so a frozen package returns without IsSigned calling
                // GetXml.
                if (IsFrozen)
                    return true;

                if (IsSigned)
                    return true;

                return false;
            }
        }

        public bool IsFinally
        {
            // A null LegalAct or a null Mark makes the package count as not final instead of
            // throwing.
            get { return LegalAct != null && LegalAct.Mark != null && LegalAct.Mark.Status == Solmeren.Common.LegalActXml.Enumerations.LegalActStatus.Final; }
        }

        /// <summary>
        /// Reference to <code>ILegalActXmlFile</code> representation
        /// of an xml file inside Zipx package, containing legal act 
        /// content.
        /// </summary>
        public ILegalActXmlFile LegalAct
        {
            get
            {
                // Lazy load: the first read asks LegalActController, and later reads reuse the
                // cached object until AppendFile rewrites the main XML entry and resets the field.
                // If the controller returns null, the next read asks again.
                if (legalAct.IsNull())
                {
                    legalAct = LegalActController.GetLegalAct(this);
                }

                return legalAct;
            }
        }

        private ILegalActXmlFile legalAct;

        /// <summary>
        /// Set by each AppendFile that passes its guards and cleared by saveDocumentProperties
        /// after the last-modified value is written.
        /// </summary>
        private bool isModified = false;

        #endregion


        #region ctors
        /// <summary>
        /// Create <code>ZipxFile</code> where <code>FileName == null</code>.
        /// </summary>
        public ZipxFile()
        {
            // With FileName null, GetFile returns null and AppendFile does nothing because of
            // their guards.
            this.FileName = null;
        }

        /// <summary>
        /// Create <code>ZipxFile</code> with given path of a file.
        /// </summary>
        public ZipxFile(string filePath)
            : this()
        {
            this.FileName = filePath;
        }

        #endregion


        #region public methods)
       

        /// <summary>
        /// Renames an entry and saves the archive in place. It returns false without saving when
        /// the old entry is missing or the new name is already taken, so this method never replaces
        /// an existing entry.
        /// </summary>
        public bool RenameFile(string previousFileName, string newFileName)
        {
            using (ZipFile zipFile = new ZipFile(FileName))
            {
                ZipEntry existingFileEntry = zipFile[previousFileName];
                ZipEntry anotherEntryWithNewFileName = zipFile[newFileName];

                if (existingFileEntry != null && anotherEntryWithNewFileName == null)
                {
                    existingFileEntry.FileName = newFileName;
                    // Save runs inside the using block while the ZipFile is still open, and it
                    // rewrites the archive at FileName.
                    zipFile.Save();
                    return true;
                }
            }
            return false;
        }

        public bool Extract(ZipxFileInfo fileInfo, string filePath)
        {
            // GetFile returns null for a null info, a missing package or a missing entry, and each
            // of these makes this method return false. When data is found, File.WriteAllBytes
            // replaces any existing file at filePath.
            byte[] data = GetFile(fileInfo);
            if (data != null)
            {
                File.WriteAllBytes(filePath, data);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null or empty path is silently ignored, but a path that does not exist throws
        /// DirectoryNotFoundException, so the caller must create the folder first.
        /// </summary>
        public void Extract(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException();
            }

            // Each fixed entry goes through ExtractFile, which skips a null info and any path that
            // would resolve outside the target folder.
            ExtractFile(ZipxFiles.VELVENEX_EDIT, path);
            ExtractFile(ZipxFiles.PRINTABLE, path);
            ExtractFile(ZipxFiles.PDF, path);
            ExtractFile(ZipxFiles.XML, path);
            ExtractAttachments(path);

            // Amendment packages, display resources and descriptive attachments are written only
            // in the VELVENEX mode reported by Utils.IsVelvenex.
            if (Utils.IsVelvenex())
            {
                ExtractVelvenexAmendments(path);
                ExtractVelvenexResources(path);
                ExtractIslands(path);
            }
        }

        /// <summary>
        /// Store data in Zipx file representation with given internal path 
        /// and comment.
        /// </summary>
        public void AppendFile(string internalPath, byte[] data, string comment)
        {
            // The call is a silent no-op unless all guards hold: a non-empty FileName that exists
            // on disk, a non-empty entry path and non-null data. An empty byte array passes the
            // null check and is written.
            if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName) && !string.IsNullOrEmpty(internalPath) && data != null)
            {
                ArchiveHelper.AppendFile(FileName, internalPath, data, comment, true);
                if (internalPath == ZipxFiles.XML.Path)
                {
                    // Rewriting the main XML entry drops the cached legal act, so the next
                    // LegalAct read loads it again from the new content.
                    legalAct = null;
                }
                // Only reached after ArchiveHelper.AppendFile returns, so a throwing append leaves
                // the flag unchanged.
                isModified = true;
            }
        }

        /// <summary>
        /// Store data in Zipx file representation with given internal path.
        /// </summary>
        public void AppendFile(string internalPath, byte[] data)
        {
            this.AppendFile(internalPath, data, null);
        }

        /// <summary>
        /// Store data in Zipx file representation with given <code>ZipxFileInfo</code>.
        /// </summary>
        public void AppendFile(ZipxFileInfo fileInfo, byte[] data, string comment)
        {
            if (fileInfo != null)
            {
                this.AppendFile(fileInfo.Path, data, comment);
            }
        }

        /// <summary>
        /// Store data in Zipx file representation with given <code>ZipxFileInfo</code>.
        /// </summary>
        public void AppendFile(ZipxFileInfo fileInfo, byte[] data)
        {
            this.AppendFile(fileInfo, data, null);
        }

        /// <summary>
        /// Store file content in Zipx file representation with given internal path.
        /// </summary>
        public void AppendFile(string internalPath, string sourceFilePath)
        {
            // A missing or empty source path makes this a no-op rather than an error.
            if (!string.IsNullOrEmpty(sourceFilePath) && File.Exists(sourceFilePath))
            {
                byte[] data = File.ReadAllBytes(sourceFilePath);
                if (data != null)
                {
                    this.AppendFile(internalPath, data);
                }
            }
        }

        /// <summary>
        /// Store file content in Zipx file representation with given <code>ZipxFileInfo</code>.
        /// </summary>
        public void AppendFile(ZipxFileInfo fileInfo, string sourceFilePath)
        {
            if (fileInfo != null)
            {
                this.AppendFile(fileInfo.Path, sourceFilePath);
            }
        }

        /// <summary>
        /// Store Xml content in Zipx file representation.
        /// </summary>
        public void AppendXml(string sourceFilePath)
        {
            if (File.Exists(sourceFilePath))
            {
                AppendFile(ZipxFiles.XML, sourceFilePath);
            }
        }

        /// <summary>
        /// Store Xslt template in Zipx file representation.
        /// </summary>
        public void AppendXslt(string sourceFilePath)
        {
            if (File.Exists(sourceFilePath))
            {
                // Stored under a fixed root-level name instead of a ZipxFileInfo path; AppendXsl
                // does the same under its own name.
                AppendFile("akt.xslt", sourceFilePath);
            }
        }

        /// <summary>
        /// Store Xsl template in Zipx file representation.
        /// </summary>
        public void AppendXsl(string sourceFilePath)
        {
            if (File.Exists(sourceFilePath))
            {
                AppendFile("akt.xsl", sourceFilePath);
            }
        }

        /// <summary>
        /// Store Pdf data in Zipx file representation.
        /// </summary>
        public void AppendPdf(byte[] data)
        {
            AppendFile(ZipxFiles.PDF, data);
        }

        /// <summary>
        /// Store Pdf document content in Zipx file representation.
        /// </summary>
        public void AppendPdf(string sourceFilePath)
        {
            AppendFile(ZipxFiles.PDF, sourceFilePath);
        }

        /// <summary>
        /// Get data from Zipx file representation with given internal path.
        /// </summary>
        public byte[] GetFile(string internalPath)
        {
            // Any failed guard returns null instead of throwing, so callers must treat null as
            // both a missing package and a missing entry.
            if (FileName.IsNotNullOrEmpty() && FileName.FileExists() && internalPath.IsNotNullOrEmpty())
            {
                byte[] data = ArchiveHelper.GetFileData(FileName, internalPath);

                if (data.IsNull())
                {
                    // When the exact name is not found, the lookup is retried with the name passed
                    // through RemovePolishChars. The second result is returned as it is, even if
                    // it is null.
                    data = ArchiveHelper.GetFileData(FileName, internalPath.RemovePolishChars());
                }
                return data;
            }
            return null;
        }

        /// <summary>
        /// Get data from Zipx file representation with given <code>ZipxFileInfo</code>.
        /// </summary>
        public byte[] GetFile(ZipxFileInfo fileInfo)
        {
            // A null info yields null, the same result as a missing entry.
            return fileInfo != null 
                ? GetFile(fileInfo.Path) 
                : null;
        }

        /// <summary>
        /// Get Xml legal act data from Zipx file.
        /// </summary>
        public byte[] GetXmlData()
        {
            return GetFile(ZipxFiles.XML);
        }

        /// <summary>
        /// Get Pdf data from Zipx file.
        /// </summary>
        public byte[] GetPdf()
        {
            return GetFile(ZipxFiles.PDF);
        }

        /// <summary>
        /// Get Html data from Zipx file.
        /// </summary>
        public byte[] GetHtml()
        {
            return GetFile(ZipxFiles.PRINTABLE);
        }

        /// <summary>
        /// Releases all allocated resources.
        /// </summary>
        public void Close(bool forceGC)
        {
            // Without forceGC this method does nothing.
            if (forceGC) Utils.ClearMemory();
        }

        internal XElement GetTemporaryXml()
        {
            // A detached placeholder root in the nordaria schema namespace; it is never written to the
            // package here.
            return new XElement(XName.Get("temp", "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02"));
        }

        /// <summary>
        /// Counterpart of GetTemporaryXml, using the namespace held in NDAP_NAMESPACE.
        /// </summary>
        internal XElement GetTemporaryMetadataXml()
        {
            return new XElement(XName.Get("temp", NDAP_NAMESPACE));
        }

        /// <summary>
        /// Both overloads skip, without error, any entry whose path would resolve outside the
        /// target folder, and otherwise extract it under the same relative path.
        /// </summary>
        private void ExtractFile(ZipxFileInfo fileInfo, string directory)
        {
            if (fileInfo != null && IsInsideDirectory(directory, fileInfo.Path))
                ArchiveHelper.ExtractEntry(this.FileName, directory, fileInfo.Path);
        }

        private void ExtractFile(string internalPath, string directory)
        {
            if (internalPath != null && IsInsideDirectory(directory, internalPath))
                ArchiveHelper.ExtractEntry(this.FileName, directory, internalPath);
        }

        /// <summary>
        /// Resolves the entry path against the full base folder and tests the prefix. For example,
        /// base C:\out gets a trailing separator, so C:\out2\x is rejected, and an entry named
        /// ../x.xml resolves to C:\x.xml and is also rejected. A rooted entry path replaces the
        /// base in Path.Combine and then fails the test. An empty folder means the current
        /// directory.
        /// </summary>
        private static bool IsInsideDirectory(string directory, string internalPath)
        {
            if (internalPath == null)
                return false;

            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;

            // Forward slashes from zip entry names are turned into the platform separator before
            // combining, so a name like Content/a.dat maps to a subfolder.
            string target = Path.GetFullPath(Path.Combine(baseDir, internalPath.Replace('/', Path.DirectorySeparatorChar)));
            // Case is ignored, so a base of C:\OUT\ also accepts targets under c:\out\.
            return target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        public void ExtractIslands(string path)
        {
            // The descriptive-attachment list is enumerated once by Count() and again by the loop.
            // An empty or null result extracts nothing.
            IEnumerable<string> islands = GetAttachmentsDescriptive();
            if (islands != null && islands.Count() > 0)
            {
                foreach (string islandFileName in islands)
                {
                    ExtractFile(islandFileName, path);
                }
            }
        }

        public void ExtractBinaryAttachments(string path)
        {
            // Each name in the list still goes through the IsInsideDirectory check in ExtractFile.
            var attachments = GetBinaryAttachmentsList();            
            if (attachments != null && attachments.Count() > 0)
            {
                foreach (var attachment in attachments)
                {
                    ExtractFile(attachment, path);
                }
            }
        }

        public void ExtractAttachments(string path)
        {
            // Binary attachments are extracted first, then the descriptive ones. Both use the same
            // target folder and path check.
            ExtractBinaryAttachments(path);
            ExtractIslands(path);
        }

        public IEnumerable<string> GetAll()
        {
            IEnumerable<string> files = null;

            // Lists entry names straight from the Ionic ZipFile opened on FileName.
            using (ZipFile zipFile = new ZipFile(FileName))
            {
                files = from x in zipFile select x.FileName;
            }
            return files;
        }

        public IEnumerable<string> GetImagesList()
        {
            // Matches Zalacznik followed by a hyphenated 8-4-4-4-12 hex group and a three- or
            // four-letter extension, for example
            // Zalacznik0a1b2c3d-0000-1111-2222-333344445555.png. Only the start is anchored, so
            // text after the extension does not stop a match.
            string xpattern = @"^Zalacznik([0-9a-fA-F]){8}(-([0-9a-fA-F]){4}){3}-([0-9a-fA-F]){12}\.([a-zA-Z]){3,4}";
            // Names must also start with Zalacznik in this exact case to be returned.
            return FindPattern(xpattern).Where(x => x.StartsWith("Zalacznik"));
        }

        /// <summary>
        /// Collects every entry whose name starts with Zalacznik, without the hex-group shape check
        /// of GetImagesList. A null search result gives an empty list, never null.
        /// </summary>
        private List<string> getBinaryAttachmentsList()
        {
            var allBinaryAttachments = new List<string>();

            // obrazkowe
            var images = FindPattern(@"^Zalacznik");
            if (images != null)
            {
                allBinaryAttachments.AddRange(images);
            }

            return allBinaryAttachments;
        }

        public IEnumerable<string> GetIslandsList()
        {
            // Unlike the other patterns in this class, this one has no ^ anchor.
            string xpattern = "Content/AttachmentDescData";
            return FindPattern(xpattern);
        }

        public IEnumerable<string> GetAmendmentsList()
        {
            // Entries under Content/ ending in .zipx, for example Content/U.12.zipx or
            // Content/12.zipx.
            string xpattern = @"^((Content/).+(\.zipx))";
            return FindPattern(xpattern);
        }

        /// <summary>
        /// Gets paths of descriptive attachments
        /// </summary>
        public IEnumerable<string> GetAttachmentsDescriptive()
        {
            // Entries under Content/ whose name begins AttachmentDescData, has at least one more
            // character and ends in .dat.
            string xpattern = @"^(Content/AttachmentDescData.+\.dat)";
            return FindPattern(xpattern);
        }


        public IEnumerable<string> FindPattern(string pattern)
        {
            return ArchiveHelper.FindPattern(this.FileName, pattern);
        }

        public IEnumerable<string> Find(params string[] fileNameFragments)
        {
            return ArchiveHelper.Find(this.FileName, fileNameFragments);
        }

        /// <summary>
        /// Delete file from a Zipx package.
        /// </summary>
        public void DeleteFile(ZipxFileInfo fileInfo)
        {
            // fileInfo is used without a null check, so a null info throws, unlike the AppendFile
            // and GetFile overloads, which accept null.
            this.DeleteFile(fileInfo.Path);
        }

        public void DeleteFile(string internalPath)
        {
            ArchiveHelper.RemoveFile(this.FileName, internalPath);
        }

        /// <summary>
        /// remove signatures
        /// </summary>
        public void RemoveSignatures()
        {
            this.RemoveSignatures(false);
        }



        /// <summary>
        /// Takes the first entry matching Content/U.*.zipx and copies it into the temp folder under
        /// its own file name. It then opens that copy as a nested package to read its XML and
        /// deletes the copy. Returns null when no entry matches or no copy was written.
        /// </summary>
        public XElement GetUnifiedXml()
        {
            XElement xml = null;
            var patterns = FindPattern(@"^((Content/U\.).+(\.zipx))");

            if (patterns.IsNotNull())
            {
                string patternResult = patterns.FirstOrDefault();
                if (patternResult.IsNotNullOrEmpty())
                {
                    string tmpFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(patternResult));
                    ZipxFiles.ExtractFileAs(this, patternResult, tmpFileName);
                    if (tmpFileName.FileExists())
                    {
                        using (var zx = ZipxController.Open(tmpFileName))
                        {
                            xml = zx.GetXml();
                        }
                        tmpFileName.FileDelete();
                    }
                }
            }

            return xml;
        }

        /// <summary>
        /// Fetches the entry named "U." plus the id plus ".zipx", so id 42 gives U.42.zipx. Its
        /// bytes are written to destFilePath, or to a newly generated name in the temp folder when
        /// that is null, and the written file is opened. Returns null when the entry is absent, and
        /// otherwise the caller owns both the returned package and its file.
        /// </summary>
        public IZipxFile GetUnifiedLapx(int sollalorLegalActId, string destFilePath)
        {
            byte[] data = GetFile(ZipxFiles.GetContentFilePath("U." + sollalorLegalActId + ".zipx"));
            if (data != null)
            {
                if (destFilePath == null)
                {
                    destFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), StringExtensions.GenerateId(string.Empty) + ".zipx");
                }
                File.WriteAllBytes(destFilePath, data);
                return ZipxController.Open(destFilePath);
            }
            return null;
        }

        /// <summary>
        /// Same flow as GetUnifiedLapx, but for the entry named from the id alone, so 42 gives
        /// 42.zipx.
        /// </summary>
        public IZipxFile GetSourceAmendmentLapx(int sollalorLegalActId, string destFilePath)
        {
            byte[] data = GetFile(ZipxFiles.GetContentFilePath(sollalorLegalActId + ".zipx"));
            if (data != null)
            {
                if (destFilePath == null)
                {
                    destFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), StringExtensions.GenerateId(string.Empty) + ".zipx");
                }
                File.WriteAllBytes(destFilePath, data);
                return ZipxController.Open(destFilePath);
            }
            return null;
        }

        /// <summary>
        /// A null fileInfo throws here as well, because its Path is read without a check.
        /// </summary>
        public bool FileExists(ZipxFileInfo fileInfo)
        {
            return this.FileExists(fileInfo.Path);
        }

        public bool FileExists(string internalPath)
        {
            return ArchiveHelper.FileExists(FileName, internalPath);
        }

        /// <summary>
        /// Updates values of existing document properties like <code>LastModifiedAt</code> with current
        /// values and saves it on a disk.
        /// </summary>
        public void SaveProperties()
        {
            // Both overloads pass forceExecute true. This one forwards a null file name to
            // setLastModified unchanged.
            this.saveDocumentProperties(true, null);
        }

        /// <summary>
        /// Updates values of existing document properties like <code>LastModifiedAt</code> with current
        /// values and saves it on a disk under fileName.
        /// </summary>
        public void SaveProperties(string fileName)
        {
            this.saveDocumentProperties(true, fileName);
        }
       
        /// <summary>
        /// Extracts every .zipx entry under Content/ into the folder, skipping any entry that would
        /// resolve outside it.
        /// </summary>
        public void ExtractVelvenexAmendments(string directory)
        {
            IEnumerable<string> amendments = GetAmendmentsList();
            if (amendments != null && amendments.Count() > 0)
            {
                foreach (string entryPath in amendments)
                {
                    ExtractFile(entryPath, directory);
                }
            }
        }
        /// <summary>
        /// Writes the built-in images as PNG files and the stylesheet as text, using fixed names
        /// directly in the folder. These paths are combined from constants and do not go through
        /// IsInsideDirectory. File.WriteAllText replaces an existing stylesheet.
        /// </summary>
        private void ExtractVelvenexResources(string directiory)
        {
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_metryczka.png"), BitmapToByteArray(Resources.tlo_metryczka, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_txt.png"), BitmapToByteArray(Resources.tlo_txt, System.Drawing.Imaging.ImageFormat.Png));

            StreamExtension.ToFile(Path.Combine(directiory, "tlo_now.png"), BitmapToByteArray(Resources.tlo_now, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_now_u.png"), BitmapToByteArray(Resources.tlo_now_u, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_now_d.png"), BitmapToByteArray(Resources.tlo_now_d, System.Drawing.Imaging.ImageFormat.Png));

            StreamExtension.ToFile(Path.Combine(directiory, "tlo_att.png"), BitmapToByteArray(Resources.tlo_att, System.Drawing.Imaging.ImageFormat.Png));

            StreamExtension.ToFile(Path.Combine(directiory, "tlo_par.png"), BitmapToByteArray(Resources.tlo_par, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_art.png"), BitmapToByteArray(Resources.tlo_art, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_pre.png"), BitmapToByteArray(Resources.tlo_pre, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_pod.png"), BitmapToByteArray(Resources.tlo_pod, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_blok.png"), BitmapToByteArray(Resources.tlo_blok, System.Drawing.Imaging.ImageFormat.Png));

            StreamExtension.ToFile(Path.Combine(directiory, "nr.png"), BitmapToByteArray(Resources.nr, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "nrl.png"), BitmapToByteArray(Resources.nrl, System.Drawing.Imaging.ImageFormat.Png));

            System.IO.File.WriteAllText(Path.Combine(directiory, "StyleSheet.css"), Resources.stylesheet);

            StreamExtension.ToFile(Path.Combine(directiory, "orzel.png"), BitmapToByteArray(Resources.orzel, System.Drawing.Imaging.ImageFormat.Png));

        }

        /// <summary>
        /// Encodes the bitmap in the given format into a memory buffer and returns a copy of its
        /// bytes. The bitmap itself is not disposed here.
        /// </summary>
        private byte[] BitmapToByteArray(System.Drawing.Bitmap bitmap, System.Drawing.Imaging.ImageFormat format)
        {
            byte[] rv = null;
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, format);
                rv = ms.ToArray();
                ms.Close();
            }
            return rv;
        }

        private void saveDocumentProperties(bool forceExecute, string fileName)
        {
            // isModified is cleared only after setLastModified returns, so an exception there
            // leaves the flag set.
            this.setLastModified(forceExecute, fileName);
            this.isModified = false;
        }

        public void UnlockFile()
        {
            try
            {
                // Any exception from removing the LOCK entry is swallowed, so a missing package or
                // entry is not reported to the caller.
                DeleteFile(ZipxFiles.LOCK);
            }
            catch (Exception ex)
            {
            }
        }

        public bool IsLocked()
        {
            try
            {
                // Reports whether the LOCK entry exists. Any failure reading the archive gives
                // false rather than an exception.
                return ArchiveHelper.FileExists(FileName, ZipxFiles.LOCK.Path);
            }
            catch (Exception ex)
            {
            }
            return false;
        }

  
        /// <summary>
        /// Occurs  when before lock document.
        /// </summary>
        public event EventHandler BeforeLockDocument;
        protected virtual void OnBeforeLockDocument()
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            EventHandler handler = BeforeLockDocument;
            if (handler != null) handler(this, new EventArgs());
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Has the same effect as Close(true).
            Utils.ClearMemory();
        }

        #endregion
    }
}
