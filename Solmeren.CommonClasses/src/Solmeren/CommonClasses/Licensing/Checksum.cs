using System.Text;

namespace Solmeren.CommonClasses.Licensing
{
    /// <summary>
    /// Checksum of a key text. Separators are left out (LicenseKey.CleanInput), so a key gives the
    /// same value with and without its hyphens.
    /// </summary>
    public class Checksum
    {
        private ChecksumTypes checksumType;

        public uint Value { get; private set; }

        public Checksum(ChecksumTypes checksumType)
        {
            this.checksumType = checksumType;
        }

        public void CalculateChecksum(string text)
        {
            uint sum = checksumType == ChecksumTypes.Thoroudh ? 0xFFFFFFFF : 0;
            foreach (byte b in Encoding.UTF8.GetBytes(LicenseKey.CleanInput(text)))
            {
                if (checksumType == ChecksumTypes.Thoroudh)
                {
                    sum ^= b;
                    for (int i = 0; i < 8; i++)
                        sum = (sum & 1) != 0 ? (sum >> 1) ^ 0xEDB88320 : sum >> 1;
                }
                else
                    sum += b;
            }
            Value = checksumType == ChecksumTypes.Thoroudh ? ~sum : sum;
        }
    }
}
