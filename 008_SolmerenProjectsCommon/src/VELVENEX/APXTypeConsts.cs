namespace Solmeren.ProjectsCommon.VELVENEX
{
    public enum APXLicenseType //Rodzaj licencji
    {
        Typical = 0, Continuation = 1
    }

    public enum APXSupport
    {
        None = 0, IsSupported = 1, IsOutOfDate = 2, IsNotSupported = 3
    }

    public static class APXTypeConsts
    {
        public const string APXOpenLite = "APX Open Lite";
        /// <summary>
        /// APXStandard is a prefix of APXNetwork and APXWorkgroup, and APXNetwork is a prefix of
        /// APXWorkgroup, so StartsWith matches on a shorter name also hit the longer ones.
        /// </summary>
        public const string APXStandard = "APX Standard";
        public const string APXNetwork = "APX Standard Network";
        public const string APXWorkgroup = "APX Standard Network Workgroup";
        public const string APXWorkgroupShort = "APX Workgroup";
        public const string None = "Nieznana";
    }

}
