/*
 * Holds one business owner record as plain settable properties; LegalActTitleViewModel keeps two
 * lists of these, BusinessOwners and BusinessOwnersAccepters.
 */
namespace VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct
{
    public class BusinessOwner
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public int ParentId { get; set; }
        public int InstitutionId { get; set; }
        public bool IsStructureItem { get; set; }
        public int StructureId { get; set; }
        public string Email { get; set; }
    }
}
