using Solmeren.Common.Attributes;
namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    /// <summary>
    /// Explicit values; Default at 0 is what an unset field holds.
    /// </summary>
    public enum MarkNumberType
    {
        Default = 0,

        CaseMark = 1,

        FilesSignature = 2,

        Thesis = 3,

        NA_PRAWIE = 4,

        Journal = 5,

        // The act numbers VELVENEX.Editor.ZALNOLIO's amendment and technical amendment controllers add to the full title.
        Rok = 6,

        ShortCutTitle = 7
    }
}
