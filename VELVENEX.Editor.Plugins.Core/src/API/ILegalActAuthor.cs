/*
 * Read-only author name in two grammatical forms plus a default flag.
 */
namespace VELVENEX.Editor.Plugins.Core.API
{
    public interface ILegalActAuthor
    {
        string NameNominative { get; }

        string NameGenetive { get; }

        bool IsDefault { get; }
    }
}
