namespace Solmeren.Zipx.Common
{
    /// <summary>
    /// Names of the editor tabs that footnotes and comments are kept under ("tabEdit" for the main
    /// document, "tabUzasadnienie" for the justification, "tabZalacznik" + number for attachments).
    /// </summary>
    public static class TabName
    {
        public static string GetAttachmentTabName(string number)
        {
            return "tabZalacznik" + (number ?? string.Empty).Replace(" ", string.Empty).Trim();
        }
    }
}
