/*
 * Builds the tab page and starting content for a descriptive attachment relation. AddTab returns a
 * page named from the relation number, labelled with the relation's tab name, and tagged with the
 * relation itself so later code can recover it from the page. AddHeaderText prepares the current
 * paragraph and then appends empty paragraphs to the editor document. It runs no editor command,
 * unlike the other tab creators.
 */
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared;
using DevExpress.XtraTab;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Export;
using CommonShared.Extensions;
using System;
using System.Drawing;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{

    /// <summary>
    /// Klasa pomocnicza do zarządzania kontrolkami załącznika i zakładki
    /// </summary>
    internal class LegalActAttachmentDescriptiveTabCreator : ITabbedDocumentEditor
    {
        public InternalRelation InternalRelationInfo { get; private set; }

        public LegalActAttachmentDescriptiveTabCreator(InternalRelation docInfo)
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
            // The name is the lower-case tabzalacznik-opisowy prefix plus the number with spaces
            // removed, so it differs from the tabZalacznik names of ordinary attachments.
            XtraTabPage page = new DevExpress.XtraTab.XtraTabPage()
            {
                Name = "tabzalacznik-opisowy" + this.InternalRelationInfo.Number.Remove(" ").Trim(),
                Text = InternalRelationInfo.GetTabName(relations),
                Image = VELVENEX.Editor.UI.Properties.Resources.zalacznik_opisowy16,
                Tag = this.InternalRelationInfo,
            };
            return page;
        }

        public EditorControl AddHeaderText(EditorControl control, object attchmentCount)
        {

            control.InitializeCurrentParagraph();
            // A relation with a non-empty Title gets 7 appended paragraphs; one with a null or
            // empty Title gets 5.
            var numberOfAppends = this.InternalRelationInfo.Title.IsNotNullOrEmpty() ? 7 : 5;
            for (var i = 0; i < numberOfAppends; i++)
            {
                control.Document.Paragraphs.Append();
            }

            return control;
        }
        #endregion
    }
}
