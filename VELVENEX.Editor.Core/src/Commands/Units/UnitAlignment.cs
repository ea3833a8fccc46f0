/*
 * Alignment options for units: left, centered, or centered with a title.
 */
namespace VELVENEX.Editor.Core.Commands.Units
{
    public enum UnitAlignment
    {
        Left = 0,
        Center,
        CenterWithTitle
    }
}
