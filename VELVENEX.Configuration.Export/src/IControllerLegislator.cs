/*
 * Declares two export operations that take a save format, an XML element, a base path, a
 * configuration and a destination path.
 */
using System.IO;
using System.Xml.Linq;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Package.Properties;

namespace VELVENEX.Configuration.Export
{
    public interface IControllerLegislator
    {
        /// <summary>
        /// Both methods share one parameter list, so callers pass the same arguments to either.
        /// </summary>
        void ExportAttachmentToWordMl(ExportSaveFormat saveFormat, XElement xml, string basePath, IZipxConfiguration zipxConf, string destPath);
        void ExportMarkToWordMl(ExportSaveFormat saveFormat, XElement xml, string basePath, IZipxConfiguration zipxConf, string destPath);

    }
}
