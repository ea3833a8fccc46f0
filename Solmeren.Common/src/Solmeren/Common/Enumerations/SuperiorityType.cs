namespace Solmeren.Common.Enumerations
{
    using Attributes;

    /// <summary>
    /// Ważność numeracji.
    /// </summary>
    public enum SuperiorityType
    {
        /// <summary>
        /// Nadrzędny
        /// </summary>
        [ElementName("master")]
        Master = 0,

        /// <summary>
        /// Podrzędny
        /// </summary>
        [ElementName("slave")]
        Slave = 1,

        /// <summary>
        /// Nieokreślony
        /// </summary>
        Unspecified = 2,

        /// <summary>
        /// Of equal rank: a budget attachment kept inside the main document (VELVENEX.Editor.Import).
        /// </summary>
        Equal = 3
    }
}
