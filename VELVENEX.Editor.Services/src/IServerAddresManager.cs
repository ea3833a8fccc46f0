/*
 * Exposes whether the REST API is used, its address, a Destination and an initialization call.
 */
using VELVENEX.Editor.Services.Enumerations;

namespace VELVENEX.Editor.Services
{
    public interface IServerAddresManager
    {
        bool UseRestApi { get; }
        Destination Destination { get; }
        string AddressRestApi { get; }
        void Initalize();
    }
}
