// Data contracts of the active-directory management service that its contract names: their generated half is in
// no file, so they are written here; no caller reads a member of them.
namespace VELVENEX.Editor.Services.DALDADOR.ActiveDirectoryManageService
{
    public class UserPrincipal { }
    public class GroupPrincipal { }
}
