using System;

namespace VELVENEX.Editor.UI.Controls.Ribbon {
    /// <summary>
    /// Autonumerowanie jednostek redakcyjnych.
    /// </summary>
    public class RenumerateUnitsBarButtonItem : LegislatorBarButtonItemEx {
        private DevExpress.Utils.SuperToolTip superTooltip;
        private DevExpress.Utils.ToolTipTitleItem superTooltipTitle;
        private DevExpress.Utils.ToolTipItem superTooltipText;
        public RenumerateUnitsBarButtonItem() {
            Initialize();
        }
        /// <summary>
        /// zdarzenie wyzwalane przy zmianie zawartości edytora
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnContentPlaceChanged(object sender, EventArgs e) {
            base.OnContentPlaceChanged(sender, e);
            if (Editor.IsNotNull()) {
                // The check only runs while an editor exists; with no editor the button is
                // disabled. Renumbering is offered only for an editable editor inside an
                // EditorForm that is not tracking changes.
                Enabled = Window != null && Editor != null && !Editor.ReadOnly && !Editor.TrackingChanges;
            } else {
                Enabled = false;
            }
        }
        /// <summary>
        /// Zdarzenie podczas kliknięcia w element
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // The package configuration's tracking mode is checked again at click time, because
            // Enabled follows only the editor's own flag and is refreshed only when the content
            // place changes.
            if (Window.ZipxConf.UnitTrackingChanges.TrackingChangesMode) {
                Window.MessageBoxController.ShowWarning("W trybie śledzenia zmian nie można przenumerowywać jednostek!");
                return;
            }
            // Renumbering is done by reapplying formatting to the whole current editor, as the
            // tooltip text describes.
            Window.FormattingHelper.ApplyFormattingForDocument(Window.CurrentEditor, true, true);
        }
        #region Initialize
        /// <summary>
        /// Inicjalizacja kontrolki
        /// </summary>
        private void Initialize() {
            RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            Glyph = Properties.Resources.Renumerate16;
            LargeGlyph = Properties.Resources.Renumerate32;
            Caption = "Autonum. jednostek";

            superTooltip = new DevExpress.Utils.SuperToolTip();
            superTooltipTitle = new DevExpress.Utils.ToolTipTitleItem();
            superTooltipText = new DevExpress.Utils.ToolTipItem();

            superTooltipTitle.Text = "Autonumerowanie jednostek";
            superTooltipText.Appearance.Image = Properties.Resources.Renumerate32;
            superTooltipText.Appearance.Options.UseImage = true;
            superTooltipText.Image = Properties.Resources.Renumerate32;
            superTooltipText.LeftIndent = 6;
            superTooltipText.Text = "Stosuje formatowanie i automatycznie numeruje jednostki redakcyjne w tym dokumencie.";

            superTooltip.Items.Add(superTooltipTitle);
            superTooltip.Items.Add(superTooltipText);

            this.SuperTip = superTooltip;

            ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnItemClick);
        }
        #endregion
    }
}
