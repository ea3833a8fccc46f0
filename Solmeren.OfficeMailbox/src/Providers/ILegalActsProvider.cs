namespace Solmeren.OfficeMailbox.Providers
{
    using System.Collections.Generic;

    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

    /// <summary>
    /// Each provider serves one LegalActsProviderTypes value. Its SelectLegalActs may return an
    /// empty sequence.
    /// </summary>
    public interface ILegalActsProvider
    {
        /// <summary>
        /// Specifies the type of legal acts provider
        /// </summary>
        LegalActsProviderTypes Type { get; }

        /// <summary>
        /// Selects legal acts to send.
        /// </summary>
        /// <returns>Returns details of legal acts to send</returns>
        IEnumerable<ILegalActInfo> SelectLegalActs();

        /// <summary>
        /// Shows details of legal act
        /// </summary>
        /// <param name="legalAct">Specifies the legal act</param>
        void ShowLegalAct(ILegalActInfo legalAct);

        /// <summary>
        /// Adds legal act to the collection
        /// </summary>
        /// <param name="legalActFullPaths">Specifies legal acts paths</param>
        void AddLegalActs(params string[] legalActFullPaths);
    }

    /// <summary>
    /// The three kinds of legal act source, matching the three provider properties of
    /// IOfficeMailboxController.
    /// </summary>
    public enum LegalActsProviderTypes
    {
        Zipx,
        NonZipx,
        Withdraw
    }
}
