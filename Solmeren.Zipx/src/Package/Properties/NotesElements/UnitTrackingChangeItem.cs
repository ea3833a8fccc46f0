namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;

    /// <summary>
    /// One tracked change: text added or deleted (both for a proposal to remove another user's addition, whose
    /// remover's colour is the underline), or a file opened for editing (Modified), with its author, colours and
    /// the decision taken on it.
    /// </summary>
    [Serializable]
    public class UnitTrackingChangeItem
    {
        public bool Added { get; set; }

        public bool Deleted { get; set; }

        public bool Modified { get; set; }

        public string AuthorKey { get; set; }

        public DateTime Date { get; set; }

        public string Text { get; set; }

        public string RtfText { get; set; }

        public string TextColor { get; set; }

        public string UnderlineColor { get; set; }

        /// <summary>
        /// The user who proposes to remove this change.
        /// </summary>
        public string RemoveChangeUser { get; set; }

        public UnitTrackingChangeStatus Status { get; set; }

        public string StatusAuthor { get; set; }

        public DateTime StatusDate { get; set; }

        public string StatusDescription { get; set; }

        /// <summary>
        /// Name of the acceptance type chosen when the change was accepted or rejected.
        /// </summary>
        public string AcceptanceType { get; set; }
    }
}
