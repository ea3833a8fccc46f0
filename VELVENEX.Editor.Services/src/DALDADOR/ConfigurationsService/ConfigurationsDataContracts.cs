// Data contract of the configurations service: its generated half is in no file, so it is written here.
namespace VELVENEX.Editor.Services.DALDADOR.ConfigurationsService
{
    public class UserCommon { }
}
