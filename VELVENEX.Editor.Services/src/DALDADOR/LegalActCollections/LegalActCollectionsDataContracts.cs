// Data contract of the legal-act collections service: its generated half is in no file, so it is
// written here with the members that the clients and callers read and set.
namespace VELVENEX.Editor.Services.DALDADOR.LegalActCollections
{
    public class LegalActCollection
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public LegalActCollectionContent Content { get; set; }
    }
}
