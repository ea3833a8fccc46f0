namespace VELVENEX.Editor.Plugins.Core
{
    /// <summary>
    /// Callbacks the host raises on document life-cycle steps, each given the file path.
    /// </summary>
    public interface IPluginLegislatorEvents
    {
        /// <summary>
        ///  Samo wystąpienie tego wywołania informuje o tym, że plik został zapisany.
        /// </summary>
        /// <param name="filePath"></param>
        void DocumentHasBeenSaved(string filePath);
        /// <summary>
        /// Raised after the document at filePath was locked.
        /// </summary>
        void DocumentWasLocked(string filePath);
        /// <summary>
        /// Raised after the document at filePath was signed.
        /// </summary>
        void DocumentWasSign(string filePath);
        /// <summary>
        /// Samo wystąpienie tego wywołania informuje, że plik ma zostać otwarty.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="args"></param>
        void BeforeDocumentOpen(string filePath, params object[] args);
    }
}
