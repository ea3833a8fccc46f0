namespace VELVENEX.Editor.Sollalor.Logic.SollalorPublish
{
    /// <summary>
    /// How much of the official-journal publication an act being published carries.
    /// </summary>
    public enum OfficialJournalPublishStatus
    {
        None,
        PublicationOrDatePresent,
        OnlyDatePresent
    }
}
