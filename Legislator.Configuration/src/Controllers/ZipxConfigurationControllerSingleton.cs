/*
 * Creates package configurations in four ways: an empty one, one put together from given parts,
 * one read from a package file, and the library's default settings. The first three build a new
 * ZipxConfiguration on each call; the defaults come from the static
 * ZipxConfiguration.GetDefaultSettings.
 */
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// Hands on to the package configuration ZipxConfiguration of VELVENEX.Configuration.
    /// </summary>
    public class ZipxConfigurationControllerSingleton : IZipxConfigurationControllerSingleton
    {
        public ZipxConfigurationControllerSingleton(IConfigFileControllerSingleton configFileController)
        {
            this.ConfigFileController = configFileController;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        public IZipxConfiguration CreateZipxConf()
        {
            return new ZipxConfiguration();
        }

        /// <summary>
        /// Every part is assigned as given, null included; the parameter named descriptions fills
        /// the Descriptions property.
        /// </summary>
        public IZipxConfiguration CreateZipxConf(Mark mark, Settings settings, Footnotes footnotes, Notes descriptions, DocumentOptionsData documentOptions,
                                                 ExternalRelations externalRelations, InternalRelations internalRelations, AmendmentWorkingFolder workingFolder)
        {
            return new ZipxConfiguration
            {
                Mark = mark,
                Settings = settings,
                Footnotes = footnotes,
                Descriptions = descriptions,
                DocumentOptions = documentOptions,
                ExternalRelations = externalRelations,
                InternalRelations = internalRelations,
                WorkingFolder = workingFolder
            };
        }

        public IZipxConfiguration LoadZipxConf(IZipxFile zipx)
        {
            // The result is whatever LoadFromZipx returns for a fresh configuration, so no state
            // carries over from an earlier load.
            return new ZipxConfiguration().LoadFromZipx(zipx);
        }

        public IZipxConfiguration GetDefaultSettings()
        {
            // Needs no instance or configuration file.
            return ZipxConfiguration.GetDefaultSettings();
        }
    }
}
