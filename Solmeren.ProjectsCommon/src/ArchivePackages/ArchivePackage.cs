/*
 * Builds and unpacks archive packages laid out as three top-level folders, named by the
 * MainDirectoriesName descriptions (Dokumenty, Metadane, Sprawy), and maps their contents to
 * ArchivePackageDocument objects. ExtractPackage unpacks an archive into a fresh GUID-named
 * working folder. CreateDocuments then walks those folders and registers one document per
 * top-level file or subfolder under a unique key. CreatePackage copies every registered document
 * into freshly emptied staging folders and archives them to the destination path, which for an
 * extracted package is the archive it came from. Dispose deletes the working folders, so it
 * belongs after CreatePackage or Close.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Ionic.Zip;

#endregion

namespace Solmeren.ProjectsCommon.ArchivePackages
{
    /// <summary>
    /// The working folder path is computed in the constructors, and the document dictionary is
    /// filled either by extraction or by AddDocument.
    /// </summary>
    public class ArchivePackage : IDisposable
    {
        #region Constants

        /// <summary>
        /// Each member's Description text is the folder name used inside the package.
        /// ArchivePackageDocument.SetName rejects any document name equal to one of them.
        /// </summary>
        public enum MainDirectoriesName
        {
            [Description("Dokumenty")]
            Files,
            [Description("Metadane")]
            Metadata,
            [Description("Sprawy")]
            Action
        }

        #endregion

        #region Fields

        /// <summary>
        /// CreatePackage and Close archive to this path. ExtractPackage sets it to the source
        /// archive, so saving targets that same path.
        /// </summary>
        private FileInfo destinationPath;
        /// <summary>
        /// The constructors only compute this path and do not create the folder on disk.
        /// </summary>
        private DirectoryInfo tmpPath;
        /// <summary>
        /// Stays null until CreatePackage moves an existing working folder aside; Dispose deletes
        /// it once it is set.
        /// </summary>
        private DirectoryInfo sourcePath;
        private Dictionary<MainDirectoriesName, List<FileInfo>> dic;
        /// <summary>
        /// Documents stored by key; a key is the document name, with a counter suffix for
        /// duplicates.
        /// </summary>
        private Dictionary<string, ArchivePackageDocument> docs;

        #endregion

        #region Properties

        public DirectoryInfo TmpPath { get { return tmpPath; } }
        /// <summary>
        /// Absolute paths of the three folders under tmpPath. It must be rebuilt whenever tmpPath
        /// changes, because every copy method resolves its target through it.
        /// </summary>
        internal Dictionary<MainDirectoriesName, DirectoryInfo> PathDic { get; private set; }

        #endregion

        /// <summary>
        /// Goes through the private constructor, so the working folder lands under the system temp
        /// path.
        /// </summary>
        public ArchivePackage( string destinationPath )
            : this()
        {
            this.destinationPath = new FileInfo(destinationPath);
        }

        /// <summary>
        /// Next suffix for duplicate document names; it is shared across all names and never reset.
        /// </summary>
        private int counter = 1;

        /// <summary>
        /// Places the working folder in a new GUID folder under postbox inside tempFolder, instead
        /// of under the system temp path.
        /// </summary>
        public ArchivePackage( string destinationPath,string tempFolder)
        {
            this.tmpPath = new DirectoryInfo(Path.Combine(Path.Combine(tempFolder, "postbox"), Guid.NewGuid().ToString()));
            this.destinationPath = new FileInfo(destinationPath);
            this.InitialiseDictionary();
            this.CreatePathDictionary();
        }

        /// <summary>
        /// The working folder is postbox plus a new GUID under the system temp path, so two
        /// packages never share one.
        /// </summary>
        private  ArchivePackage()
        {
            this.tmpPath = new DirectoryInfo(
                                Path.Combine(
                                    Path.Combine(Path.GetTempPath(), "postbox"), Guid.NewGuid().ToString()));
            this.InitialiseDictionary();
            this.CreatePathDictionary();
        }

        private void InitialiseDictionary()
        {
            this.docs = new Dictionary<string, ArchivePackageDocument>();
            this.dic = new Dictionary<MainDirectoriesName, List<FileInfo>>();
            this.dic.Add(MainDirectoriesName.Files, new List<FileInfo>());
            this.dic.Add(MainDirectoriesName.Metadata, new List<FileInfo>());
            this.dic.Add(MainDirectoriesName.Action, new List<FileInfo>());
        }

        /// <summary>
        /// Needs tmpPath already set. CreatePackage calls it again after replacing tmpPath.
        /// </summary>
        private void CreatePathDictionary()
        {
            this.PathDic = new Dictionary<MainDirectoriesName, DirectoryInfo>();
            this.PathDic.Add(MainDirectoriesName.Files, 
                new DirectoryInfo(Path.Combine(tmpPath.FullName,MainDirectoriesName.Files.GetDescription()))); 
            this.PathDic.Add(MainDirectoriesName.Action,
                new DirectoryInfo(Path.Combine(tmpPath.FullName, MainDirectoriesName.Action.GetDescription())));
            this.PathDic.Add(MainDirectoriesName.Metadata,
                new DirectoryInfo(Path.Combine(tmpPath.FullName, MainDirectoriesName.Metadata.GetDescription())));
        }

        /// <summary>
        /// Returns null for an unknown key. A duplicate name can only be reached under its suffixed
        /// key, such as "a1".
        /// </summary>
        public ArchivePackageDocument GetDocument( string key )
        {
            return this.docs.ContainsKey(key) ? this.docs[key] : null;
        }

        /// <summary>
        /// The source archive doubles as the destination. CreateDocuments runs only after
        /// extraction has filled the folders.
        /// </summary>
        public static ArchivePackage ExtractPackage( string sourceFilePath )
        {
            ArchivePackage package = new ArchivePackage(sourceFilePath);
            ArchiveHelper.ExtractArchive(sourceFilePath, package.tmpPath.FullName);
            package.CreateDocuments();

            return package;
        }

        /// <summary>
        /// Works like the one-argument overload, except the working folder lives under tempFolder.
        /// </summary>
        public static ArchivePackage ExtractPackage( string sourceFilePath, string tempFolder )
        {
            ArchivePackage package = new ArchivePackage(sourceFilePath,tempFolder);
            ArchiveHelper.ExtractArchive(sourceFilePath, package.tmpPath.FullName);
            package.CreateDocuments();

            return package;
        }

        /// <summary>
        /// One shared action file goes to every document. Each top-level file in Dokumenty becomes
        /// its own document, and each subfolder becomes one document holding all its files.
        /// </summary>
        protected void CreateDocuments()
        {
            string actionFile = string.Empty;
            // Takes only the first file that GetFiles returns; an empty folder leaves actionFile
            // empty, so the documents get no action. GetFiles throws on a missing directory, so
            // the extracted archive needs both Sprawy and Dokumenty.
            foreach( FileInfo f in this.PathDic[ MainDirectoriesName.Action ].GetFiles() )
            {
                actionFile = f.FullName;
                break;
            }
            // Each file's metadata must sit in Metadane under the file's full name plus the Xml
            // format description. The document constructor throws if that file is absent.
            foreach (FileInfo f in this.PathDic[MainDirectoriesName.Files].GetFiles())
            {
                    List<string> files = new List<string>();
                    List<string> metadata = new List<string>();
                    files.Add(f.FullName);
                    metadata.Add(string.Format("{0}{1}", 
                                                        Path.Combine(this.PathDic[MainDirectoriesName.Metadata].FullName, f.Name),
                                                        FileFormats.Xml.GetDescription()));
                    // Strips the extension text, so "report.pdf" becomes "report"; a file without
                    // an extension keeps its whole name.
                    string docName = string.IsNullOrEmpty(f.Extension) ? f.Name : f.Name.Replace(f.Extension, "");
                    ArchivePackageDocument doc = new ArchivePackageDocument(docName, metadata, actionFile, files);
                    this.AddDocument(doc);
            }
            // Subfolders give multi-file documents. A subfolder with no files, or with no matching
            // metadata files, makes the document constructor throw on the empty list.
            foreach( DirectoryInfo d in this.PathDic [ MainDirectoriesName.Files ].GetDirectories() )
            {
                List<string> files = new List<string>();
                List<string> metadata = new List<string>();
                string docName = d.Name;
                if( d.Exists )
                {
                    foreach( FileInfo f in d.GetFiles() )
                        files.Add( f.FullName );
                }
                // Finds the metadata folder by replacing the Dokumenty folder name in the path, so
                // a path ending Dokumenty/case1 maps to Metadane/case1.
                DirectoryInfo md = new DirectoryInfo(d.FullName.Replace(MainDirectoriesName.Files.GetDescription(),
                                MainDirectoriesName.Metadata.GetDescription()));
                if( md.Exists )
                {
                    foreach( FileInfo f in md.GetFiles() )
                        metadata.Add( f.FullName );
                }
                ArchivePackageDocument doc = new ArchivePackageDocument(docName, metadata, actionFile, files);
                this.AddDocument(doc);
            }
        }

        /// <summary>
        /// Never overwrites an entry: a second "a" is stored as "a1", and a later duplicate of any
        /// name takes the next counter value, such as "b2".
        /// </summary>
        public void AddDocument( ArchivePackageDocument doc )
        {
            if( this.docs.ContainsKey( doc.Name ) )
            {
                this.docs.Add(doc.Name+(this.counter++), doc);
                return;
            }
            this.docs.Add( doc.Name , doc );
        }

        /// <summary>
        /// Files left from an extraction are the documents' sources, so the package is then staged
        /// in a new folder beside them, and Dispose removes both.
        /// </summary>
        public virtual void CreatePackage()
        {
            // True only on the first CreatePackage after an extraction. PathDic is rebuilt so the
            // copies land in the new folder, while each document's FileInfo objects still read
            // from the extracted one.
            if( this.tmpPath.Exists && this.sourcePath == null )
            {
                this.sourcePath = this.tmpPath;
                this.tmpPath = new DirectoryInfo(Path.Combine(this.sourcePath.Parent.FullName, Guid.NewGuid().ToString()));
                this.CreatePathDictionary();
            }
            // Deletes and recreates the three folders, so every call starts from empty staging
            // folders.
            this.CreateDirectories();
            foreach( KeyValuePair< string , ArchivePackageDocument > kvp in this.docs )
            {
                string key = kvp.Key;
                ArchivePackageDocument doc = kvp.Value;
                // The dictionary key, not doc.Name, names each copied output, so documents with
                // duplicate names stay apart.
                this.AddDocumentFiles( key , doc );
                this.AddMetadataFiles( key, doc);
                this.AddActionFiles(key, doc);
            }
            ArchiveHelper.CreateArchive( destinationPath.FullName, tmpPath.FullName, true);
        }

        /// <summary>
        /// Copies the action file into Sprawy, named as the key plus the Xml format description.
        /// Documents share one source file, so Sprawy gets one copy per key.
        /// </summary>
        private void AddActionFiles( string name, ArchivePackageDocument doc )
        {
            if( doc.Action != null && doc.Action.Exists )
            {
                FileInfo fi =
                    new FileInfo(Path.Combine(PathDic[MainDirectoriesName.Action].FullName,
                                              name + FileFormats.Xml.GetDescription()));
                doc.Action.CopyTo(fi.FullName, true);
            }
        }

        /// <summary>
        /// A single metadata file goes straight into Metadane, while several go into a subfolder
        /// named by the key. Each copy keeps its own name, and the Xml format description is
        /// appended in two cases. The first is when the extension lacks the Xml category. The
        /// second is when the extension has it, the description is not already doubled in the name,
        /// and the name has only one extension.
        /// </summary>
        private void AddMetadataFiles( string name, ArchivePackageDocument doc )
        {
            DirectoryInfo dir = this.PathDic[ MainDirectoriesName.Metadata ];
            if( doc.Metadata.Count > 1 )
            {
                dir = new DirectoryInfo(Path.Combine(this.PathDic[MainDirectoriesName.Metadata].FullName, name));
                if( !dir.Exists )
                    dir.Create();
            }
            foreach( FileInfo f in doc.Metadata )
            {
                if( f.Exists )
                {
                    string docname = f.Name;
                    if( !Path.GetExtension( docname).ToLower().Contains( FileFormats.Xml.GetCategory()))
                        docname += FileFormats.Xml.GetDescription();
                    else if( !docname.ToLower().Contains(FileFormats.Xml.GetDescription() + FileFormats.Xml.GetDescription()))
                    {
                        string withOutEx = Path.GetFileNameWithoutExtension( docname);
                        if( string.IsNullOrEmpty( Path.GetExtension( withOutEx)))
                            docname += FileFormats.Xml.GetDescription();
                    }
                    FileInfo mt =
                        new FileInfo(Path.Combine(dir.FullName,
                                                  docname ));
                    f.CopyTo(mt.FullName, true);
                }
            }
        }

        private void AddDocumentFiles( string name, ArchivePackageDocument doc )
        {
            FileInfo fi = null;
            // A single file is copied into Dokumenty as the key plus its original extension, so
            // key "report" and file "x.pdf" give "report.pdf". Any other count, including zero,
            // yields a subfolder named by the key that holds the files under their own names.
            if( doc.Files.Count == 1 )
            {
                fi = new FileInfo( Path.Combine( PathDic[ MainDirectoriesName.Files ].FullName , string.Format("{0}{1}" , name , doc.Files[0].Extension) ));
                if (doc.Files[0].Exists)
                {
                    doc.Files[0].CopyTo( fi.FullName , true );
                    name = fi.Name;
                }
            }
            else
            {
                DirectoryInfo dir =
                    new DirectoryInfo(Path.Combine(this.PathDic[MainDirectoriesName.Files].FullName, name));
                if (!dir.Exists)
                    dir.Create();
                foreach (FileInfo f in doc.Files)
                {
                    if (f.Exists)
                    {
                        fi = new FileInfo(Path.Combine(dir.FullName, f.Name));
                        f.CopyTo(fi.FullName, true);
                    }
                }
            }
        }

        /// <summary>
        /// Covers every MainDirectoriesName member, and deleting first removes files left by an
        /// earlier run.
        /// </summary>
        private void CreateDirectories()
        {
            foreach( MainDirectoriesName dn in Enum.GetValues(typeof(MainDirectoriesName)) )
            {
                DirectoryInfo dir = new DirectoryInfo(Path.Combine(tmpPath.FullName, dn.GetDescription()));
                if( dir.Exists )
                {
                    dir.Delete( true );
                }
                dir.Create();
            }
        }

        /// <summary>
        /// Saving archives tmpPath as it stands without copying the documents, so any staging must
        /// already be done. The folders are deleted either way.
        /// </summary>
        public void Close( bool save )
        {
            if( save )
            {
                ArchiveHelper.CreateArchive( destinationPath.FullName , tmpPath.FullName , true );
            }
            this.Dispose();
        }


        /// <summary>
        /// Deletes the working folder first and then the extracted one. Every exception is
        /// discarded, and one raised by the first delete skips the second.
        /// </summary>
        public virtual void Dispose()
        {
            try
            {
                this.tmpPath.Delete(true);
                if( this.sourcePath != null )
                    this.sourcePath.Delete(true);
            }
            catch{}
        }
    }

    /// <summary>
    /// A named document made of content files, metadata files and an optional action XML, each one
    /// resolved to an existing file when constructed.
    /// </summary>
    public class ArchivePackageDocument
    {
        public string Name { get; private set; }
        public List<FileInfo> Metadata { get; private set; }
        public FileInfo Action { get; private set; }
        public List<FileInfo> Files { get; private set; }

        /// <summary>
        /// Every step validates and may throw, so a document only comes into being when its name is
        /// allowed and all of its paths exist.
        /// </summary>
        public ArchivePackageDocument( string name , List<string> metadata , string action, List<string> files)
        {
            this.Name = SetName( name );
            Metadata = SetFiles( metadata );
            Action = SetXmlFile( action );
            Files = SetFiles( files );
        }

        /// <summary>
        /// A null list gives null and an empty list throws. Each path goes through SetFileInfo,
        /// which throws for a missing file.
        /// </summary>
        private List<FileInfo> SetFiles( List<string> files )
        {
            if( files != null)
            {
                if( files.Count == 0 )
                    throw new Exception("Dokument musi posiadać przynajmniej jeden plik");

                List<FileInfo> fiList = new List<FileInfo>();
                foreach( string s in files )
                {
                    FileInfo fi = SetFileInfo(s);
                    if( fi.Exists )
                        fiList.Add( fi );
                }
                return fiList;
            }
            return null;
        }

        /// <summary>
        /// An empty path gives null. Otherwise the file must exist and load as an XML element, and
        /// any load failure is rethrown with the path in the message.
        /// </summary>
        private FileInfo SetXmlFile( string path )
        {
            if( !string.IsNullOrEmpty( path ) )
            {
                FileInfo xmlFile = this.SetFileInfo( path );
                try
                {
                    XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                    using( XmlReader reader = XmlReader.Create( path, settings ) )
                    {
                        XElement element = XElement.Load(reader);
                    }
                }
                catch( Exception ex )
                {
                    throw new Exception(string.Format("Podany plik: \"{0}\" jest nieprawidłowo sformatowany",path),ex.InnerException);
                }
                return xmlFile;
            }
            return null;
        }

        /// <summary>
        /// A null or empty path gives null; any other path must exist.
        /// </summary>
        private FileInfo SetFileInfo(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                FileInfo fi = new FileInfo(path);
                if (!fi.Exists)
                    throw new Exception(string.Format("Podany plik \"{0}\" nie istnieje",path));
                return fi;
            }
            return null;
        }

        private string SetName(string name)
        {
            // Removes the listed separator and wildcard characters, so "a/b:c" becomes "abc".
            name = name.Replace("\\", "").Replace("/", "").Replace("*", "").Replace("?", "").Replace(":", "").Replace("=", "").Replace(";", "").Replace(",", "");
            // Names equal to one of the package's own folder names are refused.
            if (name == ArchivePackage.MainDirectoriesName.Action.GetDescription()
                || name == ArchivePackage.MainDirectoriesName.Files.GetDescription()
                || name == ArchivePackage.MainDirectoriesName.Metadata.GetDescription())
                throw new Exception("Niedozwolona nazwa pliku!");
            return name;
        }

    }
}
