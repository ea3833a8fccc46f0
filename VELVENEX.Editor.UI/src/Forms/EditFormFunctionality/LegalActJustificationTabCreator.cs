/*
 * Builds the tab page and opening content for a justification relation. AddTab returns a page
 * labelled with the relation's tab name and tagged with the relation. AddHeaderText runs the
 * append-justification command on the given editor and returns the same control, so calls can be
 * chained.
 */
using Solmeren.Zipx.Package.Properties.RelationsElements;
using DevExpress.XtraTab;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using System.Drawing;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Klasa pomocnicza do zarządzania kontrolkami załącznika i zakładki
    /// </summary>
    internal class LegalActJustificationTabCreator : ITabbedDocumentEditor
    {
        public InternalRelation InternalRelationInfo { get; private set; }

        public LegalActJustificationTabCreator(InternalRelation docInfo)
        {
            this.InternalRelationInfo = docInfo;
        }

        #region Dodanie nowych zakładek

        /// <summary>
        /// Dodanie nowej zakładki
        /// </summary>
        /// <returns>Dodana zakładke, null w przypadku błędów</returns>
        public DevExpress.XtraTab.XtraTabPage AddTab(InternalRelations relations = null)
        {
            // The name is fixed instead of built from the relation number, as the attachment
            // creators do, so every justification tab gets the same name.
            XtraTabPage page = new DevExpress.XtraTab.XtraTabPage()
            {
                Name = "tabUzasadnienie",
                Text = InternalRelationInfo.GetTabName(relations),
                Image = VELVENEX.Editor.UI.Properties.Resources.uzasadnienie_16,
                Tag = this.InternalRelationInfo
            };
            return page;
        }

        public EditorControl AddHeaderText(EditorControl control, object attchmentCount)
        {
            control.ExecuteCommand(EditorCommandId.AppendJustificationUnitEditorCommandId);

            return control;
        }

        #endregion
    }
}
