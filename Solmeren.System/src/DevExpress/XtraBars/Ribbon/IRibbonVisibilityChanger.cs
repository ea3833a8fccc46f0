/*
 * Declares a contract for objects that can show or hide a ribbon.
 */
namespace DevExpress.XtraBars.Ribbon
{
    public interface IRibbonVisibilityChanger
    {
        void ShowRibbon();
        void HideRibbon();
    }
}
