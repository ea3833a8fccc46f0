namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;

    /// <summary>
    /// A user's acceptance of a version of the whole document, of the configured acceptance type.
    /// </summary>
    [Serializable]
    public class DocumentAcceptance
    {
        public string AuthorKey { get; set; }

        public string AcceptanceType { get; set; }

        public DateTime Date { get; set; }

        public string VersionName { get; set; }

        /// <summary>
        /// The acceptance as the change-history report writes it (HTML).
        /// </summary>
        public override string ToString()
        {
            return Date.ToShortDateTimeStringPL() + " - <b>" + System.Net.WebUtility.HtmlEncode(AuthorKey) + "</b>: " + System.Net.WebUtility.HtmlEncode(AcceptanceType);
        }
    }
}
