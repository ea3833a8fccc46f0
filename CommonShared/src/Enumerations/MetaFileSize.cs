namespace CommonShared.Enumerations
{
    /// <summary>
    /// How many acts a package of similar acts or decisions downloaded for one unit may hold;
    /// the name is sent to the service as it stands.
    /// </summary>
    public enum MetaFileSize
    {
        Size50 = 0,
        Special
    }
}
