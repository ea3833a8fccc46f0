/*
 * Collects the package's naming rules in one place: extensions and file dialog filters, folder
 * names, shared ZipxFileInfo values for the standard entries, and helpers that build attachment
 * and content paths. GetInfo turns an internal path string back into a ZipxFileInfo, handing back
 * the shared instance for known names and a new one otherwise. Extension methods write single
 * entries to disk and test file names by extension or by the presence of the Word entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Solmeren.Common;
using System.Xml.Linq;
using Solmeren.Common.Xml;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Common;
namespace Solmeren.Zipx
{
    public static partial class ZipxFiles
    {
        /// <summary>
        /// ZipxController's conversion lists entries under this folder plus "/" and treats a source
        /// that has mark.xml there as already holding metadata, updating it instead of creating it.
        /// </summary>
        public const string PROPERTIES = "Properties";

        /// <summary>Zalecany tytuł okna dialogowego otwarcia pliku.</summary>
        public const string TITLE_OPEN = "Otwórz plik aktu prawnego";

        /// <summary>
        /// Filtr zapisu plików ZIP, ZIPX.
        /// </summary>
        public const string FILTER_SAVE = @"Plik VELVENEX Legislator (*.zipx)|*.zipx";
        /// <summary>
        /// Zalecany filtr przy otwieraniu plików.
        /// </summary>
        public const string FILTER_OPEN = @"Plik VELVENEX Legislator (*.zipx)|*.zipx|Plik VELVENEX XML  (*.lapx)|*.lapx";
        /// <summary>
        /// Zalecany filtr przy otwieraniu plików.
        /// </summary>
        public const string FILTER_OPEN_LAPX = @"Plik VELVENEX XML  (*.lapx)|*.lapx";
        /// <summary>
        /// Filtr do wszsytkich otwieranych plików.
        /// </summary>
        public const string FILTER_OPEN_ALL = @"Plik VELVENEX Legislator (*.zipx)|*.zipx|Plik VELVENEX XML  (*.lapx)|*.lapx|Plik ZIP NORDARIA (*.zip)|*.zip";
        /// <summary>
        /// Rozszerzenie ZIPX
        /// </summary>
        public const string EXT = @".zipx";
        /// <summary>
        /// Rozszerzenie ZIP
        /// </summary>
        public const string EXT_ZIP = @".zip";
        /// <summary>
        /// Stare, pobrane wczesniej z zewnątrz pliki zipx miały rozszerzenie lapx. Plików jeszcze nie usuwamy jeszcze czekając aktualizacji Edytora.
        /// </summary>
        public const string EXT_LAPX = @".lapx";

        /// <summary>
        /// Plik XML bez zmian w środowisku zipx/zip
        /// </summary>
        public const string EXT_XML = @".xml";
        public const string FILTER_EXT = @"*.zipx";

        #region Descriptions

        #region TrackingChanges

        /// <summary>
        /// The file goes into the tracking changes folder, so "x.dat" resolves to Path
        /// "TrackingChanges\x.dat".
        /// </summary>
        public static  ZipxFileInfo GetTrackingChangesFilePath(string fileName)
        {
            return new ZipxFileInfo(TRACKING_CHANGES, fileName);
        }

        public const string TRACKING_CHANGES = "TrackingChanges";        
        #endregion

        #region Content

        public const string CONTENT = "Content";

        /// <summary>Zwraca sciezkę pliku zawartości edycyjnej - Content/LegalAct.dat.
        /// <para>Folder definiowany w ZIPX.CONTENT.</para>
        /// </summary>
        /// <returns></returns>
        public static ZipxFileInfo GetContentFilePath(string fileName)
        {
            return new ZipxFileInfo(CONTENT, fileName);
        }

        /// <summary>
        /// For number "2" the entry is "Content\AttachmentData2.dat"; the number is inserted as
        /// given, without padding or checks.
        /// </summary>
        public static ZipxFileInfo GetContentAttachmentPath(string number)
        {            
            return new ZipxFileInfo(CONTENT, GetContentAttachmentFileName(number));
        }
        public static string GetContentAttachmentFileName(string number)
        {
            return string.Format("AttachmentData{0}.dat", number);

        }
        /// <summary>
        /// The attachment sits at the archive root, and a missing dot is added, so ("3", "pdf") and
        /// ("3", ".pdf") both give "Zalacznik3.pdf"; ext must not be null because StartsWith is
        /// called on it.
        /// </summary>
        public static ZipxFileInfo GetAttachmentPath(string number,string ext)
        {
            if (!ext.StartsWith(".")) ext = "." + ext;
            return new ZipxFileInfo("Zalacznik" + number + ext);
        }

        /// <summary>
        /// Extracting file to disc
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static bool ExtractFile(this IZipxFile zipx, ZipxFileInfo fileInfo, string dir)
        {
            // Resolves the info to its backslash-joined Path and delegates to the string overload.
            return ExtractFile(zipx, fileInfo.Path, dir);
        }

        /// <summary>
        /// Extracting file to disc
        /// </summary>
        /// <param name="internalPath"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static bool ExtractFile(this IZipxFile zipx, string internalPath, string dir)
        {
            // A null package or an entry GetFile does not return gives false, and nothing is
            // written.
            if (zipx.IsNotNull())
            {
                var file = zipx.GetFile(internalPath);
                if (file.IsNotNull())
                {
                    // Only the entry's own file name is kept, so "Content\LegalAct.dat" lands as
                    // dir\LegalAct.dat, and two entries with the same name in different folders
                    // would land on the same target.
                    string destinationPath = Path.Combine(dir, Path.GetFileName(internalPath));
                    // An existing target is deleted before the write, so an older file never
                    // survives under this name.
                    if (destinationPath.FileExists())
                        destinationPath.FileDelete();                    
                    file.ToFile(destinationPath);

                    return true;
                }                
            }            
            return false;
        }

        /// <summary>
        /// Extracting file to disc, different name
        /// </summary>
        /// <param name="internalPath"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool ExtractFileAs(this IZipxFile zipx, string internalPath, string filePath)
        {
            // Writes to the exact target path given, not into a folder, and does not delete an
            // existing file first.
            if (zipx.IsNotNull())
            {
                var file = zipx.GetFile(internalPath);
                if (file.IsNotNull())
                {
                    file.ToFile(filePath);
                    return true;
                }
            }
            return false;
        }        

        public static bool ExtractFileAs(this IZipxFile zipx, ZipxFileInfo internalPath, string filePath)
        {
            if (zipx.IsNotNull())
            {
                var file = zipx.GetFile(internalPath);
                if (file.IsNotNull())
                {
                    file.ToFile(filePath);
                    // Unlike the string overload, which returns true outright, this one returns
                    // what FileExistsAndIsNotEmpty reports for the written file.
                    return filePath.FileExistsAndIsNotEmpty();
                }
            }
            return false;

        }
        #endregion

        #region Std

        /// <summary>
        /// Entries at the archive root, with no folder, so their Path is the bare name.
        /// </summary>
        public static ZipxFileInfo XML = new ZipxFileInfo("akt.xml");

        public static ZipxFileInfo PDF = new ZipxFileInfo("akt.pdf");

        public static ZipxFileInfo VELVENEX_EDIT = new ZipxFileInfo("LegalAct.html");

        public static ZipxFileInfo PRINTABLE = new ZipxFileInfo("Printable.html");

        public static ZipxFileInfo METADATA = new ZipxFileInfo("metadane.xml");
        
        /// <summary>
        /// uzasadnienie.pdf
        /// </summary>
        public static ZipxFileInfo BINARY_JUSTIFICATION = new ZipxFileInfo("uzasadnienie.pdf");

        /// <summary>
        /// Entries in the Properties folder; their Path, such as "Properties\mark.xml", is what
        /// GetInfo's switch matches.
        /// </summary>
        public static ZipxFileInfo MARK = new ZipxFileInfo(PROPERTIES, "mark.xml");

        public static ZipxFileInfo SETTINGS = new ZipxFileInfo(PROPERTIES, "settings.xml");
        public static ZipxFileInfo EXTERNAL = new ZipxFileInfo(PROPERTIES, "external.xml");

        public static ZipxFileInfo INTERNAL = new ZipxFileInfo(PROPERTIES, "internal.xml");

        public static ZipxFileInfo FOOTNOTES = new ZipxFileInfo(PROPERTIES, "footnotes.xml");

        public static ZipxFileInfo AMENDMENTS = new ZipxFileInfo(PROPERTIES, "amendments.xml");

        public static ZipxFileInfo NOTES = new ZipxFileInfo(PROPERTIES, "notes.xml");

        public static ZipxFileInfo FORMATTING = new ZipxFileInfo(PROPERTIES, "formatting.xml");

        public static ZipxFileInfo LOCK = new ZipxFileInfo(PROPERTIES, "lock.xml");

        public static ZipxFileInfo REDACTION = new ZipxFileInfo(PROPERTIES, "Redaction.xml");

        public static ZipxFileInfo FILE_PROPERTIES = new ZipxFileInfo(PROPERTIES, "properties.xml");

        /// <summary>
        /// Uses the literal folder name, which equals TRACKING_CHANGES, so
        /// GetTrackingChangesFilePath("LegalAct.dat") has the same Path as this entry.
        /// </summary>
        public static ZipxFileInfo TRACKING_EDIT = new ZipxFileInfo("TrackingChanges", "LegalAct.dat");

        /// <summary>Plik pomocniczy (źródłowe LegalAct.dat).</summary>
        public static ZipxFileInfo TRACKING_XML = new ZipxFileInfo("TrackingChanges", "akt.xml");

        public static ZipxFileInfo MAIN_EDIT = new ZipxFileInfo("Content", "LegalAct.dat");

        public static ZipxFileInfo ORGIN_FILE = new ZipxFileInfo("Content", "Orgin.pdf");
        public static ZipxFileInfo WORD_EDIT = new ZipxFileInfo("Word", "akt.docx");

        #endregion

        #endregion

        #region More
        /// <summary>
        /// Matching is exact and case-sensitive on backslash paths, so "akt.xml" returns the shared
        /// XML instance but "AKT.XML" or "Properties/mark.xml" fall through. Entries left out of
        /// the switch, such as uzasadnienie.pdf or Content\Orgin.pdf, come back as new instances
        /// with an equal Path.
        /// </summary>
        public static ZipxFileInfo GetInfo(string internalPath)
        {
            switch (internalPath)
            {
                case "akt.xml":
                    return XML;

                case "akt.pdf":
                    return PDF;

                case "LegalAct.html":
                    return VELVENEX_EDIT;

                case "Printable.html":
                    return PRINTABLE;

                case "metadane.xml":
                    return METADATA;

                case @"Properties\mark.xml":
                    return MARK;

                case @"Properties\settings.xml":
                    return SETTINGS;

                case @"Properties\external.xml":
                    return EXTERNAL;

                case @"Properties\internal.xml":
                    return INTERNAL;

                case @"Properties\footnotes.xml":
                    return FOOTNOTES;

                case @"Properties\amendments.xml":
                    return AMENDMENTS;

                case @"Properties\notes.xml":
                    return NOTES;

                case @"Properties\formatting.xml":
                    return FORMATTING;

                case @"Properties\lock.xml":
                    return LOCK;

                case @"Properties\Redaction.xml":
                    return REDACTION;

                case @"Properties\properties.xml":
                    return FILE_PROPERTIES;

                case @"TrackingChanges\LegalAct.dat":
                    return TRACKING_EDIT;

                case @"TrackingChanges\akt.xml":
                    return TRACKING_XML;

                case @"Content\LegalAct.dat":
                    return MAIN_EDIT;

                case @"Word\akt.docx":
                    return WORD_EDIT;
            }

            // Only the first two segments are kept: "Content\a\b.dat" gives Folder "Content" and
            // FileName "a", with the rest dropped and SubFolder never set. A path without a
            // backslash becomes a bare file name.
            var subs = internalPath.Split(new char[] { '\\' });
            if (subs.Length > 1)
                return new ZipxFileInfo(subs[0], subs[1]);

            return new ZipxFileInfo(internalPath);
        }

        /// <summary>
        /// Sprawdza czy nazwa pliku ma rozszerzenie *.zipx.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsZipx(this string fileName)
        {
            // Both sides go through the same Remove("."), and EXT is already lower-case, so
            // "Act.ZIPX" matches while "Act.zip" and a name without an extension do not.
            var ext = Path.GetExtension(fileName).Remove(@".").Trim().ToLower();
            return ext == EXT.Remove(@".");
        }

        /// <summary>
        /// Sprawdza czy rozszerzenie pliku to zip.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsZip(this string fileName)
        {
            // Compares against ".zip" only, so a ".zipx" name does not count as a zip here.
            var ext = Path.GetExtension(fileName).Remove(@".").Trim().ToLower();
            return ext == EXT_ZIP.Remove(@".");
        }
        
        /// <summary>
        /// Sprawdza, czy plik jest plikiem ZIPX & posiada pliki z WORD.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsWordZipx(this string fileName)
        {
            // A missing file gives false without opening anything. Open(fileName) validates, so a
            // package that fails validation throws instead of returning false, and the using block
            // releases it once the Word entry is checked.
            if (fileName.FileExists())
            {
                using (var zipx = ZipxController.Open(fileName))
                {
                    return zipx.FileExists(ZipxFiles.WORD_EDIT);
                }
            }
            else
                return false;
        }
        #endregion
    }
    
}
