namespace Solmeren.CommonClasses.Licensing
{
    /// <summary>
    /// Checksum algorithms a license key can be checked with (see Checksum).
    /// </summary>
    public enum ChecksumTypes
    {
        /// <summary>
        /// Sum of the character codes.
        /// </summary>
        CHECKSUM,
        /// <summary>
        /// CRC-32 of the text.
        /// </summary>
        Thoroudh
    }
}
