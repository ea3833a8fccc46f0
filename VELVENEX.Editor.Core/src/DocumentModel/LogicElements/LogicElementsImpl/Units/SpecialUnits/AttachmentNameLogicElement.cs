/*
 * Emits the do-aktu element for an attachment-name element, matched by text starting with
 * "[do-aktu]". GetXml collects runs from index 0 through the element's last run and hands each run
 * to CheckMethod. It adds a generated id after the content; an element of any other type yields
 * null.
 */
using System;
using Solmeren.Common.LegalActXml;
using CommonShared;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using System.Xml.Linq;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Common.Commands;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits {

    internal class AttachmentNameLogicElement : LogicElementBase {

        public static bool IsAs(string text) {
            return UnitLogicElementBase.IsAs(text, @"(^\[do-aktu\])");
        }

        public override EditorCommandId CommandId {
            get { return EditorCommandId.AppendAttachmentUnitEditorCommandId; }
        }

        public AttachmentNameLogicElement(DocumentElement documentElement)
            : base(documentElement) {
        }

        public override XElement GetXml() {
            var el = DocumentElement as AttachmentNameElement;
            if (el != null) {
                var xml = new XElement(N(@"do-aktu"));
                // Runs are read from index 0 rather than from a paragraph's first run, up to the
                // element's LastRunIndex.
                var textRuns = el.GetRuns(0, el.LastRunIndex.ToInt());
                AddRunsContent(xml, DocumentElement, textRuns, this.CheckMethod);
                xml.Add(new XAttribute("id", string.Empty.GenerateId()));
                return xml;
            }
            return null;
        }

        public override XElement GetSimpleXml() {
            return GetXml();
        }

        /// <summary>
        /// Returns Break for an inline picture, for a bold run in a centered paragraph, and for a
        /// run longer than one character whose paragraph left indent is under 1000. Every other
        /// run, null included, returns True, so with an indent of 1000 or more a long plain run is
        /// accepted.
        /// </summary>
        private CheckMethodResult CheckMethod(TextRunBase run) {
            if (run.IsNotNull()) {
                if (run is InlinePictureRun) {
                    return CheckMethodResult.Break;
                } else if (run.CharacterProperties.FontBold && run.Paragraph.Alignment == DevExpress.XtraRichEdit.Model.ParagraphAlignment.Center) {
                    return CheckMethodResult.Break;
                } else if (run.Length > 1 && run.Paragraph.ParagraphProperties.LeftIndent < 1000) {
                    return CheckMethodResult.Break;
                }
            }
            return CheckMethodResult.True;
        }

        public override string GetStartText() {
            return string.Empty;
        }

        public override XElement RemoveStartNumber(XElement element, string startText) {
            return element;
        }
    }
}
