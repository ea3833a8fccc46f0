/*
 * Produces the XML for a preamble unit. Text detection never selects it, so the element is only
 * created by other means. GetXml emits an element named after UnitName. It adds an alignment
 * attribute when the document element is a paragraph, and places each non-blank line of text
 * separated by nl elements.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits
{
    internal class PreambleLogicElement : UnitLogicElementBase
    {
        /// <summary>
        /// Always false, so no paragraph is classified as a preamble from its text.
        /// </summary>
        public static bool IsAs(string text) { return false; }

        public PreambleLogicElement(DocumentElement documentElement) : base(documentElement) { }

        public override RedactionalUnit UnitType => RedactionalUnit.Preambula;

        public override string UnitName => "preambula";

        public override string GetUnitNumber() { return string.Empty; }

        public override string GetIsAsText() { return string.Empty; }

        public override string GetStartText() { return string.Empty; }

        public override EditorCommandId CommandId => EditorCommandId.AppendPreambleUnitCommandId;

        public override XElement GetXml()
        {
            XElement element = new XElement(N(UnitName));

            if (DocumentElement is ParagraphElement) { element.Add(GetParagraphAlignAttribute()); }

            // NOTE [230315]: tekst dzielimy po CRLF oraz po znaku \u000B (podział wiersza w Wordzie), kolejne wiersze rozdzielamy elementem nl
            string[] words = Text.Split(new string[] { Environment.NewLine, "\u000B" }, StringSplitOptions.RemoveEmptyEntries);

            // Because empty entries are removed, empty text gives zero lines, and null is returned
            // instead of an empty preambula element.
            if (words == null || words.Length == 0) { return null; }

            for (int i = 0; i < words.Length; ++i)
            {
                // Whitespace-only lines add neither text nor a separator. For example, lines "A",
                // "  ", "B" give A, nl, B.
                if (words[i].Trim() == string.Empty) continue;
                element.Add(new XText(words[i].Trim()));
                if (i < words.Length - 1) { element.Add(new XElement(N("nl"))); }
            }
            return element;
        }
    }
}
