/*
 * Creates the form's formatting and export helpers. Formatting requests go to
 * ApplyFormattingForDocument.
 */
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.UI.Forms.EditFormFunctionality;

namespace VELVENEX.Editor.UI.Forms
{
    public partial class EditorForm
    {
        public ApplyFormattingHelper FormattingHelper { get; private set; }

        partial void CreateHelpers()
        {
            this.FormattingHelper = new ApplyFormattingHelper(this);
            this.ExportFileHelper = new ExportFileHelper(this);
        }

        partial void ApplyFormatting(EditorControl editor, bool needUpdateMark)
        {
            // The second argument is always false here, and needUpdateMark is passed on as given.
            this.FormattingHelper.ApplyFormattingForDocument(editor, false, needUpdateMark);
        }
    }
}
