using Solmeren.Common.Enumerations;
using System.Reflection;
using Solmeren.Common.Attributes;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// TypeExtensions for VoivodeshipEnum
    /// </summary>
    public static class VoivodeshipExtensions
    {
        /// <summary>
        /// Get Voivodeship name in genetive (dopelniacz).
        /// </summary>
        /// <returns>Voivodeship name in witch vojewodztwo.</returns>
        public static string GetGenetiveName(this Voivodeship value)
        {
            try
            {
                // GetField returns null for a value that is not a defined member, such as a
                // combined or cast number; the resulting exception is caught and gives an empty
                // string.
                FieldInfo fi = value.GetType().GetField(value.ToString());
                var attributes =
                    (GenetiveNameAttribute[])fi.GetCustomAttributes(typeof(GenetiveNameAttribute), false);
                // Empty string means the member has no GenetiveNameAttribute.
                return (attributes.Length > 0) ? attributes[0].Name : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get voivodeship journal.ustawy link.
        /// </summary>
        /// <returns>URL to voivodeship journal in eli format.</returns>
        public static string GetJournalLink(this Voivodeship value)
        {
            try
            {
                // Same lookup as GetGenetiveName; an undefined value or a missing
                // JournalLinkAttribute gives an empty string.
                FieldInfo fi = value.GetType().GetField(value.ToString());
                var attributes =
                    (JournalLinkAttribute[])fi.GetCustomAttributes(typeof(JournalLinkAttribute), false);
                return (attributes.Length > 0) ? attributes[0].Name : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
