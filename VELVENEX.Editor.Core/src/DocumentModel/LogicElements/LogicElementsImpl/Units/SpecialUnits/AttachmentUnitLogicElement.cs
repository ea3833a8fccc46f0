/*
 * Produces the zalacznik element that marks an attachment, for text starting with "[zalacznik]".
 * GetXml writes only attributes and no run content: a generated id, nr when the element's Number
 * is non-empty, and tekst-jednolity set to true for a consolidated text. An element of any other
 * type yields null.
 */
using System;
using Solmeren.Common.LegalActXml;
using System.Xml.Linq;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Common.Commands;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits {

    internal class AttachmentUnitLogicElement : LogicElementBase {

        public static bool IsAs(string text) {
            return UnitLogicElementBase.IsAs(text, @"(^\[zalacznik\])");
        }

        public override EditorCommandId CommandId {
            get { return EditorCommandId.AppendAttachmentUnitEditorCommandId; }
        }

        public AttachmentUnitLogicElement(DocumentElement documentElement)
            : base(documentElement) {
        }

        public override XElement GetXml() {
            var el = DocumentElement as AttachmentElement;
            if (el != null) {
                var xml = new XElement(N(@"zalacznik"));
                xml.Add(new XAttribute("id", string.Empty.GenerateId()));
                var unitNumber = el.Number;
                // A null or empty number leaves nr out entirely rather than writing an empty
                // attribute.
                if (!string.IsNullOrEmpty(unitNumber)) {
                    xml.Add(new XAttribute("nr", unitNumber));
                }
                if (el.IsConsolidation) {
                    xml.Add(new XAttribute("tekst-jednolity", UniformTextAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True)));
                }

                return xml;
            }
            return null;
        }

        public override XElement GetSimpleXml() {
            return GetXml();
        }

        public override string GetStartText() {
            return string.Empty;
        }

        public override XElement RemoveStartNumber(XElement element, string startText) {
            return element;
        }
    }
}
