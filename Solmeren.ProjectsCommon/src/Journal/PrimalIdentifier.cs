/*
 * Defines identifiers for the authorities and official journals handled by the journal code, each
 * tied to a fixed integer and to a Polish display text in a DescriptionAttribute. The display text
 * is reachable only by reading that attribute through reflection, since member names differ from
 * it. A few members also carry a Category or an ElementName attribute, so code that reads those
 * must allow for their absence on most members. The integers are set explicitly and are not
 * contiguous, so the values can be stored or exchanged as numbers without depending on declaration
 * order.
 */
namespace Solmeren.ProjectsCommon.Journal
{
    /// <summary>
    /// Every member has a DescriptionAttribute, and most descriptions are in the genitive case
    /// ("Województwa ...", "Ministra ...").
    /// </summary>
    public enum PrimalIdentifier
    {
        [System.ComponentModel.Description("Wartość nieokreślona")]
        None = -1,
        [System.ComponentModel.Description("Województwa Dolnośląskiego")]
        WDU_D = 0,
        [System.ComponentModel.Description("Województwa Kujawsko-Pomorskiego")]
        WDU_C = 1,
        [System.ComponentModel.Description("Województwa Lubelskiego")]
        WDU_L = 2,
        [System.ComponentModel.Description("Województwa Lubuskiego")]
        WDU_F = 3,
        [System.ComponentModel.Description("Województwa Łódzkiego")]
        WDU_E = 4,
        [System.ComponentModel.Description("Województwa Małopolskiego")]
        WDU_K = 5,
        [System.ComponentModel.Description("Województwa Mazowieckiego")]
        WDU_W = 6,
        [System.ComponentModel.Description("Województwa Opolskiego")]
        WDU_O = 7,
        [System.ComponentModel.Description("Województwa Podkarpackiego")]
        WDU_R = 8,
        [System.ComponentModel.Description("Województwa Podlaskiego")]
        WDU_B = 9,
        [System.ComponentModel.Description("Województwa Pomorskiego")]
        WDU_G = 10,
        [System.ComponentModel.Description("Województwa Śląskiego")]
        WDU_S = 11,
        [System.ComponentModel.Description("Województwa Świętokrzyskiego")]
        WDU_T = 12,
        [System.ComponentModel.Description("Województwa Warmińsko-Mazurskiego")]
        WDU_N = 13,
        /// <summary>
        /// WDU_P is the only voivodeship member with a Category attribute, so a Category lookup on
        /// the other fifteen finds none.
        /// </summary>
        [System.ComponentModel.Description("Województwa Wielkopolskiego")]
        [System.ComponentModel.Category("Wielkopolski Urząd Wojewódzki")]
        WDU_P = 14,
        /// <summary>
        /// WDU_Z alone carries the ElementName attribute, whose text names an office rather than
        /// the voivodeship given in its description.
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("Zachodniopomorski Urząd Wojewódzki")]
        [System.ComponentModel.Description("Województwa Zachodniopomorskiego")]
        WDU_Z = 15,
  
        /// <summary>
        /// DUM_MRIRW takes 16 and sits apart from the other DUM_ members, which use 25 to 43 and
        /// 220.
        /// </summary>
        [System.ComponentModel.Description("Ministra Rolnictwa i Rozwoju Wsi")]
        DUM_MRIRW = 16,

        /// <summary>
        /// Here the description is the journal name in the nominative, while Category holds the
        /// genitive form that other members keep in Description.
        /// </summary>
        [System.ComponentModel.Description("Dziennik Ustaw")]
        [System.ComponentModel.Category("Dziennika Ustaw")]
        DZIENNIK_USTAW = 17,
        /// <summary>
        /// The attribute order differs from DZIENNIK_USTAW, which has no effect because attributes
        /// are looked up by type.
        /// </summary>
        [System.ComponentModel.Category("Monitora Polskiego")]
        [System.ComponentModel.Description("Monitor Polski")]
        MONITOR_POLSKI = 18,
        
