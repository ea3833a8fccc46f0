/*
 * Builds the tab page and opening content for an attachment relation. AddTab picks the tab text
 * and icon from the relation. The icon starts from the relation type and is then overridden by the
 * first matching rule, checked in order: a file name ending in .lws, a consolidation (which
 * changes the tab text instead), a binary justification, a binary OSR. AddHeaderText inserts the
 * attachment heading by running the append-attachment command on the editor. It passes the
 * relation, a false landscape flag and a newly created ControllerLegislator.
 */
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Enumerations;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTab;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Export;
using CommonShared.Extensions;
using System;
using System.Drawing;
using CommonShared;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Klasa pomocnicza do zarządzania kontrolkami załącznika i zakładki
    /// </summary>
    internal class LegalActAttachmentTabCreator : ITabbedDocumentEditor
    {
        public InternalRelation InternalRelationInfo { get; private set; }

        public LegalActAttachmentTabCreator(InternalRelation docInfo)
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
            string tabName = InternalRelationInfo.GetTabName(relations);
            // The binary icon covers every relation type other than Attachment; the checks below
            // may replace it.
            System.Drawing.Bitmap icon = InternalRelationInfo.RelationType == InternalRelationType.Attachment
                                     ? VELVENEX.Editor.UI.Properties.Resources.zalacznik16
                                     : VELVENEX.Editor.UI.Properties.Resources.zalacznikBinarny16;
            // Only one branch can apply, because these are else-if checks. For example, a
            // consolidation relation whose file ends in .lws gets the spreadsheet icon and keeps
            // its normal tab name.
            if ((InternalRelationInfo.FileName.IsNotNullOrEmpty()) && (InternalRelationInfo.FileName.EndsWith(".lws")))
            {
                icon = VELVENEX.Editor.UI.Properties.Resources.import_excel_16x16;
            }
            else if (InternalRelationInfo.IsConsolidation)
            {
                tabName = LegalActRelationType.Description.GetDescription();
            }
            else if (InternalRelationInfo.IsJustificationBinary)
            {
                icon = VELVENEX.Editor.UI.Properties.Resources.uzasadnienie_binarne16;
            }
            else if (InternalRelationInfo.IsOsrBinary)
            {
                icon = VELVENEX.Editor.UI.Properties.Resources.Osr16;
            }

            // The page name is tabZalacznik plus the relation number with spaces removed, so each
            // attachment number gets its own name. Tag holds the relation for later lookup.
            XtraTabPage page = new DevExpress.XtraTab.XtraTabPage()
            {
                Name = "tabZalacznik" + InternalRelationInfo.Number.Remove(" ").Trim(),
                Text = tabName,
                Image = icon,
                Tag = this.InternalRelationInfo
            };
            return page;
        }

        public EditorControl AddHeaderText(EditorControl control, object parmeters)
        {
            // The controller is passed to the command as a parameter and disposed when the using
            // block ends, so the command must finish with it before returning.
            using (var zipx = new ControllerLegislator(true))
            {
                control.ExecuteCommand(EditorCommandId.AppendAttachmentUnitEditorCommandId,
                    new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, InternalRelationInfo), 
                    new EditorCommandParameter(EditorCommandParameterId.PageLandscapeCommandParameterID, false),
                    new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, zipx));
            }

            return control;
        }

        #endregion
    }
}
