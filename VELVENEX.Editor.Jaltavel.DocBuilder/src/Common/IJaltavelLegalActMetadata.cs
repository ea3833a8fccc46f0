using VELVENEX.Editor.Plugins.Core.API;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    /// <summary>
    /// Act metadata the builder reads: the plugin metadata with the genitive type name.
    /// </summary>
    public interface IJaltavelLegalActMetadata : ILegalActMetadata, ILegalActMetadataEx
    {
    }
}
