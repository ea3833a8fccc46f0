/*
 * Builds the tab page and opening content for an OSR relation. AddTab returns a page labelled with
 * the relation's tab name and tagged with the relation. AddHeaderText runs the append-OSR command
 * on the given editor and returns the same control.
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
    internal class LegalActOsrTabCreator : ITabbedDocumentEditor
    {
        public InternalRelation InternalRelationInfo { get; private set; }

        public LegalActOsrTabCreator(InternalRelation docInfo)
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
            // The name is fixed as tabOsr, not derived from the relation number, so every OSR tab
            // gets the same name.
            XtraTabPage page = new DevExpress.XtraTab.XtraTabPage()
            {
                Name = "tabOsr",
                Text = InternalRelationInfo.GetTabName(relations),
                Image = VELVENEX.Editor.UI.Properties.Resources.Osr16,
                Tag = this.InternalRelationInfo
            };
            return page;
        }

        public EditorControl AddHeaderText(EditorControl control, object attchmentCount)
        {
            control.ExecuteCommand(EditorCommandId.AppendOsrUnitEditorCommandId);

            return control;
        }

        #endregion
    }
}
