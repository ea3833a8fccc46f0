namespace CommonShared.Models.Spartakus
{
    /// <summary>
    /// A relation of a legal act (the master) to another act (the slave), with the related act's mark and
    /// publication.
    /// </summary>
    public class Relation
    {
        public string RelationId { get; set; }

        public string RelationType { get; set; }

        public long MasterId { get; set; }

        public long SlaveId { get; set; }

        public string Title { get; set; }

        public LegalActMark LegalActMark { get; set; }

        public Publication Publication { get; set; }
    }
}
