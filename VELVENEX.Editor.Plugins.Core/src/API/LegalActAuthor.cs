namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// NameGenetive holds the genitive form of the name, which is used in contexts that need that
    /// grammatical case.
    /// </summary>
    public class LegalActAuthor:ILegalActAuthor
    {
        public string NameNominative { get; set; }

        public string NameGenetive { get; set; }

        public bool IsDefault { get; set; }
    }
}
