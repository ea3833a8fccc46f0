namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml z numerem aktu prawnego - występuje w tagu definicji profilu aktu prawnego.
    /// </summary>
    public static class LegalActNumberAttribute {
        /// <summary>
        /// Same text as NumberAttribute.LongName, so both constants resolve to "numer".
        /// </summary>
        public const string Name = "numer";

    }
}
