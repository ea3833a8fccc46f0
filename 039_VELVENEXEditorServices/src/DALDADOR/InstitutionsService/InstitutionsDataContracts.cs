// Data contracts of the institutions service: their generated half is in no file, so they are written
// here with the members that the clients and callers read and set.
namespace VELVENEX.Editor.Services.DALDADOR.InstitutionsService
{
    public class Institution { }
    public class InstitutionSettings { }
    public class InstitutionNotifyMail
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public bool NotifyUsers { get; set; }
    }
    public class UserCommon { }
}
