using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.UI.Forms.EditFormFunctionality;

namespace VELVENEX.Editor.UI.Forms
{
    public partial class EditorForm
    {
        public ApplyFormattingHelper ApplyFormattingHelper { get; private set; }

        partial void CreateHelpers()
        {
            this.ApplyFormattingHelper = new ApplyFormattingHelper(this);
            this.ExportFileHelper = new ExportFileHelper(this);
        }

        partial void ApplyFormatting(EditorControl editor, bool needUpdateMark)
        {
            this.ApplyFormattingHelper.ApplyFormattingForDocument(editor, false, needUpdateMark);
        }
    }
}
