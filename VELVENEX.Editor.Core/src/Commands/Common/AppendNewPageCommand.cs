/*
 * Moves the caret to the end of the document, inserts a page break there through the rich edit
 * command, and scrolls the view to the caret.
 */
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.Commands;
using Legislator.Editor;
using System;

namespace VELVENEX.Editor.Core.Commands.Common
{
    public sealed class AppendNewPageCommand : EditorCommand
    {

        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendNewPageCommandId; }
        }

        public AppendNewPageCommand(EditorControl control) : base(control)
        {
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            Control.Document.CaretPosition = Control.Document.Range.End;
            Control.ExecuteCommand(RichEditCommandId.InsertPageBreak);
            Control.ScrollToCaret();
        }
    }
}
