using DevExpress.Services;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace VELVENEX.Editor.Core.Controls
{
    /// <summary>
    /// The editor of a document edited in tracking-changes mode: its keys go first to a
    /// TrackingChangesKeyboardHandlerService, which marks typed, deleted, cut and pasted text as changes of the user
    /// instead of editing the text plainly.
    /// </summary>
    public class TrackingChangesEditorControl : EditorControl
    {
        public TrackingChangesEditorControl(IZipxConfiguration zipxConf, InternalRelationType relationType = InternalRelationType.Cover)
            : base(zipxConf, relationType)
        {
            this.TrackingChanges = true;

            IKeyboardHandlerService service = GetService<IKeyboardHandlerService>();
            if (service != null)
            {
                ReplaceService<IKeyboardHandlerService>(new TrackingChangesKeyboardHandlerService(this, service));
            }
        }
    }
}
