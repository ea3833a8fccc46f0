/*
 * Defines licence enumerations for licence kind, support state and program edition, plus string
 * constants holding edition names. Some APXType members use these constants in Description
 * attributes, which is possible only because they are const.
 */
namespace Solmeren.ProjectsCommon.VELVENEX
{
    public enum APXLicenseType //Rodzaj licencji
    {
        Typical = 0, Continuation = 1, UpdateKey = 2, Unlimited = 3
    }

    public enum APXSupport
    {
        None = 0, IsSupported = 1, IsOutOfDate = 2, IsNotSupported = 3,
        Undefined = 4, UpToDate = 5, UpdateLicensed = 6, UpdateExpired = 7, Expired = 8
    }

    /// <summary>
    /// Program edition held in a licence (its number is the key's version element). The editions
    /// named in APXTypeConsts carry that name as their description.
    /// </summary>
    public enum APXType
    {
        [System.ComponentModel.Description(APXTypeConsts.None)]
        None = 0,
        [System.ComponentModel.Description(APXTypeConsts.APXStandard)]
        Standard = 1,
        [System.ComponentModel.Description(APXTypeConsts.APXNetwork)]
        Network = 2,
        StandardOrMoreUsers = 3,
        Professional = 4,
        [System.ComponentModel.Description(APXTypeConsts.APXOpenLite)]
        Lite = 5,
        /// <summary>
        /// These members take implicit values that continue after Lite: KPA is 6, and the count
        /// runs up to NONE at 18. Inserting a member here shifts every later value. NONE (18) is a
        /// different value from None (0).
        /// </summary>
        KPA, Legislator, LegalAct, APX, Capx, APX_subsydia_unijne_Annex, Docx, Html, Isap, Extern,
        XmlEditorPlus, OpenSource, NONE,
        Unknown = -1
    }

    /// <summary>
    /// No APXType member uses APXWorkgroup or APXWorkgroupShort as its description.
    /// </summary>
    public static class APXTypeConsts
    {
        public const string APXOpenLite = "APX Open Lite";
        public const string APXStandard = "APX Standard";
        public const string APXNetwork = "APX Standard Network";
        public const string APXWorkgroup = "APX Standard Network Workgroup";
        public const string APXWorkgroupShort = "APX Workgroup";
        public const string None = "Nieznana";
    }

}
