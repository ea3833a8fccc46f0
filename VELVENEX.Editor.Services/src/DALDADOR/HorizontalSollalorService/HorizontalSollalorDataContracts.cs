// Data contracts of the horizontal-Sollalor service that its contract names: their generated half is in no file,
// so they are written here; no caller reads a member of them.
namespace VELVENEX.Editor.Services.DALDADOR.HorizontalSollalorService
{
    public class InstitutionHorizontalSollalor { }
    public class HorizontalSollalorElements { }
    public class RelatedInstitutionModel { }
}
