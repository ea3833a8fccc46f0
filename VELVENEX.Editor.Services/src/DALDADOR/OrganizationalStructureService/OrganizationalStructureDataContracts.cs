// Data contracts of the organizational-structure service: their generated half is in no file, so they are
// written here with the members that the clients and callers read and set.
namespace VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService
{
    using System;

    public class UserCommon
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool ForceChangePassword { get; set; }
        public int InstitutionId { get; set; }
        public Role Role { get; set; }
    }

    public class User { }
    public class ExternalUser { }
    public class TreeElementPreview
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public string DisplayName { get; set; }
    }
    public class TreeElementPreviewWithEmail { }
    public class CollectionAccess { }
    public class LegalActAccess { }
    public class Person { }
    public class Employee { }
    public class Cell { }
    public class CouncillorPreview { }
    public class InstitutionsRootElements { }
    public class InstitutionUser { }
    public class ExternalInstitution { }
    public class JST { }
    public class HistoryAccessInfo { }
    public class LegalActUserRoleInfo { }
    public class CollectionUserRoleInfo { }
}
