/*
 * Kinds of legal-basis fragment: the starting fragment or a standard one.
 */
namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits
{
    internal enum LegalBasisFragmentType
    {
        Start = 0,
        Standard
    }
}
