using Solmeren.Zipx.Package;

namespace Solmeren.Zipx
{
    /// <summary>
    /// The name newer callers use for an open package: the same contract as IZipxFile, served by
    /// the same ZipxFile class (see ZipxFileController).
    /// </summary>
    public interface IZipxFileController : IZipxFile
    {
    }
}
