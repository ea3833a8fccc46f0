using DevExpress.XtraBars.Ribbon;

namespace VELVENEX.UI.Viewer.LegalDocuments
{
    // ReSharper disable InconsistentNaming
    public interface ILegalDocument
    // ReSharper restore InconsistentNaming
    {
        /// <summary>
        /// Common view of an opened document: its file, temporary folder and ribbon.
        /// </summary>
        string FileName { get; }

        string TempDir { get; }

        RibbonControl Ribbon { get; }
    }
}
