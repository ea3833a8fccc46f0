/*
 * Report part contract whose Render method takes an Aspose.Words DocumentBuilder and a Zipx
 * configuration; both types also appear as read-only properties.
 */
using Solmeren.Zipx.Package.Properties;
using Aspose.Words;

namespace VELVENEX.Export.Reports
{
    public interface IReportPartBuilder
    {
        DocumentBuilder Builder { get; }

        IZipxConfiguration ZipxConf { get; }

        void Render(DocumentBuilder builder, IZipxConfiguration zipxConf);

    }
}
