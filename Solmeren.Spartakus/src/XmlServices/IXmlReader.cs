using CommonShared.Models.Spartakus;

namespace Solmeren.Spartakus.XmlServices
{
    /// <summary>
    /// Reads a package file downloaded from the Spartakus service.
    /// </summary>
    public interface IXmlReader
    {
        void Initialize(string fileName);

        /// <summary>
        /// The package the file holds, or null when the file is not a package.
        /// </summary>
        XmlPackageModel GetPackageData();
    }
}
