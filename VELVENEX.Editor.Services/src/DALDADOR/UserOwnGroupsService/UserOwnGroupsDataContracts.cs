// Data contracts of the user-own-groups service: their generated half is in no file, so they are
// written here with the members that the callers read and set.
namespace VELVENEX.Editor.Services.DALDADOR.UserOwnGroupsService
{
    public class UserTreeElement
    {
        public int UserId { get; set; }
        public int TreeElementId { get; set; }
        public int InstitutionId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Position { get; set; }
        public string Email { get; set; }
        public bool IsExternal { get; set; }
    }

    public class UserMailGroupElement
    {
        public int Id { get; set; }
        public int TreeElementId { get; set; }
    }
}
