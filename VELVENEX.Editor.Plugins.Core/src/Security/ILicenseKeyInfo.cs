using System;

namespace VELVENEX.Editor.Plugins.Core.Security
{
    /// <summary>
    /// Informacje licencji programu Magic Word Editor
    /// </summary>
    public interface ILicenseKeyInfo
    {
        /// <summary>
        /// Klucz licencyjny
        /// </summary>
        string Key { get; }

        /// <summary>
        /// Numer wersji
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Data wygaśnięcia
        /// </summary>
        DateTime ExpirationDate { get; }

        /// <summary>
        /// NIP użytkownika
        /// </summary>
        string TaxNumber { get; }

        /// <summary>
        /// Typ licencji
        /// </summary>
        int LicenseType { get; }

        /// <summary>
        /// Maksymalna ilość użytkowników
        /// </summary>
        int UserLimit { get; }

        /// <summary>
        /// Informuje, czy licencja jest prawidłowa
        /// </summary>
        bool IsValid { get; }
    }
}
