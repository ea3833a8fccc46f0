namespace VELVENEX.Editor.UI
{
    /// <summary>
    /// Pobiera dane instytucji i organy prawodawcze z usługi OfficeMailbox do konfiguracji.
    /// </summary>
    public interface IOfficeMailboxHelperControllerSingleton
    {
        /// <param name="silent">With true a failure is written to the log instead of being shown.</param>
        void DownloadInstitution(bool silent);

        /// <param name="silent">With true a failure is written to the log instead of being shown.</param>
        void DownloadLegislativeBodies(bool silent);
    }
}
