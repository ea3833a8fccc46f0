/*
 * Names two kinds of position file, oryginal (0, the default) and dolaczony (1).
 */
namespace Solmeren.ProjectsCommon.JournalPackages.Position
{
    public enum PositionFileType
    {
        oryginal,
        dolaczony
    }
}
