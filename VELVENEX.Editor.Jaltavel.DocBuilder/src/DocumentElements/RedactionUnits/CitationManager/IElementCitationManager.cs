/*
 * Contract that maps an ElementNestingLevel and a CitationElementType to one JaltavelStyles
 * member; these usings bring in both enums.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager
{
    public interface IElementCitationManager
    {
        JaltavelStyles GetStyle(ElementNestingLevel elementNesting, CitationElementType citationType);
    }
}
