/*
 * Reads and writes one XML settings file per user, plus a log file, kept in a folder taken from
 * CustomDirectory or from the local application data folder, which is created when first needed.
 * Most kinds of settings follow one pattern: a parameterless Get, Set or Remove calls the overload
 * that takes a path, passing DEFAULT_FILE_PATH. That overload builds a new data object and hands
 * the work to its Load, LoadAll, Save or RemoveAll. Institution and legislative body lists are
 * cached in static fields on first read and reloaded only by RefreshStaticDictionaries; lookup
 * methods read the file again, without caching, when the cached list is empty. The class also
 * works out a support status from the license code and the entry executable's build time, copies
 * settings to a shared or startup folder, and sends error logging to a file and, if configured, to
 * DbLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.IO;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Configuration.Export;
using VELVENEX.Configuration.ConfigFileElements;
using Solmeren.ProjectsCommon.VELVENEX;

namespace VELVENEX.Configuration
{
    /// <summary>
    /// Klasa umożliwiająca dostęp do pliku konfiguracyjnego
    /// </summary>
    public static class ConfigFile
    {
        public const string CHECK_UPDATE = "CheckUpdate.xml";

        /// <summary>
        /// Backing field for the legislative body cache. Null means not loaded yet, while an empty
        /// list means loaded with nothing found, which the lookup methods treat as a cue to read
        /// the file again.
        /// </summary>
        private static List<LegislativeBodyData> _LegislativeBodyList = null;

        public static List<LegislativeBodyData> LegislativeBodyList
        {
            get
            {
                // Only a null field triggers the load. Once assigned, even an empty list is
                // returned as it is until RefreshStaticDictionaries or the private setter replaces
                // it.
                if (_LegislativeBodyList.IsNull())
                {
                    _LegislativeBodyList = GetLegislativeBodyDataList();
                }

                return _LegislativeBodyList;
            }
            private set
            {
                _LegislativeBodyList = value;
            }
        }


        /// <summary>
        /// Backing field for the institution cache, filled by the getter below on first use. If
        /// GetInstitutionDataList throws there, the field stays null and the exception reaches
        /// whoever read the property.
        /// </summary>
        private static List<InstitutionData> _InstitutionList = null;

        public static List<InstitutionData> InstitutionList
        {
            get
            {
                if (_InstitutionList.IsNull())
                {
                    _InstitutionList = GetInstitutionDataList();
                }

                return _InstitutionList;
            }
            private set
            {
                _InstitutionList = value;
            }
        }

        /// <summary>
        /// Rereads both lists from the default file and replaces the caches. The Set and Remove
        /// methods in this class do not reassign these lists, so call this after changing entries
        /// if later lookups must see the change.
        /// </summary>
        public static void RefreshStaticDictionaries()
        {
            LegislativeBodyList = GetLegislativeBodyDataList();
            InstitutionList = GetInstitutionDataList();
        }



        /// <summary>
        /// Zwraca katalog konfiguracji domyślny dla użytkownika zalogowanego na danej maszynie
        /// </summary>
        public static string DEFAULT_DIRECTORY
        {
            // The folder is resolved on every read, so a CustomDirectory assigned later takes
            // effect on the next access. A missing folder is created, so every path property built
            // on this one also creates the directory as a side effect.
            get
            {
                string directory = string.Empty;
                // A null or empty CustomDirectory counts as unset; with no custom folder and
                // DEFAULT_DIRECTORY_NAME "VELVENEX", the result is the local application data
                // folder joined with "VELVENEX".
                if (!string.IsNullOrEmpty(CustomDirectory))
                {
                    directory = CustomDirectory;
                }
                else
                {
                    directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), DEFAULT_DIRECTORY_NAME);
                }

                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                return directory;
            }
        }

        public static string DEFAULT_TEMP_DIRECTORY
        {
            get
            {
                // Uses the same folder name under the system temporary folder, ignores
                // CustomDirectory, and creates the folder whenever it is absent.
                string directory = Path.Combine(Path.GetTempPath(), DEFAULT_DIRECTORY_NAME);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                return directory;
            }
        }

        /// <summary>
        /// A non-empty value replaces the per-user folder for the settings file, the log file and
        /// every other path derived from DEFAULT_DIRECTORY.
        /// </summary>
        public static string CustomDirectory { get; set; }

        /// <summary>
        /// Zwraca ścieżkę do domyślnego pliku konfiguracyjnego
        /// </summary>
        public static string DEFAULT_FILE_PATH
        {
            // Both file paths join the folder with the public, writable name fields declared near
            // the end of the class, so assigning DEFAULT_FILE_NAME or DEFAULT_LOG_FILE_NAME
            // redirects every default-path overload here.
            get
            {
                return Path.Combine(DEFAULT_DIRECTORY, DEFAULT_FILE_NAME);
            }
        }

        public static string DEFAULT_LOG_FILE_PATH
        {
            get
            {
                return Path.Combine(DEFAULT_DIRECTORY, DEFAULT_LOG_FILE_NAME);
            }
        }

        /// <summary>
        /// Deletes the PdfOptions and DocxOptions sections from the default settings file and saves
        /// it back. The file is saved even when neither section was present. Any failure, such as a
        /// missing file or XML that does not parse, is swallowed and the file is left as it was.
        /// </summary>
        public static void RemoveOldSettings()
        {
            try
            {
                XElement root = XElement.Load(DEFAULT_FILE_PATH);
                // The null checks below guard the removal in case VELVENEX_GetElement returns
                // nothing even after VELVENEX_HasElement reported the element.
                if (root.VELVENEX_HasElement("PdfOptions"))
                {
                    var elPdfOptions = root.VELVENEX_GetElement("PdfOptions");
                    if (elPdfOptions != null) 
                        elPdfOptions.Remove();
                }
                if (root.VELVENEX_HasElement("DocxOptions"))
                {
                    var elDocxOptions = root.VELVENEX_GetElement("DocxOptions");
                    if (elDocxOptions != null) 
                        elDocxOptions.Remove();
                }
                root.Save(DEFAULT_FILE_PATH);
            }
            catch { }
        }

        public static AutoLoginData GetAutoLoginData()
        {
            return GetAutoLoginData(DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// Load's result is cast with as, so a null result or one of another type gives the caller
        /// null; the same holds for every Load-based getter in this class.
        /// </summary>
        public static AutoLoginData GetAutoLoginData(string configFilePath)
        {
            return new AutoLoginData().Load(configFilePath) as AutoLoginData;
        }
        /// <summary>
        /// Writing to the given path, and how the data merges with what the file already holds, is
        /// left to AutoLoginData.Save.
        /// </summary>
        public static void SetAutoLoginData(string configFilePath, AutoLoginData autoLoginData)
        {
            autoLoginData.Save( configFilePath);
        }
        public static void SetAutoLoginData(AutoLoginData autoLoginData)
        {
            autoLoginData.Save(DEFAULT_FILE_PATH);
        }

        public static ProxyData GetProxyData()
        {
            return GetProxyData(DEFAULT_FILE_PATH);
        }
        public static ProxyData GetProxyData(string configFilePath)
        {
            return new ProxyData().Load(configFilePath) as ProxyData;
        }
        public static void SetProxyData(ProxyData proxyData)
        {
            proxyData.Save(DEFAULT_FILE_PATH);
        }
        public static void SetProxyData(string configFilePath, ProxyData proxyData)
        {
            proxyData.Save(configFilePath);
        }

        /// <summary>
        /// Matches trimmed institution names with current-culture lower-casing and returns the
        /// first match or null; for example " Central Office " matches a stored "central office".
        /// When the cache is empty the file is read again, but that result is not stored in the
        /// cache.
        /// </summary>
        public static InstitutionData GetInstitutionDataByName(string name)
        {
            List<InstitutionData> idls = InstitutionList;
            if (idls.Count == 0)
            { idls = GetInstitutionDataList(); }

            var idq = idls.Where(xe => xe.InstitutionName.ToLower().Trim() == name.ToLower().Trim());
            if (idq.Count() > 0)
            {
                return idq.First();
            }
            return null;
        }

        /// <summary>
        /// Returns the first institution with exactly this id, or null. Ids are not checked for
        /// uniqueness, so duplicates resolve to the earliest entry in list order.
        /// </summary>
        public static InstitutionData GetInstitutionDataById(int institutionId)
        {
            List<InstitutionData> idls = InstitutionList;
            if (idls.Count == 0)
            { idls = GetInstitutionDataList(); }

            var idq = idls.Where(xe => xe.InstitutionId == institutionId);
            if (idq.Count() > 0)
            {
                return idq.First();
            }
            return null;
        }

        /// <summary>
        /// Prefers the first entry flagged IsMain, then falls back to the first entry of any kind.
        /// Returns null when the list is still empty after the file is reread, or when the cache is
        /// null.
        /// </summary>
        public static InstitutionData GetInstitutionDataFirst()
        {
            List<InstitutionData> idls = InstitutionList;
            if (idls != null)
            {
                if (idls.Count == 0)
                {
                    idls = GetInstitutionDataList();
                }
                var idq = idls.Where(xe => xe.IsMain);
                if (idq.Count() > 0)
                {
                    return idq.First();
                }

                if (idls.Count() > 0)
                {
                    return idls.First();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the largest InstitutionId, or 0 when there are no institutions. For ids 1, 4 and
        /// 2 the result is 4; for ids -3 and -1 it is -1, not 0.
        /// </summary>
        public static int GetInstitutionDataMaxId()
        {
            List<InstitutionData> idls = InstitutionList;
            if (idls.Count == 0)
            { idls = GetInstitutionDataList(); }

            if (idls.Count > 0)
            {
                return idls.Max(n => n.InstitutionId);
            }
            return 0;
        }

        /// <summary>
        /// Makes the same choice as GetInstitutionDataFirst: the IsMain entry if there is one,
        /// otherwise the first entry, otherwise null. A null cache triggers a reread, and a null
        /// reread result returns null at once.
        /// </summary>
        public static InstitutionData GetMainInstitutionData()
        {
            List<InstitutionData> idls = InstitutionList;
            if (idls.IsNull())
            {
                idls = GetInstitutionDataList();
                if (idls.IsNull()) return null;
            }

            if (idls.Count() == 0)
            { idls = GetInstitutionDataList(); }

            InstitutionData main = idls.Where(x => x.IsMain).FirstOrDefault();
            if (main.IsNotNull()) return main;
            return idls.FirstOrDefault();
        }

        public static InstitutionData[] GetInstitutionData()
        {
            return GetInstitutionData(DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// LoadAll is asked for every institution entry in the file; a result that is not an
        /// InstitutionData array becomes null.
        /// </summary>
        public static InstitutionData[] GetInstitutionData(string configFilePath)
        {
            return new InstitutionData().LoadAll(configFilePath) as InstitutionData[];
        }
        /// <summary>
        /// The default-path wrapper lets exceptions from LoadAll reach the caller and turns a null
        /// or empty array into an empty list. The path overload below logs exceptions and returns
        /// null instead, so callers of the two must handle different failure results.
        /// </summary>
        public static List<InstitutionData> GetInstitutionDataList()
        {
            List<InstitutionData> list = new List<InstitutionData>();
            InstitutionData[] ar = GetInstitutionData();
            if (ar != null && ar.Length > 0)
                list.AddRange(ar);
            return list;
        }
        public static List<InstitutionData> GetInstitutionDataList(string configFilePath)
        {
            List<InstitutionData> list = new List<InstitutionData>();
            try
            {
                InstitutionData[] ar = GetInstitutionData(configFilePath);
                if (ar != null && ar.Length > 0)
                    list.AddRange(ar);
            }
            catch (Exception ex)
            {
                // LogException itself loads the administrative settings from the default file to
                // decide whether to write to the database log as well.
                LogException(ex);
                return null;
            }
            return list;
        }

        public static void SetInstitutionData(InstitutionData institutionData)
        {
            institutionData.Save(DEFAULT_FILE_PATH);
        }
        public static void SetInstitutionData(string configFilePath, InstitutionData institutionData)
        {
            institutionData.Save(configFilePath);
        }
        /// <summary>
        /// Removes every institution entry from the given file; the cached InstitutionList still
        /// holds them until RefreshStaticDictionaries runs.
        /// </summary>
        public static void RemoveInstitutionData(string configFilePath)
        {
            new InstitutionData().RemoveAll(configFilePath);
        }
        public static void RemoveInstitutionData()
        {
            new InstitutionData().RemoveAll(DEFAULT_FILE_PATH);
        }


        /// <summary>
        /// Matches by exact, case-sensitive equality of NameNominative with the mark's Nominative
        /// and returns the first match or null. A null mark returns null without touching the list.
        /// </summary>
        public static LegislativeBodyData GetLegislativeBodyDataByMark(MarkLegislativeBody markBody)
        {
            List<LegislativeBodyData> idls = LegislativeBodyList;
            if (idls.IsNotNull() && markBody.IsNotNull())
            {
                if (idls.Count == 0)
                { idls = GetLegislativeBodyDataList(); }

                var ldq = idls.Where(x => x.NameNominative == markBody.Nominative);

                return ldq.FirstOrDefault();
            }
            return null;
        }
        /// <summary>
        /// Picks the default body in three steps: an entry flagged IsDefault; otherwise the first
        /// IsBelongToUs entry with both genitive and nominative names filled; otherwise the first
        /// entry with both names filled. A list holding only one unflagged entry with an empty
        /// genitive name gives null.
        /// </summary>
        public static LegislativeBodyData GetLegislativeBodyDataDefault()
        {
            List<LegislativeBodyData> idls = LegislativeBodyList;
            if (idls != null)
            {
                if (idls.Count == 0)
                { idls = GetLegislativeBodyDataList(); }

                var ld = idls.Where(x => x.IsDefault).FirstOrDefault();
                if (ld.IsNull())
                { ld = idls.Where(x => x.IsBelongToUs && x.NameGenitive.IsNotNullOrEmpty() && x.NameNominative.IsNotNullOrEmpty()).FirstOrDefault(); }
                if (ld.IsNull())
                { ld = idls.Where(x => x.NameGenitive.IsNotNullOrEmpty() && x.NameNominative.IsNotNullOrEmpty()).FirstOrDefault(); }
                return ld;
            }
            return null;
        }
        public static LegislativeBodyData GetLegislativeBodyDataByName(string nameNominative)
        {
            // Turning null into an empty string keeps the comparison from throwing. Entries with a
            // null nominative name are skipped, so an empty argument matches only names that are
            // empty or whitespace.
            if (nameNominative.IsNull()) 
                nameNominative = string.Empty;

            List<LegislativeBodyData> idls = LegislativeBodyList;
            if (idls.Count == 0)
            {
                idls = GetLegislativeBodyDataList();
            }

            // Trimmed, lower-cased comparison, so "City Council " matches a stored "city council";
            // the first match in list order wins.
            var ldq = idls.Where(x => x.IsNotNull() && x.NameNominative.IsNotNull() && x.NameNominative.ToLower().Trim() == nameNominative.ToLower().Trim());

            return ldq.FirstOrDefault();
        }
        /// <summary>
        /// Same lookup as GetLegislativeBodyDataByName, compared on the genitive form instead.
        /// </summary>
        public static LegislativeBodyData GetLegislativeBodyDataByNameGenetive(string nameGenetive)
        {
            if (nameGenetive.IsNull())
                nameGenetive = string.Empty;

            List<LegislativeBodyData> idls = LegislativeBodyList;
            if (idls.Count == 0)
            {
                idls = GetLegislativeBodyDataList();
            }

            var ldq = idls.Where(x => x.IsNotNull() && x.NameGenitive.IsNotNull() && x.NameGenitive.ToLower().Trim() == nameGenetive.ToLower().Trim());

            return ldq.FirstOrDefault();
        }
        /// <summary>
        /// Returns the first entry with both name forms filled, or null when none has both.
        /// </summary>
        public static LegislativeBodyData GetLegislativeBodyDataFirst()
        {
            List<LegislativeBodyData> idls = LegislativeBodyList;
            if (idls.Count == 0)
            { idls = GetLegislativeBodyDataList(); }

            var ldq = idls.Where(xe => xe.NameGenitive.IsNotNullOrEmpty() && xe.NameNominative.IsNotNullOrEmpty());
            if (ldq.Count() > 0)
            {
                return ldq.First();
            }
            return null;
        }
        public static LegislativeBodyData[] GetLegislativeBodyData()
        {
            return GetLegislativeBodyData(DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// This path overload catches and logs load failures and returns null, which
        /// GetLegislativeBodyDataList turns into an empty list.
        /// </summary>
        public static LegislativeBodyData[] GetLegislativeBodyData(string configFilePath)
        {
            try
            {
                return new LegislativeBodyData().LoadAll(configFilePath) as LegislativeBodyData[];
            }
            catch (Exception ex) { ConfigFile.LogException(ex); }
            return null;
        }
        /// <summary>
        /// Load failures therefore show up as an empty list, not an exception, and the
        /// LegislativeBodyList getter caches that empty list.
        /// </summary>
        public static List<LegislativeBodyData> GetLegislativeBodyDataList()
        {
            List<LegislativeBodyData> list = new List<LegislativeBodyData>();
            LegislativeBodyData[] ar = GetLegislativeBodyData();
            if (ar != null && ar.Length > 0)
                list.AddRange(ar);
            return list;
        }
        public static void SetLegislativeBodyData(LegislativeBodyData legislativeBodyData)
        {
            legislativeBodyData.Save(DEFAULT_FILE_PATH);
        }
        public static void SetLegislativeBodyData(string configFilePath, LegislativeBodyData legislativeBodyData)
        {
            legislativeBodyData.Save(configFilePath);
        }
        public static void RemoveLegislativeBodyData(string configFilePath)
        {
            new LegislativeBodyData().RemoveAll(configFilePath);
        }
        public static void RemoveLegislativeBodyData()
        {
            new LegislativeBodyData().RemoveAll(DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// Removal is done by the entry's own Remove; a null argument is ignored.
        /// </summary>
        public static void RemoveLegislativeBodyData(LegislativeBodyData lbd)
        {
            if (lbd.IsNotNull())
            { lbd.Remove(); }
        }
        public static void SetLegislativeBodyAsDefault(LegislativeBodyData legislativeBodyData)
        {
            SetLegislativeBodyAsDefault(legislativeBodyData, DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// Matches entries by NameGenitive. Matching entries that are not yet default are switched
        /// on, and every other default entry is switched off, each through SetDefault with the
        /// given path. Entries already in the wanted state are not written. If several entries
        /// share the genitive name, all of them become defaults. It works on the cached list, so
        /// the cache must reflect the file.
        /// </summary>
        public static void SetLegislativeBodyAsDefault(LegislativeBodyData legislativeBodyData, string configFilePath)
        {
            List<LegislativeBodyData> idls = LegislativeBodyList;
            if (idls.Count == 0)
            { idls = GetLegislativeBodyDataList(); }

            for (int i = 0; i < idls.Count; i++)
            {
                if (idls[i].NameGenitive == legislativeBodyData.NameGenitive)
                {
                    if (!idls[i].IsDefault)
                    { idls[i].SetDefault(true, configFilePath); }
                }
                else
                {
                    if (idls[i].IsDefault)
                    { idls[i].SetDefault(false, configFilePath); }
                }
            }
        }
        public static void SetLegislativeBodyAsBelongToUs(LegislativeBodyData legislativeBodyData)
        {
            SetLegislativeBodyAsBelongToUs(legislativeBodyData, DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// Saves every cached entry whose NameGenitive equals the argument's to the given path.
        /// Each entry is saved with the flags it has in the cache, so the argument's own state is
        /// written only when it is that same cached object.
        /// </summary>
        public static void SetLegislativeBodyAsBelongToUs(LegislativeBodyData legislativeBodyData, string configFilePath)
        {
            List<LegislativeBodyData> idls = LegislativeBodyList;
            if (idls.Count == 0)
            { idls = GetLegislativeBodyDataList(); }

            for (int i = 0; i < idls.Count; i++)
            {
                if (idls[i].NameGenitive == legislativeBodyData.NameGenitive)
                {
                    idls[i].Save(configFilePath);
                }
            }
        }


        /// <summary>
        /// Reports whether any element in the default file, the root included, has the local name
        /// Administrative, so namespaces are ignored. A missing file gives false. XML that does not
        /// parse throws from XElement.Load, because nothing here catches it.
        /// </summary>
        public static bool HasAdministrativeData()
        {
            if (File.Exists(DEFAULT_FILE_PATH))
            {
                XElement root = XElement.Load(DEFAULT_FILE_PATH);
                if (root.IsNotNull())
                {
                    var administraciveElement = root.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "Administrative");
                    return administraciveElement.Count() > 0;
                }
            }
            return false;
        }

        public static AdministrativeData GetAdministrativeData()
        {
            return GetAdministrativeData(DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Load is given the path, and its result is cast with as, so nothing stored or another
        /// type yields null.
        /// </summary>
        public static AdministrativeData GetAdministrativeData(string configFilePath)
        {
            return new AdministrativeData().Load(configFilePath) as AdministrativeData;
        }

        public static void SetAdministrativeData(AdministrativeData administrativeData)
        {
            administrativeData.Save(DEFAULT_FILE_PATH);
        }

        public static void SetAdministrativeData(string configFilePath, AdministrativeData administrativeData)
        {
            administrativeData.Save(configFilePath);
        }

        public static DocumentOptionsData GetDocumentOptionsData()
        {
            return GetDocumentOptionsData(DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// LoadNode gets the parsed root and reports whether the options were read. A false result
        /// returns null, and so do a missing file or bad XML, which are also logged.
        /// </summary>
        public static DocumentOptionsData GetDocumentOptionsData(string configFilePath)
        {
            var result = new DocumentOptionsData();
            try
            {
                if (result.LoadNode(XElement.Load(configFilePath)))
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return null;
        }
        public static void SetDocumentOptionsData(DocumentOptionsData options)
        {
            SetDocumentOptionsData(DEFAULT_FILE_PATH, options);
        }
        /// <summary>
        /// Loads the whole file, passes the root and the name "Domyślne" to SaveAsNode, then writes
        /// the file back. Unlike the getter, load and save errors reach the caller.
        /// </summary>
        public static void SetDocumentOptionsData(string configFilePath, DocumentOptionsData options)
        {
            XElement el = XElement.Load(configFilePath);
            if (el != null)
            {
                options.SaveAsNode(el, "Domyślne");
                el.Save(configFilePath);
            }
        }

        public static bool GetTrial()
        {
            return GetTrial(DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// Trial mode is assumed when no TrialData is stored, so only a stored false value returns
        /// false.
        /// </summary>
        public static bool GetTrial(string configFilePath)
        {
            var trial = new TrialData().Load(configFilePath) as TrialData;
            return trial == null || trial.Value;
        }
        public static void SetTrial(bool value)
        {
            SetTrial(DEFAULT_FILE_PATH, value);
        }
        public static void SetTrial(string configFilePath, bool value)
        {
            // Save receives a new TrialData holding only the given value.
            new TrialData() { Value = value }.Save(configFilePath);
        }

        /// <summary>
        /// Sprawdza czy plik konfiguracyjny jest prawidłowy
        /// </summary>
        /// <returns></returns>
        public static bool Validate()
        {
            return Validate(DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// Sprawdza czy plik konfiguracyjny jest prawidłowy
        /// </summary>
        /// <param name="configFilePath">Ścieżka do pliku konfiguracyjnego</param>
        /// <returns></returns>
        public static bool Validate(string configFilePath)
        {
            // Returns true only when the file exists and parses as XML. A file that fails to parse
            // is deleted if possible, and a failed delete is ignored. A missing file just returns
            // false.
            if (File.Exists(configFilePath))
            {
                try
                {
                    XElement root = XElement.Load(configFilePath);
                    return true;
                }
                catch
                {
                    try
                    {
                        File.Delete(configFilePath);
                    }
                    catch { }
                }
            }
            return false;
        }

        /// <summary>
        /// Dodaje element konfiguracyjny - atrybut
        /// </summary>
        /// <param name="cfgElement">element XML do którego jest dodawany atrybut</param>
        /// <param name="name">Nazwa atrybutu</param>
        /// <param name="value">Wartość atrybutu</param>
        public static void AddConfigurationElementAttribute(XElement cfgElement, string name, object value)
        {
            // A null value leaves the element unchanged, so this cannot clear an attribute. An
            // existing attribute is overwritten with value.ToString(). A new one goes through the
            // XAttribute constructor, which formats by XML rules, so true is first written as
            // "true" and later overwritten as "True".
            if (value != null)
            {
                if (cfgElement.Attribute(name) != null)
                {
                    cfgElement.Attribute(name).Value = value.ToString();
                }
                else
                {
                    cfgElement.Add(new XAttribute(name, value));
                }
            }
        }

        public static XElement AddConfigurationElementElement(XElement cfgElement, string name, object value)
        {
            return AddConfigurationElementElement(cfgElement, name, value, null);
        }
        /// <summary>
        /// Finds the target by its class attribute when className is given, otherwise by element
        /// name. An existing element gets value.ToString(); if none is found, a new element with
        /// this name is created and added to cfgElement. The class attribute is then written, so a
        /// later call with the same className finds the element again. The updated or created
        /// element is returned.
        /// </summary>
        public static XElement AddConfigurationElementElement(XElement cfgElement, string name, object value, string className)
        {
            XElement el = null;
            if (className != null)
            {
                el = cfgElement.VELVENEX_GetElementByClassName(className);
            }
            else
            {
                el = cfgElement.Element(name);
            }

            if (el != null)
            {
                // Updating an existing element needs a non-null value, while creating one accepts
                // null and leaves the element empty.
                el.Value = value.ToString();
            }
            else
            {
                el = new XElement(name);
                if (value != null)
                {
                    el.Value = value.ToString();
                }
                cfgElement.Add(el);
            }
            if (className != null)
            {
                AddConfigurationElementAttribute(el, "class", className);
            }
            return el;
        }

        /// <summary>
        /// Informacje dostępne poprzedz dotychczasowej konfiguracji
        /// !!! należy pamiętać o tym aby zmienić aktualną konfigurację
        /// </summary>
        public static string ToString()
        {
            // Returns the raw text of the default settings file, or an empty string when it does
            // not exist. It is a static member called through the class name.
            if (File.Exists(DEFAULT_FILE_PATH))
            {
                return File.ReadAllText(DEFAULT_FILE_PATH);
            }
            return string.Empty;
        }

        public static string ToString(string configFilePath)
        {
            if (File.Exists(configFilePath))
            {
                return File.ReadAllText(configFilePath);
            }
            return string.Empty;
        }

        public static string GetLicenseCode()
        {
            return GetLicenseCode(DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// Returns the Code of the stored LicenseCodeData, or an empty string when none is loaded;
        /// exceptions from Load reach the caller.
        /// </summary>
        public static string GetLicenseCode(string configFilePath)
        {
            LicenseCodeData icd = new LicenseCodeData().Load(configFilePath) as LicenseCodeData;
            if (icd != null)
            { return icd.Code; }
            return string.Empty;
        }

        public static bool HasLicenseCodeData()
        {
            return HasLicenseCodeData(DEFAULT_FILE_PATH);
        }
        public static bool HasLicenseCodeData(string configFilePath)
        {
            // Any exception while loading counts as having no code.
            try
            {
                return !string.IsNullOrEmpty(GetLicenseCode(configFilePath));
            }
            catch { }
            return false;
        }

        public static void RemoveLicenseCodeData()
        {
            RemoveLicenseCodeData(DEFAULT_FILE_PATH);
        }

        public static void RemoveLicenseCodeData(string configFilePath)
        {
            new LicenseCodeData().RemoveAll(configFilePath);
        }

        public static void SetLicenseCode(string code)
        {
            SetLicenseCode(DEFAULT_FILE_PATH, code);
        }

        public static void SetLicenseCode(string configFilePath, string code)
        {
            // Save receives a new LicenseCodeData with only Code set.
            new LicenseCodeData() { Code = code }.Save(configFilePath);
        }

        public static DateTime GetAssemblyDate()
        {
            // DateTime.MinValue in assembly_date means the build time has not been read yet. After
            // the first call the cached value is returned, and on any failure, such as no entry
            // assembly or an unreadable file, the current time is cached instead and returned from
            // then on.
            if (assembly_date == DateTime.MinValue)
            {
                try
                {
                    string filePath = System.Reflection.Assembly.GetEntryAssembly().Location;
                    // Only the first 2048 bytes are read, so the header position found at byte 60
                    // plus the offset of 8 must fall inside this buffer; otherwise BitConverter
                    // throws and the fallback applies.
                    byte[] buffer = new byte[2048];//PE Header is 2KB
                    Stream stream = null;
                    try
                    {
                        stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                        stream.Read(buffer, 0, 2048);
                    }
                    finally
                    {
                        if (stream != null)
                        { stream.Close(); }
                    }


                    // By the PE format, the 32-bit value at offset 60 gives the position of the PE
                    // signature, and the time stamp, in seconds since the Unix epoch, sits 8 bytes
                    // past it. For example, a position of 128 means the stamp is read from bytes
                    // 136 to 139, and a stamp of 86400 gives one day after the epoch.
                    const int peHeaderOffset = 60;
                    const int linkerTimestampOffset = 8;
                    int offSetHeader = BitConverter.ToInt32(buffer, peHeaderOffset);
                    int OffSetTimestamp = BitConverter.ToInt32(buffer, offSetHeader + linkerTimestampOffset);
                    DateTime baseDate = new DateTime(1970, 1, 1, 0, 0, 0);
                    DateTime dtRet = baseDate.AddSeconds(OffSetTimestamp);

                    // Only the whole hours of the local UTC offset are added, so a +05:30 offset
                    // adds 5 hours and drops the 30 minutes.
                    dtRet = dtRet.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dtRet).Hours);

                    assembly_date = dtRet;
                }
                catch
                {
                    assembly_date = DateTime.Now;
                }
            }
            return assembly_date;
        }

        /// <summary>
        /// Cached support status, where Undefined means not computed yet. Only GetSupport assigns
        /// it, so a license code saved later does not change a result already cached in this
        /// process.
        /// </summary>
        private static APXSupport m_Support = APXSupport.Undefined;
        /// <summary>
        /// Works out the support status from the stored license code. With no code, UpToDate is
        /// returned without caching, so the check runs again on the next call. Otherwise the
        /// license's EndDate is compared with the local clock, and for UpdateKey licenses also with
        /// GetAssemblyDate. For example, with EndDate a month ago and a build two months old, an
        /// UpdateKey gives UpdateLicensed, while any other key type gives UpdateExpired.
        /// </summary>
        public static APXSupport GetSupport(bool useTimeServer)
        {
            if (m_Support == APXSupport.Undefined)
            {
                string licKey = ConfigFile.GetLicenseCode();

                if (string.IsNullOrEmpty(licKey))
                {
                    return APXSupport.UpToDate;
                }
                // useTimeServer is only passed on to the license helper; the expiry test below
                // still uses DateTime.Now.
                ApxLicense license = ApxLicenseHelper.GetApxLicense(licKey, useTimeServer);
                if (license.EndDate < DateTime.Now)
                {
                    if (ApxLicensing.IsKey(licKey))
                    {
                        if (ApxLicensing.GetLicenseType(licKey) == APXLicenseType.UpdateKey)
                        {
                            DateTime dt = ConfigFile.GetAssemblyDate();
                            if (dt > license.EndDate)
                            { m_Support = APXSupport.UpdateExpired; }
                            else
                            {
                                m_Support = APXSupport.UpdateLicensed;
                            }
                        }
                        else
                        {
                            m_Support = APXSupport.UpdateExpired;
                        }
                    }
                    else
                    {
                        m_Support = APXSupport.UpdateExpired;
                    }
                }
                else
                {
                    // For a license that has not expired, an UpdateKey still depends on whether
                    // the build is newer than EndDate, while other keys, recognized or not, give
                    // UpToDate.
                    if (ApxLicensing.IsKey(licKey))
                    {
                        if (ApxLicensing.GetLicenseType(licKey) == APXLicenseType.UpdateKey)
                        {
                            DateTime dt = ConfigFile.GetAssemblyDate();
                            if (dt > license.EndDate)
                            { m_Support = APXSupport.UpdateExpired; }
                            else
                            {
                                m_Support = APXSupport.UpdateLicensed;
                            }
                        }
                        else
                        {
                            m_Support = APXSupport.UpToDate;
                        }
                    }
                    else
                    {
                        m_Support = APXSupport.UpToDate;
                    }
                }
            }
            return m_Support;
        }

        #region magic legislator license key

        /// <summary>
        /// Zwraca klucz aktywacyjny APX Posel
        /// </summary>
        /// <returns></returns>
        public static string GetLegislatorLicenseKey()
        {
            return GetLegislatorLicenseKey(DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Returns an empty string when no key data is stored; unlike the Has method, exceptions
        /// from Load are not caught here.
        /// </summary>
        public static string GetLegislatorLicenseKey(string configFilePath)
        {
            var data = GetLegislatorLicenseKeyData(configFilePath);
            if (data != null) return data.LicenseKey;
            return string.Empty;
        }

        public static LegislatorLicenseKeyData GetLegislatorLicenseKeyData()
        {
            return GetLegislatorLicenseKeyData(DEFAULT_FILE_PATH);
        }

        public static LegislatorLicenseKeyData GetLegislatorLicenseKeyData(string configFilePath)
        {
            return new LegislatorLicenseKeyData().Load(configFilePath) as LegislatorLicenseKeyData;
        }

        public static bool HasLegislatorLicenceKey()
        {
            return HasLegislatorLicenceKey(DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Any exception while reading counts as no key.
        /// </summary>
        public static bool HasLegislatorLicenceKey(string configFilePath)
        {
            try
            {
                return !string.IsNullOrEmpty(GetLegislatorLicenseKey(configFilePath));
            }
            catch { }
            return false;
        }

        public static void RemoveLegislatorLicenseKey()
        {
            RemoveLegislatorLicenseKey(DEFAULT_FILE_PATH);
        }

        public static void RemoveLegislatorLicenseKey(string configFilePath)
        {
            new LegislatorLicenseKeyData().RemoveAll(configFilePath);
        }

        public static void SetLegislatorLicenseKey(string key)
        {
            SetLegislatorLicenseKey(DEFAULT_FILE_PATH, key);
        }

        public static void SetLegislatorLicenseKey(string configFilePath, string key)
        {
            // Save receives a new data object with only LicenseKey set.
            new LegislatorLicenseKeyData() { LicenseKey = key }.Save(configFilePath);
        }
        #endregion

        #region RegistrationData
        public static RegistrationData GetRegistrationData()
        {
            return GetRegistrationData(DEFAULT_FILE_PATH);
        }

        public static RegistrationData GetRegistrationData(string configFilePath)
        {
            // Load is given the path, and a null result or one of another type gives null.
            return new RegistrationData().Load(configFilePath) as RegistrationData;
        }

        public static void SetRegistrationData(RegistrationData registrationData)
        {
            registrationData.Save(DEFAULT_FILE_PATH);
        }

        public static void SetRegistrationData(string configFilePath, RegistrationData registrationData)
        {
            registrationData.Save(configFilePath);
        }
        #endregion

        #region SollalorSettingsData

        public static void SetSollalorSettingsData(SollalorSettingsData data)
        {
            data.Save(DEFAULT_FILE_PATH);
        }

        public static SollalorSettingsData GetSollalorSettingsData()
        {
            return GetSollalorSettingsData(DEFAULT_FILE_PATH);
        }

        public static SollalorSettingsData GetSollalorSettingsData(string configFilePath)
        {
            // Load is given the path, and a null result or one of another type gives null.
            return new SollalorSettingsData().Load(configFilePath) as SollalorSettingsData;
        }
        #endregion

        #region Logging
        public static void Trace(string message)
        {
            // Trace and Log both write through AppLogFile to the default log path, so setting
            // CustomDirectory also moves the log.
            AppLogFile.Trace(message, DEFAULT_LOG_FILE_PATH);
        }
        public static void Log(string message)
        {
            AppLogFile.Log(message, DEFAULT_LOG_FILE_PATH);
        }
        /// <summary>
        /// Writes the exception to the log file, then loads the administrative settings from the
        /// default file on every call. When DbLogEnabled is set and DbLogType equals 1, the
        /// exception is also passed to DbLog.
        /// </summary>
        public static void LogException(Exception ex)
        {
            AppLogFile.LogException(ex, DEFAULT_LOG_FILE_PATH);

            var administrativeData = GetAdministrativeData();
            if (administrativeData.IsNotNull() && administrativeData.DbLogEnabled && administrativeData.DbLogType == 1)
            {
                DbLog.LogError(administrativeData, ex);
            }
        }
        /// <summary>
        /// Both overloads that take a message write only to the log file and never reach DbLog.
        /// </summary>
        public static void LogException(Exception ex, string message)
        {
            AppLogFile.LogException(message, ex, DEFAULT_LOG_FILE_PATH);
        }
        public static void LogException(string message, Exception ex)
        {
            AppLogFile.LogException(message, ex, DEFAULT_LOG_FILE_PATH);
        }
        public static void ClearLog()
        {
            AppLogFile.Clear(DEFAULT_LOG_FILE_PATH);
        }
        #endregion

        #region EditorSettingsData
        public static EditorSettingsData GetEditorSettingsData()
        {
            return GetEditorSettingsData(DEFAULT_FILE_PATH);
        }

        public static EditorSettingsData GetEditorSettingsData(string configFilePath)
        {
            // Load is given the path, and a null result or one of another type gives null.
            return new EditorSettingsData().Load(configFilePath) as EditorSettingsData;
        }

        public static void SetEditorSettingsData(EditorSettingsData data)
        {
            data.Save(DEFAULT_FILE_PATH);
        }

        public static void SetEditorSettingsData(string configFilePath, EditorSettingsData data)
        {
            data.Save(configFilePath);
        }
        #endregion



        #region MagicLicenseCodeData

        public static LegislatorMagicLicenseCodeData GetLegislatorMagicLicenseCodeData()
        {
            return GetLegislatorMagicLicenseCodeData(DEFAULT_FILE_PATH);
        }

        public static LegislatorMagicLicenseCodeData GetLegislatorMagicLicenseCodeData(string configFilePath)
        {
            return new LegislatorMagicLicenseCodeData().Load(configFilePath) as LegislatorMagicLicenseCodeData;
        }

        public static bool HasMagicLicenseKey()
        {
            return HasMagicLicenseKey(DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Any exception while loading counts as no key.
        /// </summary>
        public static bool HasMagicLicenseKey(string configFilePath)
        {
            try
            {
                return GetMagicLicenseKey(configFilePath).IsNotNullOrEmpty();
            }
            catch { }
            return false;
        }

        public static string GetMagicLicenseKey()
        {
            return GetMagicLicenseKey(DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Private, as is the matching setter below, so outside this class the magic key can be
        /// read or written only in the default file, though removal accepts any path.
        /// </summary>
        private static string GetMagicLicenseKey(string configFilePath)
        {
            var data = GetLegislatorMagicLicenseCodeData(configFilePath);
            if (data.IsNotNull()) return data.LicenseKey;
            return string.Empty;
        }

        public static void RemoveMagicLicenseKey()
        {
            RemoveMagicLicenseKey(DEFAULT_FILE_PATH);
        }

        public static void RemoveMagicLicenseKey(string configFilePath)
        {
            new LegislatorMagicLicenseCodeData().RemoveAll(configFilePath);
        }

        public static void SetMagicLicenseKey(string licenseKey)
        {
            SetMagicLicenseKey(DEFAULT_FILE_PATH, licenseKey);
        }

        private static void SetMagicLicenseKey(string configFilePath, string licenseKey)
        {
            new LegislatorMagicLicenseCodeData() { LicenseKey = licenseKey }.Save(configFilePath);
        }
        #endregion

        #region PremiumLicenseCodeData

        public static PremiumLicenseCodeData GetPremiumLicenseCodeData()
        {
            return GetPremiumLicenseCodeData(DEFAULT_FILE_PATH);
        }

        public static PremiumLicenseCodeData GetPremiumLicenseCodeData(string configFilePath)
        {
            // Load is given the path, and a null result or one of another type gives null.
            return new PremiumLicenseCodeData().Load(configFilePath) as PremiumLicenseCodeData;
        }

        public static string GetPremiumLicenseCode()
        {
            return GetPremiumLicenseCode(DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Works like the basic license code: an empty string when nothing is stored, and
        /// HasPremiumLicenseCodeData treats exceptions as no code.
        /// </summary>
        public static string GetPremiumLicenseCode(string configFilePath)
        {
            var data = GetPremiumLicenseCodeData(configFilePath);
            if (data != null)
            { return data.Code; }
            return string.Empty;
        }

        public static bool HasPremiumLicenseCodeData()
        {
            return HasPremiumLicenseCodeData(DEFAULT_FILE_PATH);
        }

        public static bool HasPremiumLicenseCodeData(string configFilePath)
        {
            try
            {
                return !string.IsNullOrEmpty(GetPremiumLicenseCode(configFilePath));
            }
            catch { }
            return false;
        }

        public static void RemovePremiumLicenseCodeData()
        {
            RemovePremiumLicenseCodeData(DEFAULT_FILE_PATH);
        }

        public static void RemovePremiumLicenseCodeData(string configFilePath)
        {
            new PremiumLicenseCodeData().RemoveAll(configFilePath);
        }

        public static void SetPremiumLicenseCode(string code)
        {
            SetPremiumLicenseCode(DEFAULT_FILE_PATH, code);
        }

        public static void SetPremiumLicenseCode(string configFilePath, string code)
        {
            // Save receives a new PremiumLicenseCodeData with only Code set.
            new PremiumLicenseCodeData() { Code = code }.Save(configFilePath);
        }
        #endregion

        /// <summary>
        /// Copies the settings file and plugin configurations to a shared place. When the program
        /// runs from the App folder inside DEFAULT_DIRECTORY, the target is the global path from
        /// GetGlobalPath; otherwise the files go to the startup folder itself. Returns a Polish
        /// success message naming the target folder.
        /// </summary>
        public static string SaveAsGlobal(string applicationStartupPath)
        {
            string appDir = Path.Combine(DEFAULT_DIRECTORY, "App");
            // A path naming an existing folder is used as it is; anything else is treated as a
            // file path, and its parent folder is used.
            string runDir = Directory.Exists(applicationStartupPath) ? applicationStartupPath : Path.GetDirectoryName(applicationStartupPath);
            string copySucceseMessage = "Zapisano ustawienia jako globalne w katalogu {0}.";
            // Upper-casing ignores letter case but not trailing separators, so a runDir ending in
            // a separator does not match appDir and the local branch is taken.
            if (appDir.ToUpper() == runDir.ToUpper())
            {
                try
                {
                    var gpath = GetGlobalPath();
                    // Overwrites any settings file already at the target. The target folder must
                    // already exist, and a null global path also fails here and is wrapped below.
                    File.Copy(DEFAULT_FILE_PATH, Path.Combine(gpath, DEFAULT_FILE_NAME), true);
                    SaveAsGlobalPluginsConfigurations(runDir, gpath);
                    return copySucceseMessage.FormatString(gpath);
                }
                catch (Exception ex)
                {
                    // Failures in the global branch are rethrown as a plain Exception holding only
                    // the inner message, while the local branch lets IO exceptions pass unchanged.
                    throw new Exception("Nie udało się zapisać ustawień jako globalne!\r\n" + ex.Message);
                }
            }
            else
            {
                // Copies into the startup folder instead; plugin configurations then go to its
                // Configuration subfolder.
                File.Copy(DEFAULT_FILE_PATH, Path.Combine(runDir, DEFAULT_FILE_NAME), true);
                SaveAsGlobalPluginsConfigurations(runDir, runDir);
                return copySucceseMessage.FormatString(runDir);
            }
        }

        /// <summary>
        /// These names are writable static fields, not constants, and changing them at run time
        /// redirects all default paths from then on.
        /// </summary>
        public static string DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
        public static string DEFAULT_LOG_FILE_NAME = "VELVENEX.UI.log";
        public static string DEFAULT_DIRECTORY_NAME = "VELVENEX";
        private static DateTime assembly_date = DateTime.MinValue;
        /// <summary>
        /// Stays null until GetGlobalPath reads AppPath.xml successfully; a failed read leaves it
        /// null, so the next call tries again.
        /// </summary>
        private static string m_GlobalPath = null;

        /// <summary>
        /// Obtains global path of APX.
        /// </summary>
        /// <returns>Global Path of APX.</returns>
        public static string GetGlobalPath()
        {
            try
            {
                if (TypeExtensions.IsNull(m_GlobalPath))
                {
                    // The text content of AppPath.xml's root element is taken as the folder path;
                    // any failure is swallowed, and the method returns null.
                    m_GlobalPath = XElement.Load(Path.Combine(ConfigFile.DEFAULT_DIRECTORY, "App\\AppPath.xml")).Value;
                }
            }
            catch
            { }
            return m_GlobalPath;
        }

        /// <summary>
        /// For each file in the Plugins folder under the startup folder whose extension, as given
        /// by FileGetExt(true), is "dll", builds an XML file name from FileGetShortName of that
        /// file. If that XML exists in DEFAULT_DIRECTORY, it is copied into the Configuration
        /// subfolder of globalPath. Plugins without a matching XML are skipped, and nothing happens
        /// when the Plugins folder is missing.
        /// </summary>
        private static void SaveAsGlobalPluginsConfigurations(string applicationStartupPath, string globalPath)
        {
            string srcDirPath = Path.Combine(applicationStartupPath, "Plugins");
            if (srcDirPath.DirectoryExists())
            {
                foreach (string file in srcDirPath.DirectoryGetFiles())
                {
                    if (file.FileGetExt(true) == "dll")
                    {
                        string cl = Path.Combine(ConfigFile.DEFAULT_DIRECTORY, file.FileGetShortName() + ".xml");
                        if (cl.FileExists())
                        {
                            cl.FileCopy(Path.Combine(globalPath, "Configuration", file.FileGetShortName() + ".xml"));
                        }
                    }
                }
            }
        }

    }
}
