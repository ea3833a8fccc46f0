using System.Text.RegularExpressions;

namespace Solmeren.Recognition.Shared.Services
{
    /// <summary>
    /// Finds references to official journals ("Dz. U. z 2020 r. poz. 123", "M.P. poz. 5") in a
    /// text.
    /// </summary>
    public class JournalParser
    {
        private static readonly Regex JournalReference = new Regex(
            @"\(?\s*(Dz\.\s*U(rz)?\.|M\.\s*P\.)[^()]*?poz\.\s*\d+[^()]*?\)?",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// The text without its journal references.
        /// </summary>
        public string RemoveJournalReferences(string text)
        {
            return text == null ? null : JournalReference.Replace(text, string.Empty);
        }
    }
}
