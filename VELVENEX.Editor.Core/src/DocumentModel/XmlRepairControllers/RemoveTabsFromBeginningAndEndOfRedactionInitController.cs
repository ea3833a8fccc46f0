/*
 * Binds the base start-and-end stripping to "tab" elements, over the base class's full list of
 * unit names.
 */
using System;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RemoveTabsFromBeginningAndEndOfRedactionInitController : RemoveElementsFromBeginningAndEndOfRedactionInitController
    {
        public RemoveTabsFromBeginningAndEndOfRedactionInitController(Action<string, object[]> onXmlGenerateProgressChanged) : base("tab", onXmlGenerateProgressChanged) { }
    }
}
