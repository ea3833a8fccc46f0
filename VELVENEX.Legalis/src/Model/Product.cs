namespace VELVENEX.Legalis.Model
{
    /// <summary>
    /// A document of the legal information system with the place it was published in.
    /// </summary>
    public class Product
    {
        public int SolmerenSipId { get; set; }

        /// <summary>
        /// True when the act is cited by its consolidated text ("t.j.").
        /// </summary>
        public bool IsConsolidationText { get; set; }

        public string PublishNumberYear { get; set; }

        /// <summary>
        /// Journal number, given for publications before 2012.
        /// </summary>
        public string PublishNumberNumber { get; set; }

        public string PublishNumberPosition { get; set; }
    }
}
