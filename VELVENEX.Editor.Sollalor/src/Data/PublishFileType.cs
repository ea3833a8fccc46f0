namespace VELVENEX.Editor.Sollalor.Data
{
    /// <summary>
    /// Role of a file sent for publication: the act itself or an attachment to it.
    /// </summary>
    public enum PublishFileType
    {
        Glowny,
        Zalacznik
    }
}
