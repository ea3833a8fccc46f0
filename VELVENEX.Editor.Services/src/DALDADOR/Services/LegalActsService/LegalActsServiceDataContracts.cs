// Data contracts of the legal-acts service (the DALDADOR.Services proxy): their generated half is in no
// file, so they are written here with the members that the callers read and set.
namespace VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService
{
    public class Term
    {
        public int Id { get; set; }
    }
}
