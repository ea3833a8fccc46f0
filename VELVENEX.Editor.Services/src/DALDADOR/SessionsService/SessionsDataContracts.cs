// Data contracts of the sessions service that its contract names: their generated half is in no file, so they
// are written here; no caller reads a member of them.
namespace VELVENEX.Editor.Services.DALDADOR.SessionsService
{
    public class Session { }
    public class ActionResultTArrayOfFileInfo { }
}
