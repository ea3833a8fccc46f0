/*
 * Maps database identifiers of the form epoczta3_xxx to display names, journal titles, journal
 * page addresses and host names, and offers the whole set of systems as a DataTable. GetSystemName
 * and GetSystemUrl are separate switch lookups that lowercase their input first. GetSystems calls
 * both for each hard-coded identifier and fills a three-column table built by
 * makeDataSet4GetSystems, whose column names are the public constants. GetSystems(string) and
 * GetSysId then read that table by column name, so their attribute argument must be one of those
 * constants. Nothing is cached: each call builds its dictionary or table anew, so callers may
 * change what they receive without affecting later calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solmeren.Common.Enumerations;

namespace VELVENEX.Configuration.Helpers
{
    /// <summary>
    /// Keeps no state between calls; each method works only from its arguments, its literals and
    /// the enum lookup it delegates to.
    /// </summary>
    public static class UpeSystemHelper
    {
        /// <summary>
        /// Name of the identifier column in the table from GetSystems; GetSysId returns values from
        /// this column, and it is a valid attribute for GetSystems(string).
        /// </summary>
        public const string SYSID = "sysId";
        /// <summary>
        /// Name of the column that holds the display name from GetSystemName, whatever the
        /// constant's name suggests; passing it to GetSysId matches against those display names.
        /// </summary>
        public const string SYSLOCATION = "sysLocation";
        /// <summary>
        /// Name of the column that holds the host from GetSystemUrl, e.g. muw.system.example for
        /// epoczta3_muw.
        /// </summary>
        public const string WWW = "www";

        /// <summary>
        /// Returns a new dictionary on each call, keyed by lowercase identifier with a journal
        /// title as the value. It covers the regional identifiers plus epoczta3_demo, but none of
        /// the ministry or central-office identifiers that GetSystemName knows. The default
        /// comparer is case-sensitive, so callers must look keys up in lowercase.
        /// </summary>
        public static Dictionary<string, string> GetJournalList()
        {
            return new Dictionary<string, string>
                       {
                           { "epoczta3_muw", "Dziennik Urzędowy Województwa Mazowieckiego"},
                           { "epoczta3_puw", "Dziennik Urzędowy Województwa Podkarpackiego"},
                           { "epoczta3_ouw", "Dziennik Urzędowy Województwa Opolskiego"},
                           { "epoczta3_luw", "Dziennik Urzędowy Województwa Lubuskiego"},
                           { "epoczta3_duw", "Dziennik Urzędowy Województwa Dolnośląskiego"},
                           { "epoczta3_uwl", "Dziennik Urzędowy Województwa Łódzkiego"},
                           { "epoczta3_uwb", "Dziennik Urzędowy Województwa Podlaskiego"},
                           { "epoczta3_suw", "Dziennik Urzędowy Województwa Świętokrzyskiego"},
                           { "epoczta3_zuw", "Dziennik Urzędowy Województwa Zachodniopomorskiego"},
                           { "epoczta3_kuw", "Dziennik Urzędowy Województwa Kujawsko-pomorskiego"},
                           { "epoczta3_uwk", "Dziennik Urzędowy Województwa Śląskiego"},
                           { "epoczta3_uwm", "Dziennik Urzędowy Województwa Małopolskiego"},
                           { "epoczta3_uwp", "Dziennik Urzędowy Województwa Pomorskiego"},
                           { "epoczta3_lub", "Dziennik Urzędowy Województwa Lubelskiego"},
                           { "epoczta3_uww", "Dziennik Urzędowy Województwa Wielkopolskiego"},
                           { "epoczta3_uwo", "Dziennik Urzędowy Województwa Warmińsko-Mazurskiego"},
                           { "epoczta3_demo", "Dziennik Ustaw"},
                       };
        }


        /// <summary>
        /// Maps a database identifier to an institution display name. Null or empty input yields an
        /// empty string, not the fallback text, while any other unknown identifier yields the
        /// default branch's text; a caller that treats both as unknown must check for both.
        /// </summary>
        public static string GetSystemName(string dbName)
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(dbName))
            {
                // Lowercasing first makes the match case-insensitive, so ePoczta3_KPP and
                // epoczta3_kpp select the same branch. Every case label must therefore be
                // lowercase, or it can never match. ToLower applies the current culture's casing
                // rules.
                switch (dbName.ToLower())
                {
                    case "epoczta3_muw":
                        result = "Mazowiecki Urząd Wojewódzki";
                        break;
                    case "epoczta3_puw":
                        result = "Podkarpacki Urząd Wojewódzki";
                        break;
                    case "epoczta3_ouw":
                        result = "Opolski Urząd Wojewódzki";
                        break;
                    case "epoczta3_luw":
                        result = "Lubuski Urząd Wojewódzki";
                        break;
                    case "epoczta3_duw":
                        result = "Dolnośląski Urząd Wojewódzki";
                        break;
                    case "epoczta3_uwl":
                        result = "Łódzki Urząd Wojewódzki";
                        break;
                    case "epoczta3_uwb":
                        result = "Podlaski Urząd Wojewódzki";
                        break;
                    case "epoczta3_suw":
                        result = "Świętokrzyski Urząd Wojewódzki";
                        break;
                    case "epoczta3_zuw":
                        result = "Zachodniopomorski Urząd Wojewódzki";
                        break;
                    case "epoczta3_kuw":
                        result = "Kujawsko-pomorski Urząd Wojewódzki";
                        break;
                    case "epoczta3_uwk":
                        result = "Śląski Urząd Wojewódzki";
                        break;
                    case "epoczta3_uwm":
                        result = "Małopolski Urząd Wojewódzki";
                        break;
                    case "epoczta3_uwp":
                        result = "Pomorski Urząd Wojewódzki";
                        break;
                    case "epoczta3_lub":
                        result = "Lubelski Urząd Wojewódzki";
                        break;
                    case "epoczta3_uww":
                        result = "Wielkopolski Urząd Wojewódzki";
                        break;
                    case "epoczta3_uwo":
                        result = "Warmińsko-Mazurski Urząd Wojewódzki";
                        break;
                    case "epoczta3_kpp":
                        result = "Kancelaria Prezydenta RP";
                        break;
                    case "epoczta3_kprm":
                        result = "Kancelaria Prezesa Rady Ministrów";
                        break;
                    case "epoczta3_jaltavel":
                        result = "Rządowe Centrum Legislacji";
                        break;
                    case "epoczta3_nbp":
                        result = "Narodowy Bank Polski";
                        break;
                    case "epoczta3_minrol":
                        result = "Ministerstwo Rolnictwa i Rozwoju Wsi";
                        break;
                    case "epoczta3_dum_mf":
                        result = "Ministerstwo Finansów";
                        break;
                    case "epoczta3_dum_msw":
                        result = "Ministerstwo Spraw Wewnętrznych i Administracji";
                        break;
                    case "epoczta3_dum_mz":
                        result = "Ministerstwo Zdrowia";
                        break;
                    case "epoczta3_dum_men":
                        result = "Ministerstwo Edukacji Narodowej";
                        break;
                    case "epoczta3_dum_mi":
                        result = "Ministerstwo Infrastruktury";
                        break;
                    case "epoczta3_dum_mk":
                        result = "Ministerstwo Kultury i Dziedzictwa Narodowego";
                        break;
                    case "epoczta3_dum_kbn":
                        result = "Ministerstwo Nauki i Szkolnictwa Wyższego";
                        break;
                    case "epoczta3_dum_mon":
                        result = "Ministerstwo Obrony Narodowej";
                        break;
                    case "epoczta3_dum_mpi":
                        result = "Ministerstwo Pracy i Polityki Społecznej";
                        break;
                    case "epoczta3_dum_ms":
                        result = "Ministerstwo Sprawiedliwości";
                        break;
                    case "epoczta3_dum_msp":
                        result = "Ministerstwo Skarbu Państwa";
                        break;
                    case "epoczta3_dum_msz":
                        result = "Ministerstwo Spraw Zagranicznych";
                        break;
                    case "epoczta3_dum_msr":
                        result = "Ministerstwo Środowiska";
                        break;
                    case "epoczta3_dum_mg":
                        result = "Ministerstwo Gospodarki";
                        break;
                    case "epoczta3_du_gum":
                        result = "Główny Urząd Miar";
                        break;
                    case "epoczta3_du_gus":
                        result = "Główny Urząd Statystyczny";
                        break;
                    case "epoczta3_du_kgp":
                        result = "Komenda Główna Policji";
                        break;
                    case "epoczta3_du_psp":
                        result = "Komenda Główna Państwowej Straży Pożarnej";
                        break;
                    case "epoczta3_du_sg":
                        result = "Komendy Główna Straży Granicznej";
                        break;
                    case "epoczta3_du_uke":
                        result = "Urząd Komunikacji Elektronicznej";
                        break;
                    case "epoczta3_du_ulc":
                        result = "Urząd Lotnictwa Cywilnego";
                        break;
                    case "epoczta3_du_uok":
                        result = "Urząd Ochrony Konkurencji i Konsumentów";
                        break;
                    case "epoczta3_du_upr":
                        result = "Urząd Patentowy Rzeczypospolitej Polskiej";
                        break;
                    case "epoczta3_du_wug":
                        result = "Wyższy Urząd Górniczy";
                        break;
                    case "epoczta3_du_zus":
                        result = "Zakład Ubezpieczeń Społecznych";
                        break;
                    case "epoczta3_prv":
                        result = "wersja dla klientów korporacyjnych";
                        break;
                    // Reached for any non-empty identifier that is not listed above.
                    default:
                        result = "Nieznany wystawca";
                        break;
                }
            }
            // Never null: result starts as an empty string, and each branch only replaces it with
            // a literal.
            return result;
        }

        /// <summary>
        /// Metoda zwraca tytuł dziennika.
        /// </summary>
        /// <param name="dbName">Nazwa</param>
        public static string GetPMJournalName(string dbName)
        {
            // The mapping from identifier to journal is done by OfficialJournalExtensions. This
            // method only turns the enum value into its description text, so the outcome for an
            // unknown or empty name is decided by that lookup.
            OfficialJournal officialJournal = OfficialJournalExtensions.GetOfficialJournalByDbName(dbName);

            return officialJournal.GetDescription();
        }

        /// <summary>
        /// Metoda zwraca adres url dziennika.
        /// </summary>
        /// <param name="dbName">Nazwa</param>
        public static string GetPMJournalPageUrl(string dbName)
        {
            //strona domyślna
            string result = "http://dziennikiwojewodzkie.pl/browseByState.aspx?ID=";

            // Any exception from the journal lookup or from reading its symbol is swallowed by the
            // catch below. In that case result still holds the base address with nothing after
            // ID=.
            try
            {
                // Same lookup as in GetPMJournalName; the symbol of the journal it returns decides
                // which of the two addressing schemes is used.
                OfficialJournal officialJournal = OfficialJournalExtensions.GetOfficialJournalByDbName(dbName);
                // For a journal whose symbol starts with WDU_, the symbol is appended to the base
                // address, e.g. symbol WDU_X gives the base address ending in ID=WDU_X.
                if (officialJournal.GetSymbol().StartsWith("WDU_"))
                {
                    // Returning here skips the identifier switch entirely, so a WDU_ journal never
                    // gets one of the special addresses below.
                    return result + officialJournal.GetSymbol();
                }

                // Reached only for a journal without the WDU_ prefix. An empty or null dbName
                // skips the switch, and the base address is returned with an empty ID parameter.
                if (!string.IsNullOrEmpty(dbName))
                {
                    // Lowercased like the other lookups, so the case labels must be lowercase.
                    switch (dbName.ToLower())
                    {
                        // These three identifiers share one address; the stacked case labels all
                        // lead to the same assignment.
                        case "epoczta3_jaltavel":
                        case "epoczta3_kpp":
                        case "epoczta3_kprm":
                            result = "http://www.jaltavel.gov.pl/";
                            break;
                        case "epoczta3_minrol":
                            result = "http://edziennik.minrol.gov.pl";
                            break;
                        // Any other journal without the WDU_ prefix gets this second default page
                        // instead of the base address.
                        default:
                            result = "http://dziennikiwojewodzkie.pl/ActByState.aspx";
                            break;

                    }
                }
            }
            catch
            {
                //w razie problemu przyjmij wartość domyślną
            }

            // Never null: result starts as the base address, and each branch only replaces it with
            // another literal.
            return result;
        }

        /// <summary>
        /// Maps a database identifier to the host of its system, with the same shape as
        /// GetSystemName: null or empty input gives an empty string, and an unknown non-empty
        /// identifier gives the bare system.example host. This switch also has labels for mtib,
        /// mtig, kpwig, kie, knufe and umi, which GetSystemName and GetSystems do not list. For
        /// those identifiers the host resolves while the display name falls back to the default
        /// text.
        /// </summary>
        public static string GetSystemUrl(string dbName)
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(dbName))
            {
                // Case-insensitive for the same reason as in GetSystemName: the input is
                // lowercased and every label is lowercase.
                switch (dbName.ToLower())
                {
                    // Each host is the identifier's last underscore-separated part followed by
                    // .system.example; for example, epoczta3_dum_mf gives mf.system.example and
                    // epoczta3_du_gum gives gum.system.example.
                    case "epoczta3_muw":
                        result = "muw.system.example";
                        break;
                    case "epoczta3_puw":
                        result = "puw.system.example";
                        break;
                    case "epoczta3_ouw":
                        result = "ouw.system.example";
                        break;
                    case "epoczta3_luw":
                        result = "luw.system.example";
                        break;
                    case "epoczta3_duw":
                        result = "duw.system.example";
                        break;
                    case "epoczta3_uwl":
                        result = "uwl.system.example";
                        break;
                    case "epoczta3_uwb":
                        result = "uwb.system.example";
                        break;
                    case "epoczta3_suw":
                        result = "suw.system.example";
                        break;
                    case "epoczta3_zuw":
                        result = "zuw.system.example";
                        break;
                    case "epoczta3_kuw":
                        result = "kuw.system.example";
                        break;
                    case "epoczta3_uwk":
                        result = "uwk.system.example";
                        break;
                    case "epoczta3_uwm":
                        result = "uwm.system.example";
                        break;
                    case "epoczta3_uwp":
                        result = "uwp.system.example";
                        break;
                    case "epoczta3_lub":
                        result = "lub.system.example";
                        break;
                    case "epoczta3_uww":
                        result = "uww.system.example";
                        break;
                    case "epoczta3_uwo":
                        result = "uwo.system.example";
                        break;
                    
                    case "epoczta3_kpp":
                        result = "kpp.system.example";
                        break;
                    case "epoczta3_kprm":
                        result = "kprm.system.example";
                        break;
                    case "epoczta3_jaltavel":
                        result = "jaltavel.system.example";
                        break;
                    case "epoczta3_nbp":
                        result = "nbp.system.example";
                        break;
                    case "epoczta3_minrol":
                        result = "minrol.system.example";
                        break;
                    case "epoczta3_dum_mf":
                        result = "mf.system.example";
                        break;
                    case "epoczta3_dum_msw":
                        result = "msw.system.example";
                        break;
                    case "epoczta3_dum_mz":
                        result = "mz.system.example";
                        break;
                    case "epoczta3_dum_men":
                        result = "men.system.example";
                        break;
                    case "epoczta3_dum_mi":
                        result = "mi.system.example";
                        break;
                    case "epoczta3_dum_mk":
                        result = "mk.system.example";
                        break;
                    case "epoczta3_dum_kbn":
                        result = "kbn.system.example";
                        break;
                    case "epoczta3_dum_mon":
                        result = "mon.system.example";
                        break;
                    case "epoczta3_dum_mpi":
                        result = "mpi.system.example";
                        break;
                    case "epoczta3_dum_ms":
                        result = "ms.system.example";
                        break;
                    case "epoczta3_dum_msp":
                        result = "msp.system.example";
                        break;
                    case "epoczta3_dum_msz":
                        result = "msz.system.example";
                        break;
                    case "epoczta3_dum_msr":
                        result = "msr.system.example";
                        break;
                    case "epoczta3_dum_mtib":
                        result = "mtib.system.example";
                        break;
                    case "epoczta3_dum_mtig":
                        result = "mtig.system.example";
                        break;
                    case "epoczta3_dum_mg":
                        result = "mg.system.example";
                        break;
                    case "epoczta3_du_gum":
                        result = "gum.system.example";
                        break;
                    case "epoczta3_du_gus":
                        result = "gus.system.example";
                        break;
                    case "epoczta3_du_kgp":
                        result = "kgp.system.example";
                        break;
                    case "epoczta3_du_psp":
                        result = "psp.system.example";
                        break;
                    case "epoczta3_du_sg":
                        result = "sg.system.example";
                        break;
                    case "epoczta3_du_kpwig":
                        result = "kpwig.system.example";
                        break;
                    case "epoczta3_du_kie":
                        result = "kie.system.example";
                        break;
                    case "epoczta3_du_knufe":
                        result = "knufe.system.example";
                        break;
                    case "epoczta3_du_uke":
                        result = "uke.system.example";
                        break;
                    case "epoczta3_du_ulc":
                        result = "ulc.system.example";
                        break;
                    case "epoczta3_du_umi":
                        result = "umi.system.example";
                        break;
                    case "epoczta3_du_uok":
                        result = "uok.system.example";
                        break;
                    case "epoczta3_du_upr":
                        result = "upr.system.example";
                        break;
                    case "epoczta3_du_wug":
                        result = "wug.system.example";
                        break;
                    case "epoczta3_du_zus":
                        result = "zus.system.example";
                        break;
                    case "epoczta3_prv":
                        result = "prv.system.example";
                        break;
                    // Host without a prefix, used for any non-empty identifier that is not listed.
                    default:
                        result = "system.example";
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Zwraca listę atrybutów systemów w UPE
        /// </summary>
        public static List<string> GetSystems(string attribute)
        {
            // Projects one column of a freshly built table into strings, one per system, in the
            // table's row order. attribute must be SYSID, SYSLOCATION or WWW; any other name makes
            // the DataRow indexer throw ArgumentException.
            DataTable sysList = GetSystems();

            List<string> list = new List<string>();

            // ToString on each cell copes with DBNull by returning an empty string. Every row
            // added by GetSystems fills all three columns, so each entry is a real identifier,
            // name or host.
            foreach (DataRow row in sysList.Rows)
                list.Add(row[attribute].ToString());

            return list;
        }

        /// <summary>
        /// Reverse lookup: scans the rows in order and returns the sysId of the first row whose
        /// attribute column equals value. The == comparison is ordinal and case-sensitive, unlike
        /// the lowercasing lookups, so GetSysId(SYSID, "ePoczta3_nbp") returns null, while
        /// GetSysId(WWW, "nbp.system.example") returns epoczta3_nbp. Returns null when no row
        /// matches or value is null; an unknown column name throws ArgumentException.
        /// </summary>
        public static string GetSysId(string attribute, string value)
        {
            // The whole table is rebuilt on each call, so repeated lookups pay the full
            // construction cost every time.
            DataTable dt = GetSystems();
            foreach (DataRow row in dt.Rows)
            {
                if (row[attribute].ToString() == value)
                    return row[SYSID].ToString();
            }

            return null;
        }

        /// <summary>
        /// Lists the known systems as rows of identifier, display name and host, in the order they
        /// are added below. Values are passed by position, so their order must match the column
        /// order set in makeDataSet4GetSystems. Each identifier here also has a label in both
        /// GetSystemName and GetSystemUrl, so no row gets the fallback texts.
        /// </summary>
        public static DataTable GetSystems()
        {
            // Starts from an empty table with the schema only; the rows are added below.
            DataTable dt = makeDataSet4GetSystems();
            dt.Rows.Add("epoczta3_muw", GetSystemName("epoczta3_muw"), GetSystemUrl("epoczta3_muw"));
            dt.Rows.Add("epoczta3_puw", GetSystemName("epoczta3_puw"), GetSystemUrl("epoczta3_puw"));
            dt.Rows.Add("epoczta3_ouw", GetSystemName("epoczta3_ouw"), GetSystemUrl("epoczta3_ouw"));
            dt.Rows.Add("epoczta3_luw", GetSystemName("epoczta3_luw"), GetSystemUrl("epoczta3_luw"));
            dt.Rows.Add("epoczta3_duw", GetSystemName("epoczta3_duw"), GetSystemUrl("epoczta3_duw"));
            dt.Rows.Add("epoczta3_uwl", GetSystemName("epoczta3_uwl"), GetSystemUrl("epoczta3_uwl"));
            dt.Rows.Add("epoczta3_uwb", GetSystemName("epoczta3_uwb"), GetSystemUrl("epoczta3_uwb"));
            dt.Rows.Add("epoczta3_suw", GetSystemName("epoczta3_suw"), GetSystemUrl("epoczta3_suw"));
            dt.Rows.Add("epoczta3_zuw", GetSystemName("epoczta3_zuw"), GetSystemUrl("epoczta3_zuw"));
            dt.Rows.Add("epoczta3_kuw", GetSystemName("epoczta3_kuw"), GetSystemUrl("epoczta3_kuw"));
            dt.Rows.Add("epoczta3_uwk", GetSystemName("epoczta3_uwk"), GetSystemUrl("epoczta3_uwk"));
            dt.Rows.Add("epoczta3_uwm", GetSystemName("epoczta3_uwm"), GetSystemUrl("epoczta3_uwm"));
            dt.Rows.Add("epoczta3_uwp", GetSystemName("epoczta3_uwp"), GetSystemUrl("epoczta3_uwp"));
            dt.Rows.Add("epoczta3_lub", GetSystemName("epoczta3_lub"), GetSystemUrl("epoczta3_lub"));
            dt.Rows.Add("epoczta3_uww", GetSystemName("epoczta3_uww"), GetSystemUrl("epoczta3_uww"));
            dt.Rows.Add("epoczta3_uwo", GetSystemName("epoczta3_uwo"), GetSystemUrl("epoczta3_uwo"));
            // The stored sysId is lowercase, but the lookups get a mixed-case argument; they still
            // return the kpp name and host because both lowercase their input. The nbp and minrol
            // rows below work the same way.
            dt.Rows.Add("epoczta3_kpp", GetSystemName("ePoczta3_kpp"), GetSystemUrl("ePoczta3_kpp"));
            dt.Rows.Add("epoczta3_kprm", GetSystemName("epoczta3_kprm"), GetSystemUrl("epoczta3_kprm"));
            dt.Rows.Add("epoczta3_jaltavel", GetSystemName("epoczta3_jaltavel"), GetSystemUrl("epoczta3_jaltavel"));
            dt.Rows.Add("epoczta3_nbp", GetSystemName("ePoczta3_nbp"), GetSystemUrl("ePoczta3_nbp"));
            dt.Rows.Add("epoczta3_minrol", GetSystemName("ePoczta3_minrol"), GetSystemUrl("ePoczta3_minrol"));
            dt.Rows.Add("epoczta3_dum_mf", GetSystemName("epoczta3_dum_mf"), GetSystemUrl("epoczta3_dum_mf"));
            dt.Rows.Add("epoczta3_dum_msw", GetSystemName("epoczta3_dum_msw"), GetSystemUrl("epoczta3_dum_msw"));
            dt.Rows.Add("epoczta3_dum_mz", GetSystemName("epoczta3_dum_mz"), GetSystemUrl("epoczta3_dum_mz"));
            dt.Rows.Add("epoczta3_dum_men", GetSystemName("epoczta3_dum_men"), GetSystemUrl("epoczta3_dum_men"));
            dt.Rows.Add("epoczta3_dum_mi", GetSystemName("epoczta3_dum_mi"), GetSystemUrl("epoczta3_dum_mi"));
            dt.Rows.Add("epoczta3_dum_mk", GetSystemName("epoczta3_dum_mk"), GetSystemUrl("epoczta3_dum_mk"));
            dt.Rows.Add("epoczta3_dum_kbn", GetSystemName("epoczta3_dum_kbn"), GetSystemUrl("epoczta3_dum_kbn"));
            dt.Rows.Add("epoczta3_dum_mon", GetSystemName("epoczta3_dum_mon"), GetSystemUrl("epoczta3_dum_mon"));
            dt.Rows.Add("epoczta3_dum_mpi", GetSystemName("epoczta3_dum_mpi"), GetSystemUrl("epoczta3_dum_mpi"));
            dt.Rows.Add("epoczta3_dum_ms", GetSystemName("epoczta3_dum_ms"), GetSystemUrl("epoczta3_dum_ms"));
            dt.Rows.Add("epoczta3_dum_msp", GetSystemName("epoczta3_dum_msp"), GetSystemUrl("epoczta3_dum_msp"));
            dt.Rows.Add("epoczta3_dum_msz", GetSystemName("epoczta3_dum_msz"), GetSystemUrl("epoczta3_dum_msz"));
            dt.Rows.Add("epoczta3_dum_msr", GetSystemName("epoczta3_dum_msr"), GetSystemUrl("epoczta3_dum_msr"));
            dt.Rows.Add("epoczta3_dum_mg", GetSystemName("epoczta3_dum_mg"), GetSystemUrl("epoczta3_dum_mg"));
            dt.Rows.Add("epoczta3_du_gum", GetSystemName("epoczta3_du_gum"), GetSystemUrl("epoczta3_du_gum"));
            dt.Rows.Add("epoczta3_du_gus", GetSystemName("epoczta3_du_gus"), GetSystemUrl("epoczta3_du_gus"));
            dt.Rows.Add("epoczta3_du_kgp", GetSystemName("epoczta3_du_kgp"), GetSystemUrl("epoczta3_du_kgp"));
            dt.Rows.Add("epoczta3_du_psp", GetSystemName("epoczta3_du_psp"), GetSystemUrl("epoczta3_du_psp"));
            dt.Rows.Add("epoczta3_du_sg", GetSystemName("epoczta3_du_sg"), GetSystemUrl("epoczta3_du_sg"));
            dt.Rows.Add("epoczta3_du_uke", GetSystemName("epoczta3_du_uke"), GetSystemUrl("epoczta3_du_uke"));
            dt.Rows.Add("epoczta3_du_ulc", GetSystemName("epoczta3_du_ulc"), GetSystemUrl("epoczta3_du_ulc"));
            dt.Rows.Add("epoczta3_du_uok", GetSystemName("epoczta3_du_uok"), GetSystemUrl("epoczta3_du_uok"));
            dt.Rows.Add("epoczta3_du_upr", GetSystemName("epoczta3_du_upr"), GetSystemUrl("epoczta3_du_upr"));
            dt.Rows.Add("epoczta3_du_wug", GetSystemName("epoczta3_du_wug"), GetSystemUrl("epoczta3_du_wug"));
            dt.Rows.Add("epoczta3_du_zus", GetSystemName("epoczta3_du_zus"), GetSystemUrl("epoczta3_du_zus"));
            // Last row; adding a system means adding a label to both switches and a line here, or
            // the new row shows the fallback name or host.
            dt.Rows.Add("epoczta3_prv", GetSystemName("epoczta3_prv"), GetSystemUrl("epoczta3_prv"));

            // AcceptChanges is not called, so every row is still in the Added row state when the
            // caller gets the table.
            return dt;
        }

        private static DataTable makeDataSet4GetSystems()
        {
            return new DataTable("System")
            {
                Columns = { 
                    { SYSID, typeof(String) },
                    { SYSLOCATION, typeof(String) },
                    { WWW, typeof(String) } 
                }
            };
        }


    }

}
