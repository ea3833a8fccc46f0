/*
 * Empties the editor by selecting all content, deleting the document's whole range and putting the
 * caret back at position 0. It does nothing when the control or its document is null.
 */
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using System;
namespace VELVENEX.Editor.Core.Commands.Common
{
    public sealed class ClearEditorContentCommand : EditorCommand
    {
        public override EditorCommandId Id
        {
            get { return EditorCommandId.ClearEditorContentCommandId; }
        }

        public ClearEditorContentCommand(EditorControl control) : base(control)
        {
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            Clear();
        }

        private void Clear()
        {
            if (Control != null && Control.Document != null)
            {
                Control.SelectAll();
                Control.Document.Delete(Control.Document.Range);
                Control.Document.CaretPosition = Control.Document.CreatePosition(0);

            }
        }
    }
}
