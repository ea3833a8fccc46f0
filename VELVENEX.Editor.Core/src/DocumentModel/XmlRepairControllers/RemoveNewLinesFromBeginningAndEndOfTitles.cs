/*
 * Applies the removal of "nl" elements from the start and end of units to "tytul" elements only,
 * replacing the base class's full list of unit names.
 */
using System;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RemoveNewLinesFromBeginningAndEndOfTitles : RemoveElementsFromBeginningAndEndOfRedactionInitController
    {
        public RemoveNewLinesFromBeginningAndEndOfTitles(Action<string, object[]> onXmlGenerateProgressChanged) : base("nl", onXmlGenerateProgressChanged) { }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            xml = GetRepairedXml("tytul", xml);
            return xml;
        }
    }
}
