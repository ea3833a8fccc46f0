/*
 * Recognises text starting with "[podzial-strony]" and emits a podzial-strony element. The
 * element's orientacja attribute comes from the page break element's Landscape flag. The class
 * derives from LogicElementBase rather than the unit base, yet it borrows
 * UnitLogicElementBase.IsAs for pattern matching.
 */
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits
{
    internal class SectionPageBreakLogicElement : LogicElementBase
    {
        public static bool IsAs(string text) { return UnitLogicElementBase.IsAs(text, new string[] { "(^\\[podzial-strony\\])" }); }

        public override EditorCommandId CommandId => EditorCommandId.InsertSectionPageBreakCommandId;

        public SectionPageBreakLogicElement(DocumentElement documentElement) : base(documentElement) { }

        public override XElement GetXml()
        {
            PageBreakElement pageBreak = DocumentElement as PageBreakElement;
            // Any other kind of document element yields null, so no page-break XML is produced for
            // it.
            if (pageBreak != null)
            {
                return new XElement(N("podzial-strony"), new XAttribute("orientacja",
                                                                               (pageBreak.Landscape) ? OrientationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.OrientationValues.Landscape) : OrientationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.OrientationValues.Portait)
                                                                               ));
            }
            return null;
        }

        /// <summary>
        /// The simple form carries the same single attribute, so it reuses the full XML.
        /// </summary>
        public override XElement GetSimpleXml() { return GetXml(); }

        public override string GetStartText() { return string.Empty; }

        /// <summary>
        /// A page break has no leading number, so the element is returned unchanged.
        /// </summary>
        public override XElement RemoveStartNumber(XElement element, string startText) { return element; }
    }
}
