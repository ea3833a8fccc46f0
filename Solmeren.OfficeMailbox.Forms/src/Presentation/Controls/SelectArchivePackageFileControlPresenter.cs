/*
 * Drives the wizard step for choosing an archive package file. On the view's request, the master's
 * provider picks a package, its file is copied over the master's target file, and the view shows
 * the source path. Validity rests only on whether that target file exists on disk.
 */
using System;
using System.IO;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls {
    public class SelectArchivePackageFileControlPresenter :
        BaseControlPresenter<ISelectArchivePackageFileControlView, IMasterPresenter> {
        public SelectArchivePackageFileControlPresenter
            (ISelectArchivePackageFileControlView view, IMasterPresenter master)
            : base(view, master) {
            // Sets the step's valid state at construction from whatever file is already at the
            // target path.
            ValidateInput();
        }

        protected override void Initialize() {
            base.Initialize();

            this.View.SelectFile += View_SelectFile;
        }

        void SetView(string path) {
            this.View.FilePath = path;
        }

        protected override bool IsValid() {
            if (Master.IsNotNull()) {
                // FileInfo caches Exists, so it is refreshed to see a copy made after the object
                // was created.
                Master.ArchivePackageFileInfo.Refresh();
                return Master.ArchivePackageFileInfo.Exists;
            }
            else {
                return false;
            }
        }

        void View_SelectFile(object sender, EventArgs e) {
            var archivePackageProvider = Master.ArchivePackagesProvider;
            var archivePackage = archivePackageProvider.SelectArchivePackage();
            if (archivePackage == null || String.IsNullOrEmpty(archivePackage.FilePath)) {
                return;
            }

            // Overwrite is allowed, so choosing a package again replaces the earlier copy.
            File.Copy(archivePackage.FilePath, Master.ArchivePackageFileInfo.FullName, true);
            SetView(archivePackage.FilePath);
        }
    }
}
