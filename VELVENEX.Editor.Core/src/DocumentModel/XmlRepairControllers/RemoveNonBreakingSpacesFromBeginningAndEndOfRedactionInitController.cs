/*
 * Binds the base start-and-end stripping to "nbsp" elements, over the base class's full list of
 * unit names.
 */
using System;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RemoveNonBreakingSpacesFromBeginningAndEndOfRedactionInitController : RemoveElementsFromBeginningAndEndOfRedactionInitController
    {
        public RemoveNonBreakingSpacesFromBeginningAndEndOfRedactionInitController(Action<string, object[]> onXmlGenerateProgressChanged) : base("nbsp", onXmlGenerateProgressChanged) { }
    }
}
