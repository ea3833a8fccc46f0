/*
 * Turns one editor paragraph into legal-act XML. A centered bold paragraph becomes a tytul or
 * srodtytul element, a pending paragraph-content target receives the runs directly, and anything
 * else becomes a numbered akapit. GetXml first asks GetLogicalParagraphType to classify the
 * paragraph from its alignment, the boldness of its runs and the formatting of the paragraph
 * before it, and then picks the branch. Akapit numbering and the paragraph-content hand-off both
 * use state on the shared Document object, so the order in which paragraphs call GetXml decides
 * each nr value.
 */
using Solmeren.Common.LegalActXml;
using CommonShared;
using System;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.Model;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Common.Commands;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl {

    /// <summary>
    /// Element logiczny Akapit.
    /// </summary>
    internal class ParagraphLogicElement : LogicElementBase {
        /// <summary>
        /// Default covers anything not recognized as a heading; Title and SubTitle each map to
        /// their own element in GetXml.
        /// </summary>
        public enum LogicalParagraphType {
            Default,
            Title,
            SubTitle
        }

        /// <summary>
        /// Holds the classification together with the bold and center facts and the concatenated
        /// plain text it was based on; only the internal constructor sets Type, IsBold and
        /// IsCenter.
        /// </summary>
        public class LogicalParagraphTypeData {
            public LogicalParagraphType Type { get; private set; }
            public string Text { get; set; }
            public bool IsBold { get; private set; }
            public bool IsCenter { get; private set; }

            private LogicalParagraphTypeData() {
            }

            internal LogicalParagraphTypeData(LogicalParagraphType type, bool isBold, bool isCenter, string text)
                : this() {
                Type = type;
                Text = text;
                IsBold = isBold;
                IsCenter = isCenter;
            }
        }

        /// <summary>
        /// Returns true for any input, null included, so every paragraph qualifies.
        /// </summary>
        public static bool IsAs(string text) {
            return true;
        }

        public ParagraphLogicElement(DocumentElement documentElement)
            : base(documentElement) {
        }

        public override EditorCommandId CommandId {
            get { return EditorCommandId.AppendParagraphEditorCommandId; }
        }

        public override XElement GetXml() {
            var type = GetLogicalParagraphType();
            // A whitespace-only title is not emitted as tytul; it falls through to the later
            // branches.
            if (type.Type == LogicalParagraphType.Title && type.Text.Trim() != string.Empty) {
                var xTytul = new XElement(N(@"tytul"), new XAttribute("id", string.Empty.GenerateId()));
                AddRunsContent(xTytul);
                return xTytul;
            } else if (type.Type == LogicalParagraphType.SubTitle && type.Text.Trim() != string.Empty) {
                var xSrodtytul = new XElement(N(@"srodtytul"), new XAttribute("id", string.Empty.GenerateId()));
                AddRunsContent(xSrodtytul);
                return xSrodtytul;
            } else if (base.DocumentElement.Document != null &&
                        base.DocumentElement.Document.IsParagraphContent &&
                        base.DocumentElement.Document.ParagraphContentXmlElement != null) {
                // When the document has a pending content element, the runs go into that element
                // instead of a new one. The flag is then cleared, so later paragraphs take the
                // normal path unless it is set again. The method returns null because the content
                // already lives in the existing tree.
                AddRunsContent(base.DocumentElement.Document.ParagraphContentXmlElement);
                base.DocumentElement.Document.IsParagraphContent = false;
            } else {
                var xAkapit = new XElement(N(@"akapit"), new XAttribute("id", string.Empty.GenerateId()));
                if (base.DocumentElement.Document != null) {
                    // nr is read before the increment below, so the value written is the counter's
                    // current value; without a Document the number is fixed at 1.
                    xAkapit.Add(new XAttribute("nr", base.DocumentElement.Document.ParagraphInterator));
                } else {
                    xAkapit.Add(new XAttribute("nr", 1));
                }
                xAkapit.Add(GetParagraphAlignAttribute());
                AddRunsContent(xAkapit);
                // An akapit with no text and no child elements is dropped and does not use up a
                // number. With the counter at 3, an empty paragraph returns null and the next
                // non-empty one still gets nr 3.
                if (xAkapit.Value == string.Empty && !xAkapit.HasElements) {
                    return null;
                }
                if (base.DocumentElement.Document != null) {
                    base.DocumentElement.Document.ParagraphInterator++;
                }
                return xAkapit;
            }
            return null;
        }

        public override XElement GetSimpleXml() {
            return GetXml();
        }

        public override string ToString() {
            return string.Format("[Paragraf({0})]", Text);
        }

        public override string GetStartText() {
            return string.Empty;
        }

        public override XElement RemoveStartNumber(XElement element, string startText) {
            return element;
        }

        /// <summary>
        /// Only centered paragraphs can become headings. For them, isFontBold is true if any run is
        /// bold, and text is the plain text of all runs joined together.
        /// </summary>
        private LogicalParagraphTypeData GetLogicalParagraphType() {
            bool isFontBold = false;
            string text = string.Empty;
            var element = this.DocumentElement as ParagraphElement;
            if (element != null) {
                var paragraph = element.InnerParagraph;
                if (paragraph.Alignment == DevExpress.XtraRichEdit.Model.ParagraphAlignment.Center) {
                    var textRuns = element.GetRuns(paragraph.FirstRunIndex, paragraph.LastRunIndex);
                    foreach (var run in textRuns) {
                        if (!isFontBold) {
                            isFontBold = run.FontBold;
                        }
                        text += run.GetPlainText(run.Paragraph.PieceTable.TextBuffer);
                    }
                    // Finds the same paragraph in the API paragraph list by matching its index, to
                    // reach the paragraph before it; the first paragraph has no predecessor and
                    // counts as not following a bold centered one.
                    var paragraphs = (this.DocumentElement.Document.Control.Document as SubDocument).Paragraphs;
                    bool isPreviousParagrapCenter = false;

                    for (int i = 0; i < paragraphs.Count; i++) {
                        if (paragraphs[i].Index == paragraph.Index.ToInt()) {
                            if (i == 0) {
                                break;
                            }
                            var previousParagraph = paragraphs[i - 1];
                            if (previousParagraph.Alignment == DevExpress.XtraRichEdit.API.Native.ParagraphAlignment.Center) {
                                var subDocument = this.DocumentElement.Document.Control.Document as SubDocument;
                                var previousProperties = subDocument.BeginUpdateCharacters(previousParagraph.Range);
                                try {
                                    if (!isPreviousParagrapCenter) {
                                        // The != false test lets a null (mixed) Bold count as bold
                                        // too. A bold centered predecessor means this paragraph is
                                        // not classified as a new heading.
                                        isPreviousParagrapCenter = previousProperties.Bold != false;
                                    }
                                } finally {
                                    subDocument.EndUpdateCharacters(previousProperties);
                                }
                            }
                        }
                    }
                    if (isFontBold && !isPreviousParagrapCenter) {
                        // A bold heading whose lowercased text contains "nieważność" becomes
                        // SubTitle; any other bold centered heading becomes Title.
                        if (text.ToLower().Contains("nieważność")) {
                            return new LogicalParagraphTypeData(LogicalParagraphType.SubTitle, isFontBold, paragraph.Alignment == DevExpress.XtraRichEdit.Model.ParagraphAlignment.Center, text);
                        } else {
                            return new LogicalParagraphTypeData(LogicalParagraphType.Title, isFontBold, paragraph.Alignment == DevExpress.XtraRichEdit.Model.ParagraphAlignment.Center, text);
                        }
                    }
                }

            }
            // Non-heading result: IsCenter is false here even for a centered paragraph, while
            // IsBold and Text keep what the scan collected.
            return new LogicalParagraphTypeData(LogicalParagraphType.Default, isFontBold, false, text);
        }
    }
}
