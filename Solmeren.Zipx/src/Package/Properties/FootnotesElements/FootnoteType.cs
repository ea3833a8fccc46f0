using Solmeren.Common.Xml;
using Solmeren.Common;
using Solmeren.Common.Attributes;

namespace Solmeren.Zipx.Package.Properties.FootnotesElements
{
    /// <summary>
    /// Explicit values; Normal at 0 is the default.
    /// </summary>
    public enum FootnoteType
    {
        Normal = 0,
        LegislativeBody = 1,
        Title = 2,
        // A note under a table, numbered with the footnotes in the editor's side panel (VELVENEX.Editor.Core's NavigatePanelControl).
        TableNote = 3
    }
}
