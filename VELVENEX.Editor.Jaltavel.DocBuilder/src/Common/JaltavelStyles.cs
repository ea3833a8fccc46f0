/*
 * Lists the named styles a template can use, pairing each member with a DescriptionAttribute,
 * imported by this using, whose text reflection over the enum field can read. No member has an
 * explicit value, so the compiler numbers them 0 to 118 in declaration order, and the digits
 * inside a name do not give its value. Most names follow a Style_NNN pattern, ten members near the
 * end drop it, and NONE closes the list. Inserting, removing or reordering a member renumbers
 * every member after it, which changes any numeric value that is stored or compared elsewhere.
 */
using System.ComponentModel;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    /// <summary>
    /// Enum określający rodzaj etykiet w szablonie
    /// </summary>
    public enum JaltavelStyles
    {
        /// <summary>
        /// Style_001_Normalny has value 0, so it is default(JaltavelStyles): a field of this type
        /// that was never assigned reads as this member, not as NONE.
        /// </summary>
        [Description("Normal")]
        Style_001_Normalny,
        [Description("NOTATKI_LEGISLATORA")]
        Style_002_NOTATKI_LEGISLATORA,
        /// <summary>
        /// From here most descriptions split a tag from its explanation with an en dash (–), not a
        /// hyphen-minus, so searching for '-' will not find that separator; Normal and
        /// NOTATKI_LEGISLATORA above have no dash at all.
        /// </summary>
        [Description("OZN_PROJEKTU – wskazanie daty lub wersji projektu")]
        Style_003_OZN_PROJEKTU,
        [Description("OZN_RODZ_AKTU – tzn. ustawa lub rozporządzenie i organ wydający")]
        Style_004_OZN_RODZ_AKTU_ustawa_lub_rozporzadzenie_organ_wydający,
        [Description("DATA_AKTU – data uchwalenia lub wydania aktu")]
        Style_005_DATA_AKTU,
        [Description("TYTUŁ_AKTU – przedmiot regulacji ustawy lub rozporządzenia")]
        Style_006_TYTUL_AKTU,
        [Description("NIEART_TEKST – tekst nieartykułowany (np. podst. prawna rozp. lub preambuła)")]
        Style_007_NIEART_TEKST,
        [Description("CZĘŚĆ(KSIĘGA) – oznaczenie i przedmiot części lub księgi")]
        Style_008_CZESC_KSIEGA,
        [Description("TYT(DZ)_OZN – oznaczenie tytułu lub działu")]
        Style_009_TYT_DZ_OZN_oznaczenie_tytulu_lub_dzialu,
        [Description("TYT(DZ)_PRZEDM – przedmiot regulacji tytułu lub działu")]
        Style_010_TYT_DZ__PRZEDM_przedmiot_regulacji_tytulu_lub_dzialu,
        [Description("ROZDZ(ODDZ)_OZN – oznaczenie rozdziału lub oddziału")]
        Style_011_ROZDZ_ODDZ_OZN_oznaczenie_rozdzialu_lub_oddzialu,
        [Description("ROZDZ(ODDZ)_PRZEDM – przedmiot regulacji rozdziału lub oddziału")]
        Style_012_ROZDZ_ODDZ_PRZEDM,
        /// <summary>
        /// Up to Style_017_Tiret the number in a name is one above the value:
        /// Style_013_ART_PAR_ustawy is 12 and Style_015_PKT_punkt is 14.
        /// </summary>
        [Description("ART(§) – art. ustawy (§ np. rozporządzenia)")]
        Style_013_ART_PAR_ustawy,
        [Description("UST(§) – ust. (§ np. kodeksu)")]
        Style_014_UST__paragraph_np_kodeksu,
        [Description("PKT – punkt")]
        Style_015_PKT_punkt,
        [Description("LIT – litera")]
        Style_016_Litera,
        [Description("TIR – tiret")]
        Style_017_Tiret,
        /// <summary>
        /// Style_017_PodwojneTiret is 17 while Style_017_Tiret is 16, so two names share the digits
        /// 017 and those digits are no unique key; from Style_018 to Style_020 the digits equal the
        /// value, 18 to 20.
        /// </summary>
        [Description("2TIR – podwójny tiret")]
        Style_017_PodwojneTiret,
        [Description("CZ_WSP_PKT – część wspólna punktów")]
        Style_018_CZ_WSP_PKT,
        [Description("CZ_WSP_LIT – część wspólna liter")]
        Style_019_CZ_WSP_LIT,
        [Description("CZ_WSP_TIR – część wspólna tiret")]
        Style_020_CZ_WSP_TIR,
        /// <summary>
        /// Style_022_Cytat is 21: the number 021 never appears in a name, yet the values have no
        /// gap, and from here every later name number runs ahead of its value, e.g. Style_041 is 27
        /// and Style_109 is 89.
        /// </summary>
        [Description("CYT – cytat np. przysięgi")]
        Style_022_Cytat,
        [Description("ODNOŚNIK – treść odnośnika")]
        Style_024_Odnosnik_tresc_odnosnika,
        [Description("PKT_ODNOŚNIKA – punkt odnośnika")]
        Style_025_Punkt_Odnosnika,
        [Description("CZ_WSP_PKT_ODNOŚNIKA – część wsp. punków odnośnika")]
        Style_026_CZ_WSP_PKT_ODNOSNIKA,
        [Description("TEKST_w_TABELI – tekst z wciętym pierw. wierszem")]
        Style_029_TEXT_TABELI_Wciety_Pierwszy_Wiersz,
        /// <summary>
        /// Style_029a_TEXT_TABELI_wysrodkowany is 26, right after Style_029 at 25; the letter after
        /// 029 is only part of the identifier and creates no value between them.
        /// </summary>
        [Description("TEKST_w_TABELI_WYŚRODKOWANY – tekst wyśrodkowany w poziomie")]
        Style_029a_TEXT_TABELI_wysrodkowany,
        /// <summary>
        /// This identifier contains Ł and Ą, and Style_176, Style_178, Style_181 and the IG members
        /// also contain Polish letters, so a lookup by member name, such as Enum.Parse, must use
        /// those exact characters.
        /// </summary>
        [Description("OZN_ZAŁĄCZNIKA – wskazanie nr załącznika")]
        Style_041_OZN_ZAŁĄCZNIKA_wskazanie_nr_zalacznika,
        /// <summary>
        /// The \" escapes put literal double quotes into the description text, so code that matches
        /// it must include them; this description and the Style_176 one have no en dash.
        /// </summary>
        [Description("TEKST\"Załącznik(i) do ...\"")]
        Style_042_Tekst_Zalacznik_Do,
        /// <summary>
        /// Descriptions that begin with a Z/ tag run from here to Style_080, values 29 to 61, each
        /// tag followed by an en dash and its explanation.
        /// </summary>
        [Description("Z/CZĘŚCI(KSIĘGI) – zm. ozn. i przedm. części (księgi) artykułem (punktem)")]
        Style_046_Z_CZESCI_KSIEGI_zm_ozn_i_przedm_czesci,
        [Description("Z/TYT(DZ)_OZN – zm. ozn. tytułu (działu) artykułem (punktem)")]
        Style_047_Z_TYT_DZ_OZN_zm_ozn_tytulu_dzialu_artykulem_punktem,
        [Description("Z/TYT(DZ)_PRZEDM – zm. przedm. tytułu lub działu artykułem (punktem)")]
        Style_048_Z_TYT_DZ_PRZEDM_zm_przedm_tytulu_lub_dzialu_artykulem_punktem,
        [Description("Z/ROZDZ(ODDZ)_OZN – zm. ozn. rozdz. (oddz.) artykułem (punktem)")]
        Style_049_Z_ROZDZ_ODDZ_OZN_zm_ozn_rozdz_oddz_artykulem_punktem,
        [Description("Z/ROZDZ(ODDZ)_PRZEDM – zm. przedm. rozdz. (oddz.) artykułem (punktem)")]
        Style_050_Z_ROZDZ_ODDZ_PRZEDM_zm_przedm_rozdz_oddz_artykulem_punktem,
        [Description("Z/ART(§) – zm. art. (§) artykułem (punktem)")]
        Style_051_Z_ART_Par_zm_art_Par_artykulem_punktem,
        [Description("Z/UST(§) – zm. ust. (§) artykułem (punktem)")]
        Style_052_Z_UST_Par_zm_ust_Par_artykulem_punktem,
        [Description("Z/PKT – zm. pkt artykułem (punktem)")]
        Style_053_Z_PKT_zm_pkt_artykulem_punktem,
        [Description("Z/LIT – zm. lit. artykułem (punktem)")]
        Style_054_Z_LIT_zm_lit_artykulem_punktem,
        [Description("Z/LIT_w_PKT – zm. lit. w pkt artykułem (punktem)")]
        Style_055_Z_LIT_w_PKT_zm_lit_w_pkt_artykulem_punktem,
        [Description("Z/TIR – zm. tir. artykułem (punktem)")]
        Style_056_Z_TIR_zm_tir_artykulem_punktem,
        [Description("Z/TIR_w_LIT – zm. tir. w lit. artykułem (punktem)")]
        Style_057_Z_TIR_w_LIT_zm_tir_w_lit_artykulem_punktem,
        [Description("Z/TIR_w_PKT – zm. tir. w pkt artykułem (punktem)")]
        Style_058_Z_TIR_w_PKT_zm_tir_w_pkt_artykulem_punktem,
        [Description("Z/CZ_WSP_PKT – zm. części wsp. pkt artykułem (punktem)")]
        Style_059_Z_CZ_WSP_PKT_zm_czesci_wsp_pkt_artykulem_punktem,
        [Description("Z/CZ_WSP_LIT – zm. części wsp. lit. artykułem (punktem)")]
        Style_060_Z_CZ_WSP_LIT_zm_czesci_wsp_lit_artykulem_punktem,
        [Description("Z/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt artykułem (punktem)")]
        Style_061_Z_CZ_WSP_LIT_w_PKT_zm_czesci_wsp_lit_w_pkt_artykulem_punktem,
        [Description("Z/CZ_WSP_TIR – zm. części wsp. tir. artykułem (punktem)")]
        Style_062_Z_CZ_WSP_TIR_zm_czesci_wsp_tir_artykulem_punktem,
        [Description("Z/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. artykułem (punktem)")]
        Style_063_Z_CZ_WSP_TIR_w_LIT_zm_czesci_wsp_tir_w_lit_artykulem_punktem,
        [Description("Z/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. w pkt artykułem (punktem)")]
        Style_064_Z_CZ_WSP_TIR_w_PKT_zm_czesci_wsp_tir_w_pkt_artykulem_punktem,
        [Description("Z/FRAG – zm. fragmentu (np. zdania) artykułem (punktem)")]
        Style_066_Z_FRAG_zm_fragmentu_np_zdania_artykulem_punktem,
        [Description("Z/NIEART_TEKST – zm. tekstu nieartykułowanego")]
        Style_067_Z_NIEART_TEKST_zm_tekstu_nieartykulowanego,
        [Description("Z/S_KARN – zm. sankcji karnej w szczególności w Kodeksie karnym")]
        Style_068_Z_S_KARN_zm_sankcji_karnej_w_szczegolnosci_w_Kodeksie_karnym,
        [Description("Z/ODNOŚNIKA – zm. tekstu odnośnika artykułem (punktem)")]
        Style_070_Z_ODNOSNIKA_zm_tekstu_odnosnika_artykulem_punktem,
        [Description("Z/PKT_ODNOŚNIKA – zm. pkt odnośnika artykułem (punktem)")]
        Style_071_Z_PKT_ODNOSNIKA_zm_pkt_odnosnika_artykulem_punktem,
        [Description("Z/PKT_w_ODNOŚNIKU – zm. pkt w zmienianym odnośniku artykułem (punktem)")]
        Style_072_Z_PKT_w_ODNOSNIKU_zm_pkt_w_zmienianym_odnosniku_artykulem_punktem,
        [Description("Z/LIT_ODNOŚNIKA – zm. lit. odnośnika artykułem (punktem)")]
        Style_073_Z_LIT_ODNOSNIKA_zm_lit_odnosnika_artykulem_punktem,
        [Description("Z/LIT_w_PKT_ODNOŚNIKA – zm. lit. w pkt odnośnika artykułem (punktem)")]
        Style_074_Z_LIT_w_PKT_ODNOSNIKA_zm_lit_w_pkt_odnosnika_artykulem_punktem,
        [Description("Z/LIT_w_PKT_w_ODNOŚNIKU – zm. lit. w pkt w zmienianym odnośniku artykułem (punktem)")]
        Style_075_Z_LIT_w_PKT_w_ODNOSNIKU_zm_lit_w_pkt_w_zmienianym_odnosniku_artykulem_punktem,
        [Description("Z/CZ_WSP_PKT_ODNOŚNIKA – zm. części wsp. pkt odnośnika artykułem (punktem)")]
        Style_076_Z_CZ_WSP_PKT_ODNOSNIKA_zm_czesci_wsp_pkt_odnosnika_artykulem_punktem,
        [Description("Z/CZ_WSP_PKT_w_ODNOŚNIKU – zm. części wsp. pkt w zmienianym odnośniku artykułem (punktem)")]
        Style_077_Z_CZ_WSP_PKT_w_ODNOSNIKU_zm_czesci_wsp_pkt_w_zmienianym_odnosniku_artykulem_punktem,
        [Description("Z/CZ_WSP_LIT_ODNOŚNIKA – zm. części wsp. lit odnośnika artykułem (punktem)")]
        Style_078_Z_CZ_WSP_LIT_ODNOSNIKA_zm_czesci_wsp_lit_odnosnika_artykulem_punktem,
        [Description("Z/CZ_WSP_LIT_w_PKT_ODNOŚNIKA – zm. części wsp. lit. w pkt odnośnika artykułem (punktem)")]
        Style_079_Z_CZ_WSP_LIT_w_PKT_ODNOSNIKA_zm_czesci_wsp_lit_w_pkt_odnosnika_artykulem_punktem,
        [Description("Z/CZ_WSP_LIT_w_PKT_w_ODNOŚNIKU – zm. części wsp. lit. w pkt w zmienianym odnośniku artykułem (punktem)")]
        Style_080_Z_CZ_WSP_LIT_w_PKT_w_ODNOSNIKU_zm_czesci_wsp_lit_w_pkt_w_zmienianym_odnosniku_artykulem_pkt,
        /// <summary>
        /// Descriptions with Z_LIT/ tags start here at value 62 and end with Style_095 at 76.
        /// </summary>
        [Description("Z_LIT/UST(§) – zm. ust. (§) literą")]
        Style_081_Z_LIT_UST_Par_zm_ust_Par_litera,
        [Description("Z_LIT/PKT – zm. pkt literą")]
        Style_082_Z_LIT_PKT_zm_pkt_litera,
        [Description("Z_LIT/LIT – zm. lit. literą")]
        Style_083_Z_LIT_LIT_zm_lit_litera,
        [Description("Z_LIT/LIT_w_PKT – zm. lit. w pkt literą")]
        Style_084_Z_LIT_LIT_w_PKT_zm_lit_w_pkt_litera,
        [Description("Z_LIT/TIR – zm. tir. literą")]
        Style_085_Z_LIT_TIR_zm_tir_litera,
        [Description("Z_LIT/TIR_w_LIT – zm. tir. w lit. literą")]
        Style_086_Z_LIT_TIR_w_LIT_zm_tir_w_lit_litera,
        [Description("Z_LIT/TIR_w_PKT – zm. tir. w pkt literą")]
        Style_087_Z_LIT_TIR_w_PKT_zm_tir_w_pkt_litera,
        [Description("Z_LIT/CZ_WSP_PKT – zm. części wsp. pkt literą")]
        Style_088_Z_LIT_CZ_WSP_PKT_zm_czesci_wsp_pkt_litera,
        [Description("Z_LIT/CZ_WSP_LIT – zm. części wsp. lit. literą")]
        Style_089_Z_LIT_CZ_WSP_LIT_zm_czesci_wsp_lit_litera,
        [Description("Z_LIT/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt literą")]
        Style_090_Z_LIT_CZ_WSP_LIT_w_PKT_zm_czesci_wsp_lit_w_pkt_litera,
        [Description("Z_LIT/CZ_WSP_TIR – zm. części wsp. tir. literą")]
        Style_091_Z_LIT_CZ_WSP_TIR_zm_czesci_wsp_tir_litera,
        [Description("Z_LIT/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. literą")]
        Style_092_Z_LIT_CZ_WSP_TIR_w_LIT_zm_czesci_wsp_tir_w_lit_litera,
        [Description("Z_LIT/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. w pkt literą")]
        Style_093_Z_LIT_CZ_WSP_TIR_w_PKT_zm_czesci_wsp_tir_w_pkt_litera,
        [Description("Z_LIT/FRAG – zm. lit. fragmentu (np. zdania) literą")]
        Style_094_Z_LIT_FRAG_zm_lit_fragmentu_np_zdania_litera,
        [Description("Z_LIT/S_KARN – zm. sankcji karnej literą")]
        Style_095_Z_LIT_S_KARN_zm_sankcji_karnej_litera,
        /// <summary>
        /// Descriptions with Z_TIR/ tags start here at value 77 and end with Style_109 at 89.
        /// </summary>
        [Description("Z_TIR/PKT – zm. pkt tiret")]
        Style_097_Z_TIR_PKT_zm_pkt_tiret,
        [Description("Z_TIR/LIT – zm. lit. tiret")]
        Style_098_Z_TIR_LIT_zm_lit_tiret,
        [Description("Z_TIR/LIT_w_PKT – zm. lit. w pkt tiret")]
        Style_099_Z_TIR_LIT_w_PKT_zm_lit_w_pkt_tiret,
        [Description("Z_TIR/TIR – zm. tir. tiret")]
        Style_100_Z_TIR_TIR_zm_tir_tiret,
        [Description("Z_TIR/TIR_w_LIT – zm. tir. w lit. tiret")]
        Style_101_Z_TIR_TIR_w_LIT_zm_tir_w_lit_tiret,
        [Description("Z_TIR/TIR_w_PKT – zm. tir. w pkt tiret")]
        Style_102_Z_TIR_TIR_w_PKT_zm_tir_w_pkt_tiret,
        [Description("Z_TIR/CZ_WSP_PKT – zm. części wsp. pkt tiret")]
        Style_103_Z_TIR_CZ_WSP_PKT_zm_czesci_wsp_pkt_tiret,
        [Description("Z_TIR/CZ_WSP_LIT – zm. części wsp. lit. tiret")]
        Style_104_Z_TIR_CZ_WSP_LIT_zm_czesci_wsp_lit_tiret,
        [Description("Z_TIR/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt tiret")]
        Style_105_Z_TIR_CZ_WSP_LIT_w_PKT_zm_czesci_wsp_lit_w_pkt_tiret,
        [Description("Z_TIR/CZ_WSP_TIR – zm. części wsp. tir. tiret")]
        Style_106_Z_TIR_CZ_WSP_TIR_zm_czesci_wsp_tir_tiret,
        [Description("Z_TIR/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. tiret")]
        Style_107_Z_TIR_CZ_WSP_TIR_w_LIT_zm_czesci_wsp_tir_w_lit_tiret,
        [Description("Z_TIR/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. tiret")]
        Style_108_Z_TIR_CZ_WSP_TIR_w_PKT_zm_czesci_wsp_tir_tiret,
        [Description("Z_TIR/FRAGM – zm. np. wpr. do wyliczenia tiret")]
        Style_109_Z_TIR_FRAGM_zm_np_wpr_do_wyliczenia_tiret,
        /// <summary>
        /// The ten members from here on, values 90 to 99, have neither the Style_ prefix nor a
        /// number, so code that picks styles by that prefix or reads the digits after it skips
        /// them; their descriptions still begin with tags such as Z/2TIR and CZ_WSP_2TIR.
        /// </summary>
        [Description("Z/2TIR – zm. podw. tir. artykułem (punktem)")]
        Z2TIRzmpodwtirartykuempunktem,
        [Description("CZ_WSP_2TIR – część wspólna podwójnych tiret")]
        CZWSP2TIRczwsplnapodwjnychtiret,
        [Description("Z_LIT/2TIR – zm. podw. tir. literą")]
        ZLIT2TIRzmpodwtirliter,
        [Description("Z_TIR/2TIR – zm. podw. tir. tiret")]
        ZTIR2TIRzmpodwtirtiret,
        [Description("Z_2TIR/CZ_WSP_LIT – zm. części wsp. lit. podwójnym tiret")]
        Z2TIRCZWSPLITzmczciwsplitpodwjnymtiret,
        [Description("Z/2TIR_w_PKT – zm. podw. tir. w pkt artykułem (punktem)")]
        Z2TIRwPKTzmpodwtirwpktartykuempunktem,
        [Description("Z_TIR/CZ_WSP_2TIR_w_LIT – zm. części wsp. podw. tir. w lit. tiret")]
        ZTIRCZWSP2TIRwLITzmczciwsppodwtirwlittiret,
        [Description("Z_TIR/2TIR_w_TIR – zm. podw. tir. w tir. tiret")]
        ZTIR2TIRwTIRzmpodwtirwtirtiret,
        [Description("Z_TIR/CZ_WSP_2TIR_w_TIR – zm. części wsp. podw. tir. w tir. tiret")]
        ZTIRCZWSP2TIRwTIRzmczciwsppodwtirwtirtiret,
        [Description("Z_2TIR/LIT – zm. lit. podwójnym tiret")]
        Z2TIRLITzmlitpodwjnymtiret,
        /// <summary>
        /// Names return to the Style_ form with Style_176, whose value is 100, not 176.
        /// </summary>
        [Description("TEKST\"OBWIESZCZENIE\"(NAZWA_ORGANU_WYDAJĄCEGO_OTJ)")]
        Style_176_TEKST_OBWIESZCZENIE_NAZWA_ORGANU_WYDAJĄCEGO_OTJ,
        [Description("DATA_OTJ – data wydania obwieszczenia tekstu jednolitego")]
        Style_177_DATA_OTJ_data_wydania_obwieszczenia_tekstu_jednolitego,
        [Description("TYTUŁ_OTJ – przedmiot obwieszczenia tekstu jednolitego")]
        Style_178_TYTUŁ_OTJ_przedmiot_obwieszczenia_tekstu_jednolitego,
        [Description("PKT_OTJ – punkt obwieszczenia tekstu jednolitego np. \"1.\"")]
        Style_179_PKT_OTJ_punkt_obwieszczenia_tekstu_jednolitego_np_1,
        [Description("PPKT_OTJ – podpunkt w obwieszczeniu tekstu jednolitego np. \"1)\"")]
        Style_180_PPKT_OTJ_podpunkt_w_obwieszczeniu_tekstu_jednolitego_np_1,
        [Description("CZ_WSP_PPKT_OTJ – część wsp. podpunktów w obwieszczeniu tekstu jednolitego")]
        Style_181_CZ_WSP_PPKT_OTJ_czesc_wsp_podpunktów_w_obwieszczeniu_tekstu_jednolitego,
        /// <summary>
        /// The twelve members from here to Style_P_K_pogrubienie_kursywa, values 106 to 117, have
        /// description tags wrapped in underscores, such as _K_ or _IG_P_, instead of the section
        /// and Z tags above.
        /// </summary>
        [Description("_BEZ_WERSALIKÓW_")]
        Style_Bez_Wersalikow,
        [Description("_ID_ – indeks dolny")]
        Style_ID_indeks_dolny,
        [Description("_ID_K_ – indeks dolny i kursywa")]
        Style_ID_K_indeks_dolny_i_kursywa,
        [Description("_ID_P_ – indeks dolny i pogrubienie")]
        Style_ID_P_indeks_dolny_i_pogrubienie,
        [Description("_ID_P_K_ – indeks dolny i pogrugienie kursywa")]
        Style_ID_P_K_indeks_dolny_i_pogrugienie_kursywa,
        [Description("_IG_ – indeks górny")]
        Style_IG_indeks_górny,
        [Description("_IG_K_ – indeks górny i kursywa")]
        Style_IG_K_indeks_górny_i_kursywa,
        [Description("_IG_P_ – indeks górny i pogrubienie")]
        Style_IG_P_indeks_górny_i_pogrubienie,
        [Description("_IG_P_K_ – indeks górny i pogrubienie kursywa")]
        Style_IG_P_K_indeks_gorny_pogrubienie_kursywa,
        [Description("_K_ – kursywa")]
        Style_K_kursywa,
        [Description("_P_ – pogrubienie")]
        Style_P_pogrubienie,
        [Description("_P_K_ – pogrubienie kursywa")]
        Style_P_K_pogrubienie_kursywa,
        /// <summary>
        /// NONE is last, with value 118, and its description is a sentence rather than a tag; a
        /// member added after it leaves every existing value unchanged, while one inserted earlier
        /// raises NONE and every member in between.
        /// </summary>
        [Description("Nie ustawiaj styli dla tego typu")]
        NONE
    }

 
}
