/*
 * Three public string constants; like any const, their values are compiled into each caller, so
 * changing one needs callers rebuilt.
 */
namespace VELVENEX.Project.Bestia
{
    public static class Consts
    {
        public const string REPORT = "Sprawozdania";
        public const string REPORT_PACKGAGE = "PaczkaSprawozdan";
        public const string DOCUMENT = "DokumentPlanistyczny";
    }
}
