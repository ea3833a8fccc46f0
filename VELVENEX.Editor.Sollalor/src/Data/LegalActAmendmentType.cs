namespace VELVENEX.Editor.Sollalor.Data
{
    /// <summary>
    /// Kind of an amendment being published (AmendmentPublishData.Type); in no file of the first commit,
    /// and no file names a member of it.
    /// </summary>
    public enum LegalActAmendmentType
    {
    }
}