        /// <summary>
        /// Values 19 to 55 run without gaps.
        /// </summary>
        [System.ComponentModel.Description("Głównego Urzędu Miar")]
        DU_GUM = 19,
        [System.ComponentModel.Description("Głównego Urzędu Statystycznego")]
        DU_GUS = 20,
        [System.ComponentModel.Description("Komendy Głównej Policji")]
        DU_KGP = 21,
        [System.ComponentModel.Description("Komendy Głównej Państwowej Straży Pożarnej")]
        DU_PSP = 22,
        [System.ComponentModel.Description("Komitetu Integracji Europejskiejr")]
        DU_KIE = 23,
        [System.ComponentModel.Description("Komisji Nadzoru Ubezpieczeń i Funduszy Emerytalnych")]
        DU_KNUFE = 24,
        [System.ComponentModel.Description("Ministra Edukacji Narodowej")]
        DUM_MEN = 25,
        [System.ComponentModel.Description("Ministra Finansów")]
        DUM_MF = 26,
        [System.ComponentModel.Description("Ministra Infrastruktury")]
        DUM_MI = 27,
        [System.ComponentModel.Description("Ministra Kultury i Dziedzictwa Narodowego")]
        DUM_MK = 28,
        [System.ComponentModel.Description("Ministra Nauki i Informatyzacji i Komitetu Badań Naukowych")]
        DUM_KBN = 29,
        [System.ComponentModel.Description("Ministra Obrony Narodowej")]
        DUM_MON = 30,
        [System.ComponentModel.Description("Ministra Pracy i Polityki Społecznej")]
        DUM_MPI = 31,
        [System.ComponentModel.Description("Ministra Sprawiedliwości")]
        DUM_MS = 32,
        [System.ComponentModel.Description("Ministra Skarbu Państwa")]
        DUM_MSP = 33,
        [System.ComponentModel.Description("Ministra Spraw Wewnętrznych i Administracji")]
        DUM_MSW = 34,
        [System.ComponentModel.Description("Ministra Spraw Zagranicznych")]
        DUM_MSZ = 35,
        [System.ComponentModel.Description("Ministra Środowiska")]
        DUM_MSR = 36,
        [System.ComponentModel.Description("Ministra Transportu i Budownictwa")]
        DUM_MTIB = 37,
        [System.ComponentModel.Description("Ministra Transportu i Gospodarki Morskiej")]
        DUM_MTIG = 38,
        [System.ComponentModel.Description("Ministra Zdrowia")]
        DUM_MZ = 39,
        [System.ComponentModel.Description("Ministra Gospodarki")]
        DUM_MG = 40,
        [System.ComponentModel.Description("Ministra Rozwoju Regionalnego")]
        DUM_MRR = 41,
        [System.ComponentModel.Description("Ministra Sportu i Turystyki")]
        DUM_MSiT = 42,
        [System.ComponentModel.Description("Ministra Nauki i Szkolnictwa Wyższego")]
        DUM_MNiSW = 43,
        [System.ComponentModel.Description("Narodowego Banku Polskiego")]
        DU_NBP = 44,
        [System.ComponentModel.Description("Komunikacji Elektronicznej")]
        DU_UKE = 45,
        [System.ComponentModel.Description("Urzędu Lotnictwa Cywilnego")]
        DU_ULC = 46,
        [System.ComponentModel.Description("Urzędu Mieszkalnictwa i Rozwoju Miast")]
        DU_UMI = 47,
        [System.ComponentModel.Description("Urzędu Ochrony Konkurencji i Konsumentów")]
        DU_UOK = 48,
        [System.ComponentModel.Description("Urzędu Patentowego Rzeczypospolitej Polskiej")]
        DU_UPR = 49,
        [System.ComponentModel.Description("Wyższego Urzędu Górniczego")]
        DU_WUG = 50,
        [System.ComponentModel.Description("Zakładu Ubezpieczeń Społecznych")]
        DU_ZUS = 51,
        [System.ComponentModel.Description("WE i Dziennik Urzędowy UE seria L")]
        DUUE_L = 52,
        [System.ComponentModel.Description("WE i Dziennik Urzędowy UE seria C.")]
        DUUE_C = 53,
        [System.ComponentModel.Description("Państwowej Agencji Atomistyki")]
        DU_PAA = 54,
        [System.ComponentModel.Description("Kasy Rolniczego Ubezpieczenia Społecznego")]
        DU_KRUS = 55,
        /// <summary>
        /// SOLMEREN_DEMO is 59, leaving 56 to 58 unnamed; casting 57 to this enum yields a value
        /// that Enum.IsDefined rejects and that has no DescriptionAttribute to read.
        /// </summary>
        [System.ComponentModel.Description("Demonstracyjna Aplikacja SOLMEREN-Galdavia")]
        SOLMEREN_DEMO = 59,

        /// <summary>
        /// The last five members use 220 to 224, so the enum spans -1 to 224 with gaps, and a range
        /// check such as value &lt;= 59 would exclude them.
        /// </summary>
        [System.ComponentModel.Description("Ministra Administracji i Cyfryzacji")]
        DUM_MAC = 220,
        [System.ComponentModel.Description("Komisji Papierów Wartościowych i Giełd")]
        DU_KPWiG = 221,
        [System.ComponentModel.Description("Komendy Głównej Straży Granicznej")]
        DU_SG = 222,
        [System.ComponentModel.Description("Główny Inspektorat Ochrony Środowiska")]
        DU_GIOS = 223,
        [System.ComponentModel.Description("Centralnego Biura Antykorupcyjnego")]
        DU_CBA = 224
    }
}
