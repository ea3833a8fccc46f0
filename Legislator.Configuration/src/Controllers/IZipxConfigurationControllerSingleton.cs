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
    /// Makes and reads the configuration parts of legal act packages (zipx).
    /// </summary>
    public interface IZipxConfigurationControllerSingleton
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        IZipxConfiguration CreateZipxConf();

        IZipxConfiguration CreateZipxConf(Mark mark, Settings settings, Footnotes footnotes, Notes descriptions, DocumentOptionsData documentOptions,
                                          ExternalRelations externalRelations, InternalRelations internalRelations, AmendmentWorkingFolder workingFolder);

        IZipxConfiguration LoadZipxConf(IZipxFile zipx);

        /// <summary>
        /// A new configuration from the editor settings, the default legislative body and the
        /// formatting of the configuration file; each call gives a new document id.
        /// </summary>
        IZipxConfiguration GetDefaultSettings();
    }
}
