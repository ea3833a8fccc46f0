namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System.ComponentModel;

    /// <summary>
    /// Kind of a UnitComment; the description is the title of the form that edits it.
    /// </summary>
    public enum CommentType
    {
        [Description("Komentarz")]
        COMMENT = 0,
        [Description("Propozycja nowej treści")]
        NEW_CONTENT_PROPOSITION = 1,
        [Description("Propozycja uchylenia")]
        REPEAL_PROPOSITION = 2,
        [Description("Propozycja dodania")]
        APPEND_PROPOSITION = 3
    }
}
