namespace VELVENEX.ZipxSigner
{
    /// <summary>
    /// Typy komunikatów.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Informacja.
        /// </summary>
        [System.ComponentModel.Description("Informacja")]
        ShowInformation = 0,

        /// <summary>
        /// Uwaga.
        /// </summary>
        [System.ComponentModel.Description("Uwaga")]
        ShowWarning = 1,

        /// <summary>
        /// Błąd.
        /// </summary>
        [System.ComponentModel.Description("Błąd")]
        ShowError = 2,

        /// <summary>
        /// Wewnętrzny (Log4Net).
        /// </summary>
        [System.ComponentModel.Description("Błąd")]
        LogException = 3
    }
}
