/*
 * Holds the location of one archive package file, checked once at construction so FilePath is
 * never null or empty afterward.
 */
using Solmeren.OfficeMailbox.Providers.ArchivePackages.Interfaces;

namespace Solmeren.OfficeMailbox.Providers.ArchivePackages
{
    public class ArchivePackageInfo : IArchivePackageInfo
    {
        public string FilePath { get; private set; }

        public ArchivePackageInfo(string filePath)
        {
            // A null or empty path throws here, so no instance exists without a location.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new System.Exception("Nie podano lokalizacji paczki archiwalnej!");
            }

            this.FilePath = filePath;
        }
    }
}
