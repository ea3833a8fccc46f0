namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;

    /// <summary>
    /// The tracked changes of one unit (of the main text, or of the attachment AttachmentId) as they stood when
    /// recorded: the unit's wording in tracking mode (BeforeRtfText) and after the changes (AfterRtfText), the
    /// users who made them and the changes. A unit gets a new record each time its changes are recorded anew, so
    /// the last one holds the changes still open.
    /// </summary>
    [Serializable]
    public class UnitTrackingChange
    {
        public string VersionName { get; set; }

        public string AttachmentId { get; set; }

        public int ParagraphIndex { get; set; }

        public string BeforeRtfText { get; set; }

        public string AfterRtfText { get; set; }

        public UnitTrackingChangeRedactionalUnit Unit { get; set; }

        public UsersTrackingChanges Users { get; set; }

        public UnitTrackingChangeItems Changes { get; set; }

        public UnitTrackingChange()
        {
            Users = new UsersTrackingChanges();
            Changes = new UnitTrackingChangeItems();
        }
    }
}
