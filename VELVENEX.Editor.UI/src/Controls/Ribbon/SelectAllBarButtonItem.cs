using System;

namespace VELVENEX.Editor.UI.Controls.Ribbon {
    /// <summary>
    /// Zaznacznie całej zawartości edytora tekstu
    /// </summary>
    public class SelectAllBarButtonItem : LegislatorBarButtonItemEx {
        /// <summary>
        /// Inicjuje instancje kontrolki
        /// </summary>
        public SelectAllBarButtonItem() {
            Initialize();
        }
        /// <summary>
        /// Inicjuje komponenty
        /// </summary>
        private void Initialize() {
            Caption = "Zaznacz wszystko";
            Glyph = Properties.Resources.Select16;;
            RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnItemClick);
        }
        /// <summary>
        /// zdarzenie wyzwalane przy zmianie zawartości edytora
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnContentPlaceChanged(object sender, System.EventArgs e) {
            base.OnContentPlaceChanged(sender, e);
            if (Editor.IsNotNull()) {
                // Unlike renumbering, select-all stays enabled in read-only and change-tracking
                // modes, since it does not alter the text. It only needs an editor inside an
                // EditorForm.
                Enabled = Window != null && Editor != null;
            }
        }
        /// <summary>
        /// Zdarzenie wyzwalane przy wybraniu elementu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // The button may still be enabled after the last editor was closed, so there may be no editor.
            if (this.Editor == null) {
                return;
            }
            this.Editor.Document.SelectAll();
        }
    }
}
