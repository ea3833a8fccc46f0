/*
 * Contract for selecting an archive package as path info and saving one under a file name.
 */
using Solmeren.OfficeMailbox.Providers.ArchivePackages.Interfaces;

namespace Solmeren.OfficeMailbox.Providers
{
    public interface IArchivePackagesProvider
    {
        IArchivePackageInfo SelectArchivePackage();
        void SaveArchivePackage(string filePath, string fileName);
    }
}
