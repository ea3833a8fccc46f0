/*
 * Turns a PrimalIdentifier value, which names an official journal, into Polish text: journal names
 * in nominative and genitive, publisher and editorial office names, region and city names, and a
 * database name. Several lookups also run the other way. The helper's methods are static and keep
 * no state beyond the JournalNameGenitive constant. Most of them switch over enum members, while
 * the reverse lookups either scan Enum.GetValues or switch on a lowercased string. GetJournalName
 * is shared: GetEnumTable shows its text and GetPrimalIdentifierByJournalName matches against it,
 * so a Name taken from the table maps back to the first identifier, in enum order, with that
 * journal name. GetDbNameByPrimalIdentifier and GetPrimalIdentifierByDbName are an inverse pair,
 * the date overloads all funnel into GetDateName3, and GetVoivodeships wraps each WDU_ member in a
 * PrimalIdentifierInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Solmeren.ProjectsCommon.Journal
{
    /// <summary>
    /// Zestaw meted pomocoicznych dla Pierwotnych Identyfikatorów
    /// </summary>
    public static class PrimalIdentifierHelper
    {
        /// <summary>
        /// #2354 Zmiana nazwy dziennika na "Dziennik Urzędowy" + GetPublisherNameForPrimaryIdentifier
        /// </summary>
        public const string JournalNameGenitive = "Dziennika Urzędowego";

        /// <summary>
        /// Zwraca spis dzienników wojewódzkich
        /// </summary>
        /// <returns>Spis dzienników w IEnumerable</returns>
        public static IEnumerable<PrimalIdentifierInfo> GetVoivodeships()
        {
            Type enumType = typeof(PrimalIdentifier);

            // The filter works on member names, not on values. Enum.GetValues returns members in
            // ascending order of their underlying values, so the list keeps that order rather than
            // an alphabetical one.
            IEnumerable<PrimalIdentifier> vs = from PrimalIdentifier xe in Enum.GetValues(enumType)
                                               where xe.ToString().StartsWith("WDU_")
                                               select xe;
            List<PrimalIdentifierInfo> v = new List<PrimalIdentifierInfo>();


            foreach (PrimalIdentifier xe in vs)
            {
                PrimalIdentifierInfo info = new PrimalIdentifierInfo(xe);

                if (info.Id != PrimalIdentifier.None)
                    v.Add(info);
            }

            // The result is a materialized List behind an IEnumerable, so callers can enumerate it
            // several times without re-running the query or building new PrimalIdentifierInfo
            // objects.
            return v;
        }

        /// <summary>
        /// Pobiera List dzienników w postaci tabeli z kolumnami Oid i Name
        /// </summary>
        /// <returns>Kolekcje dzienników w postaci DataTable</returns>
        public static DataTable GetEnumTable()
        {
            // An item is excluded when either its enum name or its description equals one of
            // these, ignoring case.
            string[] excludedItems = new string[] { "None", "SOLMEREN_DEMO" };

            Type enumType = typeof(PrimalIdentifier);
            
            DataTable t = new DataTable();
            // The Oid column is typed as the enum itself, so each row stores a PrimalIdentifier
            // value and a reader can cast the cell straight back to the enum.
            t.Columns.Add("Oid", enumType);
            // Holds GetJournalName text, which is not the description that the rows are sorted by.
            t.Columns.Add("Name", typeof(string));

            // Rows are ordered by description with the default string comparer, but they display
            // GetJournalName. Most names share the "Dziennik Urzędowy " prefix, so their relative
            // order matches the order of their descriptions. DZIENNIK_USTAW and MONITOR_POLSKI
            // show their bare description, yet they are placed among the rest by that same
            // description.
            IEnumerable<PrimalIdentifier> pris = from PrimalIdentifier xe in Enum.GetValues(enumType)
                                                        let xe2 = xe.GetDescription()
                                                        orderby xe2
                                                        select xe;
            bool isExcluded;

            foreach (PrimalIdentifier xe in pris)
            {
                isExcluded = false;

                // The check runs for every member against both lists, and the comparison
                // lowercases both sides. A member whose description is, for example, "none" in any
                // letter case is therefore dropped as well.
                if (excludedItems != null)
                    foreach (string xe2 in excludedItems)
                        if (xe2.ToLower() == xe.ToString().ToLower() || xe2.ToLower() == xe.GetDescription().ToLower())
                        {
                            isExcluded = true;
                            // One match is enough to exclude the item, so the remaining names are
                            // not checked.
                            break;
                        }

                if (isExcluded)
                {
                    isExcluded = false;
                    // Skips adding a row, so excluded members leave no gap or placeholder in the
                    // table.
                    continue;
                }

                t.Rows.Add(new object[] { xe, GetJournalName(xe) });
            }

            return t;
        }

        /// <summary>
        /// Pobiera Pierwotny Identyfikator po powiaznej nazwie
        /// </summary>
        /// <param name="journalName">Powiązana nazwa dziennika</param>
        /// <returns>Indetyfikator pierwotny</returns>
        public static PrimalIdentifier GetPrimalIdentifierByJournalName(string journalName)
        {
            // Enum.GetValues yields members in ascending value order. If two members produce the
            // same journal name, the one with the lower value wins.
            Array primaryIDs = Enum.GetValues(typeof(PrimalIdentifier));
            
            foreach (object id in primaryIDs)
            {
                PrimalIdentifier a = (PrimalIdentifier)id;

                // The input is compared with the full GetJournalName text using ordinal,
                // case-sensitive string equality. For most journals the caller must therefore pass
                // "Dziennik Urzędowy " plus the description, and for DZIENNIK_USTAW and
                // MONITOR_POLSKI only the description. A null input matches nothing and falls
                // through to SOLMEREN_DEMO.
                if (PrimalIdentifierHelper.GetJournalName(a) == journalName)
                {
                    return a;
                }
            }

            // Any name that matches no journal yields SOLMEREN_DEMO, not None.
            return PrimalIdentifier.SOLMEREN_DEMO;
        }

        /// <summary>
        /// Pobiera nazwę miasta dla dziennika
        /// </summary>
        /// <param name="pi">Dziennik</param>
        /// <returns>Nazwę miasta</returns>
        public static string GetCity(PrimalIdentifier pi)
        {
            // This start value never survives, because every branch of the switch, the default
            // included, assigns a non-empty city name.
            string city = string.Empty;

            switch (pi)
            {
                case PrimalIdentifier.WDU_B:
                    city = "Białystok";
                    break;
                case PrimalIdentifier.WDU_C:
                    city = "Bydgoszcz";
                    break;
                case PrimalIdentifier.WDU_D:
                    city = "Wrocław";
                    break;
                case PrimalIdentifier.WDU_E:
                    city = "Łódź";
                    break;
                case PrimalIdentifier.WDU_F:
                    city = "Gorzów Wielkopolski";
                    break;
                case PrimalIdentifier.WDU_G:
                    city = "Gdańsk";
                    break;
                case PrimalIdentifier.WDU_K:
                    city = "Kraków";
                    break;
                case PrimalIdentifier.WDU_L:
                    city = "Lublin";
                    break;
                case PrimalIdentifier.WDU_N:
                    city = "Olsztyn";
                    break;
                case PrimalIdentifier.WDU_O:
                    city = "Opole";
                    break;
                case PrimalIdentifier.WDU_P:
                    city = "Poznań";
                    break;
                case PrimalIdentifier.WDU_R:
                    city = "Rzeszów";
                    break;
                case PrimalIdentifier.WDU_S:
                    city = "Katowice";
                    break;
                case PrimalIdentifier.WDU_T:
                    city = "Kielce";
                    break;
                case PrimalIdentifier.WDU_W:
                    city = "Warszawa";
                    break;
                case PrimalIdentifier.WDU_Z:
                    city = "Szczecin";
                    break;
                // DUM_MRIRW has its own case, but it gives the same result as the default.
                case PrimalIdentifier.DUM_MRIRW:
                    city = "Warszawa";
                    break;
                // None and every identifier without a case, such as DU_NBP, also get "Warszawa".
                default:
                    city = "Warszawa";
                    break;
            }

            return city;
        }

        /// <summary>
        /// #2396 Dostarczenie danych dla publisher-info
        /// </summary>
        /// <param name="primaryIdentifier">Identyfikator dziennika</param>
        /// <returns>Wydawnicy</returns>
        public static string GetPublisherInfo(PrimalIdentifier primaryIdentifier)
        {
            // Every switch branch overwrites this value. The "Wojewody " prefix is added again at
            // the return, based only on the member name.
            string result = "Wojewody ";
            
            switch (primaryIdentifier)
            {
                case PrimalIdentifier.WDU_B:
                    result = "Podlaskiego";
                    break;
                case PrimalIdentifier.WDU_C:
                    result = "Kujawsko-Pomorskiego";
                    break;
                case PrimalIdentifier.WDU_D:
                    result = "Dolnośląskiego";
                    break;
                case PrimalIdentifier.WDU_E:
                    result = "Łódzkiego";
                    break;
                case PrimalIdentifier.WDU_F:
                    result = "Lubuskiego";
                    break;
                case PrimalIdentifier.WDU_G:
                    result = "Pomorskiego";
                    break;
                case PrimalIdentifier.WDU_K:
                    result = "Małopolskiego";
                    break;
                case PrimalIdentifier.WDU_L:
                    result = "Lubelskiego";
                    break;
                case PrimalIdentifier.WDU_N:
                    result = "Warmiński-Mazurksiego";
                    break;
                case PrimalIdentifier.WDU_O:
                    result = "Opolskiego";
                    break;
                case PrimalIdentifier.WDU_P:
                    result = "Wielkopolskiego";
                    break;
                case PrimalIdentifier.WDU_R:
                    result = "Podkarpackiego";
                    break;
                case PrimalIdentifier.WDU_S:
                    result = "Śląskiego";
                    break;
                case PrimalIdentifier.WDU_T:
                    result = "Świętokrzyskiego";
                    break;
                case PrimalIdentifier.WDU_W:
                    result = "Mazowieckiego";
                    break;
                case PrimalIdentifier.WDU_Z:
                    result = "Zachodniopomorskiego";
                    break;
                // SOLMEREN_DEMO does not start with "WDU_", so its text is returned without the
                // "Wojewody " prefix.
                case PrimalIdentifier.SOLMEREN_DEMO:
                    result = "Prezesa SOLMEREN";
                    break;
                // Every identifier without a case, None included, yields an empty string, because
                // only names starting with "WDU_" get the prefix.
                default:
                    result = String.Empty;
                    break;
            }

            // The region names above are genitive adjectives that complete the prefix. WDU_S, for
            // example, gives "Wojewody Śląskiego", while DU_NBP gives "".
            return primaryIdentifier.ToString().StartsWith("WDU_") ? "Wojewody " + result : result;
        }
        
        /// <summary>
        /// #2354 Zmiana nazwy dziennika na "Dziennik Urzędowy" + GetPublisherNameForPrimaryIdentifier
        /// </summary>
        /// <param name="pi">Dziennik urzędowy</param>
        /// <returns>Nazwę województwa</returns>
        public static string GetStateName(PrimalIdentifier pi)
        {
            // Every branch overwrites this start value, so the method never returns an empty
            // string.
            string name = string.Empty;
            
            switch (pi)
            {
                // These are nominative adjective forms. GetPublisherNameForPrimaryIdentifier
                // appends " Urząd Wojewódzki" to them, so a change here also changes the publisher
                // names.
                case PrimalIdentifier.WDU_B:
                    name = "Podlaski";
                    break;
                case PrimalIdentifier.WDU_C:
                    name = "Kujawsko Pomorski";
                    break;
                case PrimalIdentifier.WDU_D:
                    name = "Dolnośląski";
                    break;
                case PrimalIdentifier.WDU_E:
                    name = "Łódźki";
                    break;
                case PrimalIdentifier.WDU_F:
                    name = "Lubuski";
                    break;
                case PrimalIdentifier.WDU_G:
                    name = "Pomorski";
                    break;
                case PrimalIdentifier.WDU_K:
                    name = "Małopolski";
                    break;
                case PrimalIdentifier.WDU_L:
                    name = "Lubelski";
                    break;
                case PrimalIdentifier.WDU_N:
                    name = "Warmiński Mazurski";
                    break;
                case PrimalIdentifier.WDU_O:
                    name = "Opolski";
                    break;
                case PrimalIdentifier.WDU_P:
                    name = "Wielkopolski";
                    break;
                case PrimalIdentifier.WDU_R:
                    name = "Podkarpacki";
                    break;
                case PrimalIdentifier.WDU_S:
                    name = "Śląski";
                    break;
                case PrimalIdentifier.WDU_T:
                    name = "Świętokrzyski";
                    break;
                case PrimalIdentifier.WDU_W:
                    name = "Mazowiecki";
                    break;
                case PrimalIdentifier.WDU_Z:
                    name = "Zachodniopomorski";
                    break;
                // None and every identifier that does not start with WDU_ get "Warszawa".
                default:
                    name = "Warszawa";
                    break;
            }

            return name;
        }

        /// <summary>
        /// Pozwala dla podanej nazwy bazy danych pobrać pierwotny identyfikator
        /// </summary>
        public static PrimalIdentifier GetPrimalIdentifierByDbName(string dbName)
        {
            // A null dbName throws NullReferenceException at the ToLower call below. Because the
            // input is lowercased, the match ignores case, so "EPOCZTA3_MUW" also gives WDU_W.
            PrimalIdentifier pi = PrimalIdentifier.None;

            // The pairs here must stay the reverse of GetDbNameByPrimalIdentifier so a name and
            // its identifier round-trip.
            switch (dbName.ToLower())
            {
                case "epoczta3_muw":
                    pi = PrimalIdentifier.WDU_W;
                    break;
                case "epoczta3_puw":
                    pi = PrimalIdentifier.WDU_R;
                    break;
                case "epoczta3_ouw":
                    pi = PrimalIdentifier.WDU_O;
                    break;
                case "epoczta3_luw":
                    pi = PrimalIdentifier.WDU_F;
                    break;
                case "epoczta3_duw":
                    pi = PrimalIdentifier.WDU_D;
                    break;
                case "epoczta3_uwl":
                    pi = PrimalIdentifier.WDU_E;
                    break;
                case "epoczta3_uwb":
                    pi = PrimalIdentifier.WDU_B;
                    break;
                case "epoczta3_suw":
                    pi = PrimalIdentifier.WDU_T;
                    break;
                case "epoczta3_zuw":
                    pi = PrimalIdentifier.WDU_Z;
                    break;
                case "epoczta3_kuw":
                    pi = PrimalIdentifier.WDU_C;
                    break;
                case "epoczta3_uwk":
                    pi = PrimalIdentifier.WDU_S;
                    break;
                case "epoczta3_uwm":
                    pi = PrimalIdentifier.WDU_K;
                    break;
                case "epoczta3_uwp":
                    pi = PrimalIdentifier.WDU_G;
                    break;
                case "epoczta3_lub":
                    pi = PrimalIdentifier.WDU_L;
                    break;
                case "epoczta3_uww":
                    pi = PrimalIdentifier.WDU_P;
                    break;
                case "epoczta3_uwo":
                    pi = PrimalIdentifier.WDU_N;
                    break;
                // These three entries are the only ones here outside the WDU_ voivodeship
                // journals.
                case "epoczta3_nbp":
                    pi = PrimalIdentifier.DU_NBP;
                    break;
                case "epoczta3_minrol":
                    pi = PrimalIdentifier.DUM_MRIRW;
                    break;
                case "epoczta3_pokazowka":
                    pi = PrimalIdentifier.SOLMEREN_DEMO;
                    break;
                // Any name not listed, including the empty string that GetDbNameByPrimalIdentifier
                // returns for unlisted identifiers, maps to None.
                default:
                    pi = PrimalIdentifier.None;
                    break;
            }
            
            return pi;
        }

        /// <summary>
        /// Pozwala dla podanego identyfikatora pierwotnego na podanie nazwy bazy danych
        /// </summary>
        public static string GetDbNameByPrimalIdentifier(PrimalIdentifier identifier)
        {
            // Identifiers without a case, None included, return this empty string. Passing it back
            // to GetPrimalIdentifierByDbName gives None.
            string name = string.Empty;

            switch (identifier)
            {
                case PrimalIdentifier.WDU_B:
                    name = "epoczta3_uwb";
                    break;
                case PrimalIdentifier.WDU_C:
                    name = "epoczta3_kuw";
                    break;
                case PrimalIdentifier.WDU_D:
                    name = "epoczta3_duw";
                    break;
                case PrimalIdentifier.WDU_E:
                    name = "epoczta3_uwl";
                    break;
                case PrimalIdentifier.WDU_F:
                    name = "epoczta3_luw";
                    break;
                case PrimalIdentifier.WDU_G:
                    name = "epoczta3_uwp";
                    break;
                case PrimalIdentifier.WDU_K:
                    name = "epoczta3_uwm";
                    break;
                case PrimalIdentifier.WDU_L:
                    name = "epoczta3_lub";
                    break;
                case PrimalIdentifier.WDU_N:
                    name = "epoczta3_uwo";
                    break;
                case PrimalIdentifier.WDU_O:
                    name = "epoczta3_ouw";
                    break;
                case PrimalIdentifier.WDU_P:
                    name = "epoczta3_uww";
                    break;
                case PrimalIdentifier.WDU_R:
                    name = "epoczta3_puw";
                    break;
                case PrimalIdentifier.WDU_S:
                    name = "epoczta3_uwk";
                    break;
                case PrimalIdentifier.WDU_T:
                    name = "epoczta3_suw";
                    break;
                case PrimalIdentifier.WDU_W:
                    name = "epoczta3_muw";
                    break;
                case PrimalIdentifier.WDU_Z:
                    // This name and the one for SOLMEREN_DEMO use mixed case.
                    // GetPrimalIdentifierByDbName lowercases its input, so they still map back,
                    // but any other comparison against these names must ignore case.
                    name = "ePoczta3_zuw";
                    break;
                case PrimalIdentifier.DUM_MRIRW:
                    name = "epoczta3_minrol";
                    break;
                case PrimalIdentifier.DU_NBP:
                    name = "epoczta3_nbp";
                    break;
                case PrimalIdentifier.SOLMEREN_DEMO:
                    name = "ePoczta3_pokazowka";
                    break;
            }

            return name;
        }

        /// <summary>
        /// Pobiera Primary Identifier na podsatwie nazwy
        /// </summary>
        /// <param name="name">Nazwa dziennika</param>
        /// <returns>Identyfikator pierwotny</returns>
        public static PrimalIdentifier GetPrimalIdentifier(string name)
        {
            // Returned unchanged whenever parsing fails.
            PrimalIdentifier pi = PrimalIdentifier.None;
            
            try
            {
                // Enum.Parse matches member names case-sensitively. It also accepts a numeric
                // string, even one that is not a defined member, and a comma-separated list of
                // names. Any exception, from null, empty or unknown text, is swallowed by the
                // empty catch, so the caller gets None.
                pi = (PrimalIdentifier)Enum.Parse(typeof(PrimalIdentifier), name);
            }
            catch { }

            return pi;
        }
        
        /// <summary>
        /// Example: 2010-10-22 under a Polish culture gives "dnia 22 października 2010 r.".
        /// </summary>
        public static string GetDateName(DateTime date)
        {
            // The DateTime is turned into text and parsed back in GetDateName3 with the current
            // culture. The format written by ToShortDateStringPL must therefore be readable by
            // that culture.
            return GetDateName3(date.ToShortDateStringPL(), "dnia");
        }

        /// <summary>
        /// The string is passed through untouched. Convert.ToDateTime turns a null string into
        /// DateTime.MinValue, so null yields a phrase for that date instead of an exception.
        /// </summary>
        public static string GetDateName2(string dateString)
        {
            return GetDateName3(dateString, "z dnia");
        }

        /// <summary>
        /// The same as GetDateName apart from the "z dnia" prefix.
        /// </summary>
        public static string GetDateName2(DateTime date)
        {
            return GetDateName3(date.ToShortDateStringPL(), "z dnia");
        }

        /// <summary>
        /// The string is parsed with the current culture, so it must be in a format that culture
        /// reads, and the month name is that culture's genitive form. Example: "22.10.2010" with
        /// prefix "z dnia" gives "z dnia 22 października 2010 r."; unlike GetFullTitle there is a
        /// space before "r.".
        /// </summary>
        public static string GetDateName3(string dateString, string datePrefix)
        {
            // Text that the current culture cannot read throws FormatException, which is not
            // caught here.
            DateTime date = Convert.ToDateTime(dateString);

            // MonthGenitiveNames has thirteen entries. Month 1 to 12 maps to index 0 to 11, so the
            // empty thirteenth entry is never used.
            string month = System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];

            // Argument order differs from placeholder order: {3} is the prefix, then day, month
            // and year.
            return string.Format("{3} {0} {1} {2} r.", date.Day, month, date.Year, datePrefix);
        }

        /// <summary>
        /// #2354 Zmiana nazwy dziennika na "Dziennik Urzędowy" + GetPublisherNameForPrimaryIdentifier
        /// </summary>
        public static string GetEditorialOfficeName(PrimalIdentifier p)
        {
            // The genitive text is written out here rather than taken from JournalNameGenitive,
            // though it is the same text. Unlike GetJournalName, it is used for the national
            // journals too, so DZIENNIK_USTAW also gets "Redakcja Dziennika Urzędowego " before
            // its description.
            return "Redakcja Dziennika Urzędowego " + p.GetDescription();
        }

        /// <summary>
        /// #2354 Zmiana nazwy dziennika na "Dziennik Urzędowy" + GetPublisherNameForPrimaryIdentifier
        /// </summary>
        public static string GetJournalName(PrimalIdentifier p)
        {
            // The two national journals are named by their description alone; every other journal
            // gets the "Dziennik Urzędowy " prefix.
            if (p == PrimalIdentifier.DZIENNIK_USTAW || p == PrimalIdentifier.MONITOR_POLSKI)
                return p.GetDescription();

            // GetEnumTable and GetPrimalIdentifierByJournalName both rely on this exact text.
            // Changing the prefix changes the names that the lookup accepts.
            return "Dziennik Urzędowy " + p.GetDescription();
        }

        /// <summary>
        /// #2354 Zmiana nazwy dziennika na "Dziennik Urzędowy" + GetPublisherNameForPrimaryIdentifier
        /// </summary>
        public static string GetJournalNameGenetive(PrimalIdentifier p)
        {
            // Leaves out the line break, so the result stays on one line, for example
            // JournalNameGenitive, a space, then the description.
            return GetJournalNameGenetive(p, false);
        }

        /// <summary>
        /// #2354 Zmiana nazwy dziennika na "Dziennik Urzędowy" + GetPublisherNameForPrimaryIdentifier; 
        ///       Dodanie znaku przechodzenia do następnej linii dla poszczególnych nazw DS i MP
        /// </summary>
        public static string GetJournalNameGenetive(PrimalIdentifier p, bool addLineBeakForDefaultName)
        {
            // The national journals have fixed genitive names and never get the line break; others
            // use JournalNameGenitive plus the description.
            switch (p)
            {
                case PrimalIdentifier.DZIENNIK_USTAW:
                    return "Dziennika Ustaw";
                case PrimalIdentifier.MONITOR_POLSKI:
                    return "Monitora Polskiego";
                default :
                    return FormatGenetiveJournalName(p, addLineBeakForDefaultName);
            }
        }

        /// <summary>
        /// The method is public and applies no national-journal check. Called directly with
        /// DZIENNIK_USTAW, it returns the generic "Dziennika Urzędowego ..." form instead of
        /// "Dziennika Ustaw".
        /// </summary>
        public static string FormatGenetiveJournalName(PrimalIdentifier p, bool addLineBreak)
        {
            if (addLineBreak)
            {
                // Environment.NewLine is "\r\n" on Windows, so the generic part and the
                // description fall on separate lines.
                return String.Format("{0}{1}{2}", JournalNameGenitive, Environment.NewLine, p.GetDescription());
            }

            // A single space separates the constant from the description when no line break is
            // asked for.
            return JournalNameGenitive + " " + p.GetDescription();
        }

        /// <summary>
        /// #2354 Zmiana nazwy dziennika na "Dziennik Urzędowy" + GetPublisherNameForPrimaryIdentifier
        /// </summary>
        public static string GetPublisherNameForPrimaryIdentifier(PrimalIdentifier p)
        {
            // The leading space joins it to the region adjective, e.g. "Mazowiecki Urząd
            // Wojewódzki" for WDU_W.
            string unw = " Urząd Wojewódzki";

            // Every WDU case listed here also has its own case in GetStateName, so that method's
            // "Warszawa" default is never reached from here.
            switch (p)
            {
                case PrimalIdentifier.WDU_D:
                case PrimalIdentifier.WDU_C:
                case PrimalIdentifier.WDU_L:
                case PrimalIdentifier.WDU_F:
                case PrimalIdentifier.WDU_E:
                case PrimalIdentifier.WDU_K:
                case PrimalIdentifier.WDU_W:
                case PrimalIdentifier.WDU_O:
                case PrimalIdentifier.WDU_R:
                case PrimalIdentifier.WDU_B:
                case PrimalIdentifier.WDU_G:
                case PrimalIdentifier.WDU_S:
                case PrimalIdentifier.WDU_T:
                case PrimalIdentifier.WDU_N:
                case PrimalIdentifier.WDU_P:
                case PrimalIdentifier.WDU_Z:
                    // Joins the nominative region adjective with the office name. WDU_B, for
                    // example, gives "Podlaski Urząd Wojewódzki".
                    return String.Format("{0}{1}", GetStateName(p), unw);
                case PrimalIdentifier.SOLMEREN_DEMO:
                    return "Demonstracyjna Aplikacja SOLMEREN-Galdavia";
                case PrimalIdentifier.DUM_MRIRW:
                    return "Minister Rolnictwa i Rozwoju Wsi";
                case PrimalIdentifier.DZIENNIK_USTAW:
                    return "Dziennik Ustaw";
                case PrimalIdentifier.MONITOR_POLSKI:
                    return "Monitor Polski";
                case PrimalIdentifier.DU_GUM:
                    return "Główny Urzędu Miar";
                case PrimalIdentifier.DU_GUS:
                    return "Główny Urzędu Statystycznego";
                case PrimalIdentifier.DU_KGP:
                    return "Komenda Głównej Policji";
                case PrimalIdentifier.DU_PSP:
                    return "Komenda Głównej Państwowej Straży Pożarnej";
                case PrimalIdentifier.DU_SG:
                    return "Komenda Głównej Straży Granicznej";
                case PrimalIdentifier.DU_KPWiG:
                    return "Komisja Papierów Wartościowych i Giełd";
                case PrimalIdentifier.DU_KIE:
                    return "Komitetet Integracji Europejskiejr";
                case PrimalIdentifier.DU_KNUFE:
                    return "Komisja Nadzoru Ubezpieczeń i Funduszy Emerytalnych";
                case PrimalIdentifier.DUM_MEN:
                    return "Minister Edukacji Narodowej";
                case PrimalIdentifier.DUM_MF:
                    return "Minister Finansów";
                case PrimalIdentifier.DUM_MI:
                    return "Minister Infrastruktury";
                case PrimalIdentifier.DUM_MK:
                    return "Minister Kultury i Dziedzictwa Narodowego";
                case PrimalIdentifier.DUM_KBN:
                    return "Minister Nauki i Informatyzacji i Komitetu Badań Naukowych";
                case PrimalIdentifier.DUM_MON:
                    return "Minister Obrony Narodowej";
                case PrimalIdentifier.DUM_MPI:
                    return "Minister Pracy i Polityki Społecznej";
                case PrimalIdentifier.DUM_MS:
                    return "Minister Sprawiedliwości";
                case PrimalIdentifier.DUM_MSP:
                    return "Minister Skarbu Państwa";
                case PrimalIdentifier.DUM_MSW:
                    return "Minister Spraw Wewnętrznych i Administracji";
                case PrimalIdentifier.DUM_MSZ:
                    return "Minister Spraw Zagranicznych";
                case PrimalIdentifier.DUM_MSR:
                    return "Minister Środowiska i Głównego Inspektora Ochrony Środowiska";
                case PrimalIdentifier.DUM_MTIB:
                    return "Minister Transportu i Budownictwa";
                case PrimalIdentifier.DUM_MTIG:
                    return "Minister Transportu i Gospodarki Morskiej";
                case PrimalIdentifier.DUM_MZ:
                    return "Minister Zdrowia";
                case PrimalIdentifier.DUM_MG:
                    return "Minister Gospodarki";
                case PrimalIdentifier.DUM_MRR:
                    return "Minister Rozwoju Regionalnego";
                case PrimalIdentifier.DUM_MSiT:
                    return "Minister Sportu i Turystyki";
                case PrimalIdentifier.DUM_MNiSW:
                    return "Minister Nauki i Szkolnictwa Wyższego";
                case PrimalIdentifier.DU_NBP:
                    return "Narodowy Bank Polski";
                case PrimalIdentifier.DU_UKE:
                    return "Komunikacja Elektroniczna";
                case PrimalIdentifier.DU_ULC:
                    return "Urząd Lotnictwa Cywilnego";
                case PrimalIdentifier.DU_UMI:
                    return "Urząd Mieszkalnictwa i Rozwoju Miast";
                case PrimalIdentifier.DU_UOK:
                    return "Urząd Ochrony Konkurencji i Konsumentów";
                case PrimalIdentifier.DU_UPR:
                    return "Urząd Patentowy Rzeczypospolitej Polskiej";
                case PrimalIdentifier.DU_WUG:
                    return "Wyższy Urząd Górniczy";
                case PrimalIdentifier.DU_ZUS:
                    return "Zakład Ubezpieczeń Społecznych";
                case PrimalIdentifier.DUUE_L:
                    return "WE i Dziennik Urzędowy UE seria L";
                case PrimalIdentifier.DUUE_C:
                    return "WE i Dziennik Urzędowy UE seria C.";
                case PrimalIdentifier.DU_PAA:
                    return "Państwowa Agencja Atomistyki";
                case PrimalIdentifier.DU_CBA:
                    return "Centralne Biuro Antykorupcyjne";
                case PrimalIdentifier.DU_KRUS:
                    return "Prezes Kasy Rolniczego Ubezpieczenia Społecznego";
            }

            // Identifiers without a case, including None, return string.Empty.
            return string.Empty;
        }

    }

    /// <summary>
    /// Informacje o pierwotnych identyfikatorach
    /// </summary>
    public class PrimalIdentifierInfo
    {
        /// <summary>
        /// Identyfikator dziennika
        /// </summary>
        public PrimalIdentifier Id
        {
            // Id, Name and DbName are set only in the constructors, so an instance does not change
            // once it is built.
            get;
            private set;
        }

        /// <summary>
        /// Nazwa dziennika
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        public string DbName
        {
            get;
            private set;
        }

        /// <summary>
        /// Sets non-null defaults before the public constructor overwrites them.
        /// </summary>
        private PrimalIdentifierInfo()
        {
            Id = PrimalIdentifier.None;
            Name = String.Empty;
            DbName = String.Empty;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PrimalIdentifierInfo(PrimalIdentifier e)
            : this()
        {
            Id = e;
            // Name is the bare description without the "Dziennik Urzędowy " prefix, which ToString
            // adds.
            Name = e.GetDescription();
            // DbName holds the enum member name, such as "WDU_B", not the value from
            // GetDbNameByPrimalIdentifier.
            DbName = e.ToString();
        }

        public override string ToString()
        {
            // Always adds the prefix, unlike GetJournalName, which leaves it off for the two
            // national journals.
            return "Dziennik Urzędowy " + Name;
        }
    }
}
