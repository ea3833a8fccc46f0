namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;

    /// <summary>
    /// A document acceptance with the data of the user who gave it, as the acceptance history lists it.
    /// </summary>
    public class DocumentAcceptanceInfo
    {
        public string UserName { get; set; }

        public string AuthorName { get; set; }

        public string AuthorFunction { get; set; }

        public string AuthorOrganizationalUnit { get; set; }

        public string ColorsRange { get; set; }

        public string AcceptanceType { get; set; }

        public DateTime Date { get; set; }
    }
}
