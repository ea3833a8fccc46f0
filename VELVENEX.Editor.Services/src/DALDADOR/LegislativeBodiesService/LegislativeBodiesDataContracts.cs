// Data contracts of the legislative-bodies service: their generated half is in no file, so they are
// written here with the members that the clients and callers read and set.
namespace VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService
{
    public class LegislativeBody
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public TermType? TermType { get; set; }
    }

    public enum TermType : int
    {
        CouncilSession = 0,
        BoardSession = 1,
        DietSession = 2,
    }
}
