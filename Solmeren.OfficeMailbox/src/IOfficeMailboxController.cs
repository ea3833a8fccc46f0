using System.Collections.Generic;

using Solmeren.Common.Enumerations;
using Solmeren.CommonClasses.Networking;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Services;

namespace Solmeren.OfficeMailbox
{
    /// <summary>
    /// Represents the controller for Office Mailbox Control
    /// </summary>
    public interface IOfficeMailboxController
    {
        /// <summary>
        /// Holds the credentials and other authorization details used when calling the service.
        /// </summary>
        ServiceAuthorizationData ServiceAuthorizationData { get; }

        /// <summary>
        /// Gets the provider for legal acts in ZIPX format
        /// </summary>
        ILegalActsProvider LapxLegalActsProvider { get; }

        /// <summary>
        /// Gets the provider for legal acts in non ZIPX format
        /// </summary>
        ILegalActsProvider NonLapxLegalActsProvider { get; }

        /// <summary>
        /// Gets the provider for legal acts in withdraw format
        /// </summary>
        ILegalActsProvider WithdrawLegalActsProvider { get; }

        /// <summary>
        /// Gets the provider for archive packages
        /// </summary>
        IArchivePackagesProvider ArchivePackagesProvider { get; }

        /// <summary>
        /// Gets the collection of legislative bodies
        /// </summary>
        IEnumerable<LegislativeBody> LegislativeBodies { get; }

        /// <summary>
        /// Gets the proxy settings
        /// </summary>
        ProxySettings ProxySettings { get; }

        /// <summary>
        /// Gets the value indicating whether show password prompt dialog
        /// </summary>
        bool ShowPasswordPromptDialog { get; }

        /// <summary>
        /// Indicates whether the controller is running as the application.
        /// </summary>
        bool IsApplication { get; }

        /// <summary>
        /// Occurs when request has been sent
        /// </summary>
        /// <param name="filePath">Specified the path to file of the request</param>
        void OnRequestHasBeenSent(string filePath);

        /// <summary>
        /// Raised with the sender's first name, surname and function so that they can be saved.
        /// </summary>
        event SaveSenderSettingsHandler SaveSenderSettings;
    }

    public delegate void SaveSenderSettingsHandler(string firstName, string surName, string function);
}
