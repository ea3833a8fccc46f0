// Message contracts of GeoPolis' file-transfer service that its contract names: their generated half is in no
// file, so they are written here; no caller reads a member of them.
namespace VELVENEX.Editor.Services.GeoPolis.GeoFileTransferService
{
    public class GeoStream { }
    public class SaveLegalActResponse { }
}
