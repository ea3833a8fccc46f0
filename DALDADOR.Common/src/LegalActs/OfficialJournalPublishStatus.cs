namespace DALDADOR.Common.LegalActs
{
    /// <summary>
    /// Stan publikacji aktu w dzienniku urzędowym.
    /// </summary>
    public enum OfficialJournalPublishStatus
    {
        Pending = 0,
        Published = 1,
        ConcludedOn = 2
    }
}
