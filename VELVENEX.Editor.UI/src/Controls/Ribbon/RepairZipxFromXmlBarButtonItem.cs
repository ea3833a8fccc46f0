/*
 * A "repair document" ribbon button, shown only when the current account name is on a fixed list.
 * After the user confirms, it opens the current window's zipx file and deletes the main edit file.
 * It also deletes the content file of every Attachment relation and removes those relations from
 * the configuration. It then regenerates the internal files from the configuration controller and
 * reloads the window from disk.
 */
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Import.Xml;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace VELVENEX.Editor.UI.Controls.Ribbon {
    /// <summary>
    /// Odtworzenie zawartości zipx z dokumentu XML
    /// </summary>
    public class RepairZipxFromXmlBarButtonItem : LegislatorBarButtonItemEx {
        /// <summary>
        /// Captured once at initialisation from Environment.UserName.
        /// </summary>
        string UserName;
        string[] Users;
        /// <summary>
        /// Set only in Initialize, so whether the button shows is fixed for the life of the
        /// instance.
        /// </summary>
        public bool Visible { get; private set; }
        /// <summary>
        /// Inicjuje instancje kontrolki
        /// </summary>
        public RepairZipxFromXmlBarButtonItem() {
            Initialize();
        }
        /// <summary>
        /// Inicjuje komponenty
        /// </summary>
        private void Initialize() {
            UserName = Environment.UserName;
            Users = new string[] {
                "user.alpha",
                "user.beta",
                "user.gamma",
                "user.delta",
                "user.epsilon"
            };
            RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            Glyph = Properties.Resources.savepagesetup_16x16;
            LargeGlyph = Properties.Resources.savepagesetup_32x32;
            Caption = "Napraw dokument";
            // Compares the current account name with the Users list; the result drives visibility.
            Visible = UserName.ContainsInTable(true, Users);
            // Applied at once, so the button is hidden from the start for accounts not on the
            // list.
            SetVisible();
            ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnItemClick);
        }
        /// <summary>
        /// zdarzenie wyzwalane przy zmianie zawartości edytora
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnContentPlaceChanged(object sender, EventArgs e) {
            base.OnContentPlaceChanged(sender, e);
            // Editor changes may reset the item's visibility, so it is reapplied from the fixed
            // flag.
            SetVisible();
        }
        /// <summary>
        /// zdarzenie po zmianie stanu przycisków
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnUpdateUI(object sender, EventArgs e) {
            base.OnUpdateUI(sender, e);
            SetVisible();
        }
        /// <summary>
        /// ustawia widoczność przycisku w zależności od wartości uprawnień
        /// </summary>
        private void SetVisible() {
            var visibility = GetVisible();
            // Assigning only on a change avoids resetting the same value on every UI update.
            if (visibility != Visibility) Visibility = visibility;
        }
        /// <summary>
        /// zwraca widoczność przycisku
        /// </summary>
        /// <returns></returns>
        private DevExpress.XtraBars.BarItemVisibility GetVisible() {
            return Visible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }
        /// <summary>
        /// Zdarzenie wyzwalane przy wybraniu elementu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Without an editor window there is no file to repair, so the click does nothing.
            if (Window == null) return;
            var t = Window.MessageBoxController.ShowWarningQuestion("Czy chcesz przywrócić zawartość tego pliku z dokumentu XML?");
            if (t == DialogResult.Yes) {
                using (var zipx = ZipxFileController.Open(Window.FileName, null, false)) {
                    // The main edit file is removed so the regeneration below can create it again.
                    zipx.FileDelete(ZipxFiles.MAIN_EDIT, true);
                    // Relations are gathered first and removed afterwards, because removing from
                    // InternalRelations while enumerating it would break the foreach.
                    List<InternalRelation> rels = new List<InternalRelation>();
                    foreach (var rel in Window.ZipxConf.InternalRelations) {
                        if (rel.RelationType == InternalRelationType.Attachment) {
                            // The content path is derived from each attachment relation's
                            // FileName.
                            var zf = ZipxFiles.GetContentFilePath(rel.FileName);
                            zipx.FileDelete(zf, true);
                            rels.Add(rel);
                        }
                    }
                    foreach (var rel in rels) {
                        Window.ZipxConf.InternalRelations.Remove(rel);
                    }
                    // Rebuilds the package's internal files from the window's configuration, after
                    // the attachment relations have been dropped.
                    var c = new InternalFileCreator(Window.ZipxConfigurationController);
                    c.CreateInternalFiles(zipx, false);
                }
                // Runs after the using block has closed the package, so the reload reads the
                // rewritten file.
                Window.ReloadFile(Window.FileName);
            }
        }
    }
}
