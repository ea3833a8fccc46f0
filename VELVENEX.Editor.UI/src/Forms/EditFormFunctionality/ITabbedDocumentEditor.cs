using DevExpress.XtraTab;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Core.Controls;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Tworzy zakładkę dokumentu wewnętrznego (załącznika, uzasadnienia, OSR) i jej nagłówek.
    /// </summary>
    internal interface ITabbedDocumentEditor
    {
        InternalRelation InternalRelationInfo { get; }

        /// <summary>
        /// The page carries the relation in its Tag.
        /// </summary>
        XtraTabPage AddTab(InternalRelations relations = null);

        EditorControl AddHeaderText(EditorControl control, object attchmentCount);
    }
}
