/*
 * Represents one legal-act package (IZipxFile) together with a working folder, ProjectDir, where
 * the package is unpacked under the VELVENEX folder of the system temp directory. A new package is
 * built by create, and an existing one is opened and extracted by the constructors. Either way,
 * InitializeLocalProperties then copies the act's mark into the Temp* properties, loads ZipxConf
 * and closes the package. Most path properties are fixed names inside ProjectDir. Dispose and
 * Close only close the package; working folders are removed by RemoveAllTempFiles, which clears
 * the whole VELVENEX temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.CommonClasses;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using CommonShared.Enumerations;
using LegalActType = Solmeren.Common.Enumerations.LegalAct.LegalActType;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration.Export;

namespace VELVENEX.Project.Zipx
{
    public class ProjectFile : IDisposable
    {
        #region Public fields

        #region Local properties

        /// <summary>
        /// True only after InitializeLocalProperties found a mark and finished without an
        /// exception.
        /// </summary>
        public bool IsInitializedLocalProperties { get; private set; }

        /// <summary>
        /// The Temp* values are editable copies of the package's mark, filled by
        /// InitializeLocalProperties; setting them does not touch the package.
        /// </summary>
        public LegislativeBodyData TempLegislativeBody { get; set; }

        public LegalActType TempLegalActType { get; set; }

        public DateTime TempLegalActDate { get; set; }

        public string TempLegalActNumber { get; set; }

        public string TempLegalActTitle { get; set; }

        public LegalActStatus TempLegalActStatus { get; set; }

        public bool TempShowMetric { get; set; }

        #endregion // Local properties

        //****************************************************************
       
        public ZipxConfiguration ZipxConf { get; set; }

        /// <summary>
        /// Replaced by Remap; closed but not cleared by InitializeLocalProperties,
        /// ExtractAttachments, Close and Dispose.
        /// </summary>
        public IZipxFile ZipxFile { get; private set; } 

        /// <summary>
        /// A package counts as temporary when it has no file name or its path lies under the VELVENEX or
        /// Legislator folder in the system temp directory.
        /// </summary>
        public bool IsTemporaryFile
        {
            get
            {
                if (string.IsNullOrEmpty(OriginalFileName))
                {
                    return true;
                }
                else
                {
                    string tempPath = Path.Combine(Path.GetTempPath(), "VELVENEX");
                    string tempLegislator = Path.Combine(Path.GetTempPath(), "Legislator");

                    if (OriginalFileName.ContainsInTable(false,
                        tempPath, tempLegislator))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public string OriginalFileName { get; set; }

        public string ProjectDir { get; private set; }

        public byte[] ProjectFileData
        {
            get
            {
                // The bytes come from the package file named by ZipxFile, not from the unpacked
                // files in ProjectDir; the result is null when there is no package or its file is
                // missing.
                if (ZipxFile != null && File.Exists(ZipxFile.FileName))
                {
                    return StreamExtension.FromFile(ZipxFile.FileName);
                }

                return null;
            }
        }

        public string TempHtmlFilePath
        {
            get
            {
                // LegalAct.html, akt.xps and akt.xaml are fixed names inside ProjectDir, while the
                // XML, PDF and printable names come from ZipxFiles; each is only a path, and the
                // file may not exist.
                return Path.Combine(ProjectDir, "LegalAct.html");
            }
        }

        public XElement Xml
        {
            get
            {
                XElement xml = null;

                try
                {
                    // Loads the unpacked act XML and strips the act schema namespace so callers
                    // can query by local names; any failure, such as a missing file, gives null.
                    xml = XElementEx.Load(XmlFilePath)
                        .GetXmlWithoutNamespace(
                            "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02");
                }
                catch
                {
                }

                return xml;
            }
        }

        public string XmlFilePath
        {
            get
            {
                return Path.Combine(ProjectDir, ZipxFiles.XML.FileName);
            }
        }

        public string TempPdfFilePath
        {
            get
            {
                return Path.Combine(ProjectDir, ZipxFiles.PDF.FileName);
            }
        }

        public string TempPrintableXPSFilePath
        {
            get
            {
                return Path.Combine(ProjectDir, "akt.xps");
            }
        }

        public string TempPrintableXamlFilePath
        {
            get
            {
                return Path.Combine(ProjectDir, "akt.xaml");
            }
        }

        public string TempPrintableHtmlFilePath
        {
            get
            {
                return Path.Combine(ProjectDir, ZipxFiles.PRINTABLE.FileName);
            }
        }

        public bool HasAttachments
        {
            get
            {
                // Path.GetDirectoryName(TempHtmlFilePath) is ProjectDir, and any top-level file
                // whose name starts with "Zalacznik" counts, binary or not.
                var files = Directory.GetFiles(Path.GetDirectoryName(TempHtmlFilePath)).
                    Where(x => Path.GetFileName(x).StartsWith("Zalacznik"));

                return files.Count() > 0;
            }
        }

        public bool HasBinaryAttachments
        {
            get
            {
                var files = Directory.GetFiles(Path.GetDirectoryName(TempHtmlFilePath)).
                    Where(x => Path.GetFileName(x).StartsWith("Zalacznik"));

                foreach (string file in files)
                {
                    if (!string.IsNullOrEmpty(file))
                    {
                        // A name whose remainder after "Zalacznik" parses as a GUID is not treated
                        // as binary. For example, "Zalacznik2.pdf" leaves "2", the Guid
                        // constructor throws, and the property returns true at once; a name made
                        // of "Zalacznik" plus a GUID string parses and is skipped.
                        string fileName = Path.GetFileNameWithoutExtension(file).Remove("Zalacznik").Trim();

                        try
                        {
                            var guid = new Guid(fileName);
                        }
                        catch
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        public bool IsLocked
        {
            get
            {
                // IsLocked, IsFrozen and IsSigned read the mark held in ZipxConf, and all three
                // are false while ZipxConf is null.
                return ZipxConf != null && ZipxConf.Mark.IsLocked;
            }
        }

        public bool IsFrozen
        {
            get
            {
                return ZipxConf != null && ZipxConf.Mark.IsFrozen;
            }
        }

        public bool IsSigned
        {
            get
            {
                return ZipxConf != null && ZipxConf.Mark.IsSigned;
            }
        }

        public XElement DocumentOptionsData
        {
            get
            {
                if (ZipxFile != null)
                {
                    // Returns the FORMATTING entry parsed as XML, or null when there is no package
                    // or no such entry; create writes this entry from the configured document
                    // options.
                    byte[] file = ZipxFile.GetFile(ZipxFiles.FORMATTING);

                    if (file != null)
                    {
                        return file.ToXElement();
                    }
                }

                return null;
            }
        }

        #endregion // Public fields

        //********************************************************************

        #region Constructors

        public ProjectFile()
        {
            IsInitializedLocalProperties = false;

            create(originalFileName: null);
        }

        public ProjectFile(string fileName)
        {
            IsInitializedLocalProperties = false;

            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                OriginalFileName = fileName;

                // This is the same %TEMP%\VELVENEX root that getTempFileName uses when it writes
                // <ID>.zipx beside a folder named <ID>. The Contains test below is ordinal and
                // case-sensitive, so a path spelled with different casing takes the fresh-folder
                // branch.
                string tempPath = Path.Combine(Path.GetTempPath(), "VELVENEX");

                // A package already inside the VELVENEX temp folder is unpacked next to itself, into a
                // folder named after it, so reopening reuses that folder.
                if (fileName.Contains(tempPath))
                {
                    ProjectDir = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
                }
                else
                {
                    // Any other package gets a fresh folder under the VELVENEX temp directory.
                    ProjectDir = Path.Combine(tempPath, string.Empty.GenerateId());
                }

                // The folder is not emptied here before Extract writes into it.
                if (!Directory.Exists(ProjectDir))
                {
                    Directory.CreateDirectory(ProjectDir);
                }

                OriginalFileName = fileName;
                // The package is opened with both flags false and unpacked, then
                // InitializeLocalProperties reads its mark and closes it.
                ZipxFile = ZipxController.Open(fileName, false, false);

                ZipxFile.Extract(ProjectDir);

                InitializeLocalProperties();
            }
            else
            {
                // When the file does not exist, create builds a new package for that name instead
                // of opening one; an empty name is kept as is.
                create(originalFileName: fileName);
            }
        }

        /// <summary>
        /// Wraps an already opened package; if its file is missing nothing is set, so ZipxFile,
        /// ProjectDir and OriginalFileName stay null and IsInitializedLocalProperties stays false.
        /// </summary>
        public ProjectFile(IZipxFile zipx)
        {
            IsInitializedLocalProperties = false;

            if (!string.IsNullOrEmpty(zipx.FileName) && File.Exists(zipx.FileName))
            {
                OriginalFileName = zipx.FileName;

                string tempPath = Path.Combine(Path.GetTempPath(), "VELVENEX");

                if (zipx.FileName.Contains(tempPath))
                {
                    ProjectDir = Path.Combine(Path.GetDirectoryName(zipx.FileName), Path.GetFileNameWithoutExtension(zipx.FileName));
                }
                else
                {
                    ProjectDir = Path.Combine(tempPath, string.Empty.GenerateId());
                }

                if (!Directory.Exists(ProjectDir))
                {
                    Directory.CreateDirectory(ProjectDir);
                }

                OriginalFileName = zipx.FileName;
                ZipxFile = zipx;

                ZipxFile.Extract(ProjectDir);

                InitializeLocalProperties();
            }
        }

        #endregion // Constructors

        //********************************************************************

        #region Public methods

        public void Remap(string fileName)
        {
            // Points the object at another package file without extracting it, so ProjectDir and
            // the Temp* values still reflect the earlier contents; a missing file is ignored.
            if (File.Exists(fileName))
            {
                OriginalFileName = fileName;
                ZipxFile = ZipxController.Open(fileName, false, false);
            }
        }

        public void ReloadConfiguration()
        {
            // Re-reads ZipxConf from the current package and creates it on first use; does nothing
            // when there is no package.
            if (ZipxFile != null)
            {
                if (ZipxConf == null)
                {
                    ZipxConf = new ZipxConfiguration();
                }

                ZipxConf.LoadFromZipx(ZipxFile);
            }
        }

        public bool Save()
        {
            // Writes nothing; it returns true whenever a file name is set, including temp names
            // from getTempFileName.
            if (OriginalFileName == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void Close(bool collect)
        {
            if (ZipxFile != null)
            {
                ZipxFile.Close(collect);
            }
        }

        public void ExtractAttachments(string destinationDirectory, bool binaryAttachmentsOnly)
        {
            // Copies into destinationDirectory and overwrites files with the same name; the
            // package is closed in finally even when a copy throws, and the exception still
            // propagates. With binaryAttachmentsOnly, the list comes from the package's
            // BinaryAttachments file names, checked as given with File.Exists; otherwise every
            // top-level "Zalacznik*" file in ProjectDir is copied.
            try
            {
                if (binaryAttachmentsOnly)
                {
                    string[] sources = GetAttachmentsFileNames();

                    foreach (string source in sources)
                    {
                        string toFile = Path.GetFileName(source);

                        if (File.Exists(source))
                        {
                            File.Copy(source, Path.Combine(destinationDirectory, toFile), true);
                        }
                    }
                }
                else
                {
                    foreach (string file in Directory.GetFiles(ProjectDir))
                    {
                        string fileName = Path.GetFileName(file);

                        if (fileName.StartsWith("Zalacznik"))
                        {
                            File.Copy(file, Path.Combine(destinationDirectory, fileName), true);
                        }
                    }
                }
            }
            finally
            {
                ZipxFile.Close(true);
            }
        }

        public string[] GetAttachmentsFileNames()
        {
            // Both methods list the package's binary attachments in package order;
            // GetAttachmentsInfos also passes ProjectDir to each LegalActXmlAttachmentFile.
            var files = new List<string>();

            foreach (LegalActXmlAttachment attachment in ZipxFile.LegalAct.BinaryAttachments)
            {
                files.Add(attachment.FileName);
            }

            return files.ToArray();
        }

        public Data.Zipx.LegalActXmlAttachmentFile[] GetAttachmentsInfos()
        {
            var result = new List<Data.Zipx.LegalActXmlAttachmentFile>();

            foreach (LegalActXmlAttachment attachment in ZipxFile.LegalAct.BinaryAttachments)
            {
                result.Add(new Data.Zipx.LegalActXmlAttachmentFile(attachment, ProjectDir));
            }

            return result.ToArray();
        }

        #endregion // Public methods

        //********************************************************************

        #region Local Methods

        private void InitializeDocumentFormatting()
        {
            DocumentOptionsData docOptData = ConfigFile.GetDocumentOptionsData();

            if (docOptData != null)
            {
                // The configured document options are saved under the name "Domyślne" into a
                // DocumentOptionsData root and appended as the FORMATTING entry; with no
                // configured options the package gets no formatting entry.
                var root = new XElement("DocumentOptionsData");

                if (root != null)
                {
                    root = docOptData.SaveAsNode(root, "Domyślne");

                    if (root != null)
                    {
                        ZipxFile.AppendFile(ZipxFiles.FORMATTING, root);
                    }
                }
            }
        }

        public void InitializeLocalProperties()
        {
            try
            {
                // Nothing is set when the act has no mark, which leaves
                // IsInitializedLocalProperties false; the finally closes the package on every
                // path, including exceptions, which propagate.
                if (ZipxFile.LegalAct.Mark != null)
                {
                    // The legislative body is matched by its genitive name in the settings; if
                    // none matches, one is built from the mark's nominative and genitive names so
                    // the act keeps its own values.
                    LegislativeBodyData legislativeBody = ConfigFile.GetLegislativeBodyDataByNameGenetive(ZipxFile.LegalAct.Mark.LegislativeBodyGenetive);

                    if (legislativeBody != null)
                    {
                        TempLegislativeBody = legislativeBody;
                    }
                    else
                    {
                        TempLegislativeBody = new LegislativeBodyData
                        {
                            NameNominative = ZipxFile.LegalAct.Mark.LegislativeBodyNominative,
                            NameGenitive = ZipxFile.LegalAct.Mark.LegislativeBodyGenetive
                        };
                    }

                    TempLegalActDate = ZipxFile.LegalAct.Mark.Date;
                    TempLegalActNumber = ZipxFile.LegalAct.Mark.Number;
                    TempLegalActStatus = ZipxFile.LegalAct.Mark.Status;
                    TempLegalActTitle = ZipxFile.LegalAct.Mark.Title;
                    TempLegalActType = ZipxFile.LegalAct.Mark.Type;
                    TempShowMetric = ZipxFile.LegalAct.Mark.ShowMetric;

                    if (ZipxConf == null)
                    {
                        ZipxConf = new ZipxConfiguration();
                    }

                    ZipxConf.LoadFromZipx(ZipxFile);

                    IsInitializedLocalProperties = true;
                }
            }
            finally
            {
                ZipxFile.Close(true);
            }
        }

        public void FixSpaces()
        {
            // Rewrites LegalAct.html in ProjectDir as UTF-8 with the cleaned text;
            // File.ReadAllText throws if the file is missing.
            var text = File.ReadAllText(
                TempHtmlFilePath, Encoding.UTF8);

            text = FixSpaces(text);

            File.WriteAllText(
                TempHtmlFilePath, text, Encoding.UTF8);
        }

        /// <summary>
        /// Replaces non-breaking spaces through VELVENEX_FixNbsp and trims both ends of the text.
        /// </summary>
        public string FixSpaces(string text)
        {
            var result = text;
            result = result.VELVENEX_FixNbsp();

            return result.Trim();
        }

        private void create(string originalFileName)
        {
            // Genitive and nominative names of the default legislative body, both empty when none
            // is configured; CreateLegalActMark receives the nominative before the genitive.
            string legislativeBodyData1Value = string.Empty;
            string legislativeBodyData2Value = string.Empty;

            LegislativeBodyData legislativeBody = ConfigFile.GetLegislativeBodyDataDefault();

            if (legislativeBody != null)
            {
                legislativeBodyData1Value = legislativeBody.NameGenitive;
                legislativeBodyData2Value = legislativeBody.NameNominative;
            }

            // getTempFileName also sets ProjectDir; a caller-given name gets a fresh folder under
            // the VELVENEX temp directory.
            OriginalFileName = originalFileName == null ? getTempFileName() : originalFileName;

            // Only a caller-given name reaches this point with ProjectDir still null.
            if (ProjectDir == null)
            {
                ProjectDir = Path.Combine(Path.Combine(Path.GetTempPath(), "VELVENEX"), string.Empty.GenerateId());
                Directory.CreateDirectory(ProjectDir);
            }
            // The new act starts as type ustawa with status Project, the current date and time, an
            // empty number and the title "w sprawie ", and the package is created for
            // OriginalFileName.
            ZipxFile = ZipxController.Create(
                LegalActController.CreateLegalActMark(
                    LegalActType.ustawa,
                    LegalActStatus.Project,
                    DateTime.Now,
                    string.Empty,
                    legislativeBodyData2Value,
                    legislativeBodyData1Value,
                    "w sprawie "),
                OriginalFileName);

            // Formatting is appended while the package is open, before Extract unpacks it and
            // InitializeLocalProperties closes it.
            InitializeDocumentFormatting();

            ZipxFile.Extract(ProjectDir);

            InitializeLocalProperties();
        }

        private string getTempFileName()
        {
            string directoryPath = Path.Combine(Path.GetTempPath(), "VELVENEX");

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            // Guid.ToString() gives the 36-character "D" form in lowercase. After upper-casing,
            // the folder is %TEMP%\VELVENEX\<ID> and the returned package path is
            // %TEMP%\VELVENEX\<ID>.zipx.
            string guid = Guid.NewGuid().ToString().Remove("{").Remove("}").ToUpper();

            // Directory for file
            ProjectDir = Path.Combine(directoryPath, guid);

            if (!Directory.Exists(ProjectDir))
            {
                Directory.CreateDirectory(ProjectDir);
            }

            // Path for file
            string fileName = guid + ".zipx";

            return Path.Combine(directoryPath, fileName);
        }

        public static void RemoveAllTempFiles()
        {
            try
            {
                // Clears the shared VELVENEX temp folder for every project, not just this one:
                // loose files go first, then each subfolder's files and the subfolder itself. Each
                // failure is skipped, so locked files and folders stay while the rest are still
                // removed.
                string tempPath = Path.Combine(Path.GetTempPath(), "VELVENEX");

                if (Directory.Exists(tempPath))
                {
                    removeFiles(tempPath);

                    foreach (string directory in Directory.GetDirectories(tempPath))
                    {
                        try
                        {
                            removeFiles(directory);

                            Directory.Delete(directory, true);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private static void removeFiles(string path)
        {
            // Deletes only the files directly in path, each in its own try, so one locked file
            // does not stop the others.
            foreach (string file in Directory.GetFiles(path))
            {
                try
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
                catch
                {
                }
            }
        }

        #endregion // Local Methods

        //********************************************************************

        #region IDisposable Members

        public void Dispose()
        {
            // Passes forceGC: true to Close and leaves ProjectDir and its files on disk.
            if (ZipxFile != null)
            {
                ZipxFile.Close(forceGC: true);
            }
        }

        #endregion
    }
}
