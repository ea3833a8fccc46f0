/*
 * Exposes the file path of a selected archive package.
 */
namespace Solmeren.OfficeMailbox.Providers.ArchivePackages.Interfaces
{
    public interface IArchivePackageInfo
    {
        string FilePath { get; }
    }
}
