/*
 * Inserts the opening of a legal-basis clause. A new justified paragraph with an indented first
 * line is inserted at the caret. The default text "Na podstawie ", or text supplied by a
 * parameter, is written at its start, bold and all-caps are cleared on that text, and the caret is
 * left after it.
 */
using System;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;

namespace VELVENEX.Editor.Core.Commands.Units.Other.LegalBasis
{
    public sealed class InsertLegalBasis : EditorCommand
    {
        /// <summary>
        /// Identifies this command among the editor commands.
        /// </summary>
        public override EditorCommandId Id
        {
            // Zwraca identyfikator metody wstawienia podstawy prawnej
            get { return EditorCommandId.InsertLegalBasisEditorCommandId; }
        }

        public InsertLegalBasis(EditorControl control) : base(control)
        {
        }

        /// <summary>
        /// Works in a fixed order: insert the paragraph, format it, insert the text, then reset
        /// character formatting on just that text.
        /// </summary>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            var documentPosition = Control.Document.CaretPosition;
            var paragraph = Control.Document.Paragraphs.Insert(documentPosition);
            paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Indented;
            // With the Indented type, this value is added as extra indentation of the first line
            // only.
            paragraph.FirstLineIndent = 1.2756f;
            Control.Document.CaretPosition = paragraph.Range.Start;
            paragraph.Alignment = ParagraphAlignment.Justify;

            // Used unless a parameter with TextEditorCommandParameterId is passed; if there are
            // several, the last one wins.
            var text = "Na podstawie ";

            if (Control.ZipxConf.IsNotNull() && Control.ZipxConf.Mark.IsNotNull() && Control.ZipxConf.Mark.FullTitle.IsNotNull())
            {
                var institutionName = string.Empty;
                var actTypeName = string.Empty;

                if (Control.ZipxConf.Mark.FullTitle.LegislativeBodies.IsNotNull() && Control.ZipxConf.Mark.FullTitle.LegislativeBodies.First.IsNotNull())
                {
                    institutionName = Control.ZipxConf.Mark.FullTitle.LegislativeBodies.First.Genetive.ToLower();
                }

                if (Control.ZipxConf.Mark.FullTitle.IsNotNull())
                {
                    actTypeName = Control.ZipxConf.Mark.FullTitle.Title;
                }
            }

            // jeżeli zakres zmiennych w akcji
            if (parameters != null && parameters.Length > 0)
            {
                foreach (var parameter in parameters)
                {
                    if (parameter.Id == EditorCommandParameterId.TextEditorCommandParameterId)
                    {
                        text = parameter.Value.ToString();
                    }
                }
            }

            // InsertText writes at the start of the new paragraph. Bold and caps are
            // cleared only on the inserted range.
            var range = Control.Document.InsertText(paragraph.Range.Start, text);
            // Character changes are applied when EndUpdateCharacters is called with the same
            // object, so each Begin needs its matching End.
            var cp = Control.Document.BeginUpdateCharacters(range);
            cp.Bold = false;
            cp.AllCaps = false;
            Control.Document.EndUpdateCharacters(cp);
            // Leaves the caret after the inserted text so typing continues the clause.
            Control.Document.CaretPosition = range.End;
        }
    }
}
