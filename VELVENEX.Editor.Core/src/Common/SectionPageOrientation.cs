/*
 * Section page orientation: Portait, which is zero and the default, or Landscape.
 */
namespace VELVENEX.Editor.Core.Common
{
    public enum SectionPageOrientation
    {
        Portait = 0,
        Landscape
    }
}
