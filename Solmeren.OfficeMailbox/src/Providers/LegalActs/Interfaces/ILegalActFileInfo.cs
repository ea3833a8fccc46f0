/*
 * Read-only name, path and size of one file belonging to a legal act.
 */
namespace Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces
{
    public interface ILegalActFileInfo
    {
        string FileName { get; }

        string FilePath { get; }
        
        long FileSize { get; }
    }
}
