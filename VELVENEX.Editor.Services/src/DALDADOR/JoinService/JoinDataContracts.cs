// Data contracts of the join (sign-in) service: their generated half is in no file, so they are written
// here from what the clients and the sign-in code read and set.
namespace VELVENEX.Editor.Services.DALDADOR.JoinService
{
    using System;

    public class LoginData
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string OfficeName { get; set; }
        public int InstitutionId { get; set; }
        public bool UseActiveDirectory { get; set; }
    }

    public class ServicesVersion
    {
        public string[] Versions { get; set; }
    }

    public class JoinResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public string Exception { get; set; }
        public Guid Value { get; set; }
    }
}
