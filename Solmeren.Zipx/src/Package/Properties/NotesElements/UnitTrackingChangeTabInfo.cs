namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System.Collections.Generic;

    /// <summary>
    /// The changed units of one tab of the change-history report: the main text (no AttachmentId) or an attachment.
    /// </summary>
    public class UnitTrackingChangeTabInfo : List<UnitTrackingChangeUnitInfo>
    {
        public string AttachmentId { get; private set; }

        internal UnitTrackingChangeTabInfo(string attachmentId)
        {
            AttachmentId = attachmentId;
        }
    }
}
