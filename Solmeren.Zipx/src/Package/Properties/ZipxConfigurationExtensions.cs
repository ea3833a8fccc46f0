using Solmeren.Zipx.Package;

namespace Solmeren.Zipx.Package.Properties
{
    public static class ZipxConfigurationExtensions
    {
        /// <summary>
        /// Gives every part of the configuration the Id of the package's mark.
        /// </summary>
        public static void SetId(this IZipxConfiguration zipxConf, IZipxFile zipx)
        {
            zipxConf.SetId(zipx.GetMark()?.Id);
        }

        /// <summary>
        /// Loads the configuration from the package file opened (read only) with the given working
        /// folder (null: a new temp folder).
        /// </summary>
        public static IZipxConfiguration LoadConfigurationFromZipx(this IZipxConfiguration zipxConf, string fileName, string directory)
        {
            using (IZipxFileController zipx = ZipxFileController.Open(fileName, null, true, false, false, directory))
            {
                return zipxConf.LoadConfigurationFromZipx(zipx);
            }
        }
    }
}
