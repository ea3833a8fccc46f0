using Solmeren.Security;

namespace VELVENEX.ZipxSigner
{
    /// <summary>
    /// Wykonuje operacje związane z przygotowaniem plików z paczki zipx do podpisywania.
    /// </summary>
    internal interface ISignPrepareFiles
    {
        /// <summary>
        /// Ustawienia dotyczące metadanych podpisu.
        /// </summary>
        ISigningDataSettings SigningDataSettings { get; }

        /// <summary>
        /// Wskazuje czy podpis poziomy.
        /// </summary>
        bool CounterSign { get; }

        /// <summary>
        /// Wskazuje czy podpis parafami.
        /// </summary>
        bool InitialsSign { get; }

        /// <summary>
        /// Przygotuje wszystkie pliki z paczki zipx do podpisywania.
        /// </summary>
        /// <param name="signfileHelper">Klasa do przygotowania plików VELVENEX.Zipx do podpisania oraz po podpisaniu.</param>
        /// <param name="initialsSign">Wskazuje czy podpis parafami.</param>
        bool Prepare(SignFilesHelper signfileHelper, Solmeren.Security.ISigningDataSettings ai, bool counterSign, bool initialsSign = false);
    }
}
