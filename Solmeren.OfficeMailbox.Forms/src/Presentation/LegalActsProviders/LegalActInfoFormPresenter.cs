/*
 * Edits the mark and file list of a NonLapxLegalActInfo in a form. SetValues copies the act into
 * the view and builds a working file list. AddFile and RemoveFile change that list, and Submit
 * writes the mark and the list back to the act. The list keeps the main file first and the
 * attachments after it. SetFilesView redraws the list and switches which kind of file may be
 * added. SetValues creates the list, so it must run before the file handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Forms.Presentation.LegalActsProviders {
    public class LegalActInfoFormPresenter : BasePresenter<ILegalActInfoFormView> {
        /// <summary>
        /// Working copy of the act's files, with the main file at index 0. It is null until
        /// SetValues runs and reaches the act only on Submit.
        /// </summary>
        List<ILegalActFileInfo> files;

        readonly IEnumerable<LegislativeBody> legislativeBodies;
        readonly NonLapxLegalActInfo legalAct;

        public LegalActInfoFormPresenter(ILegalActInfoFormView view, 
            IOfficeMailboxController controller, NonLapxLegalActInfo legalActInfo)
            : base(view) {
            // With no controller the bodies stay null, and the view receives null as its
            // dictionary.
            if (controller != null) {
                this.legislativeBodies = controller.LegislativeBodies;
            }

            if (legalActInfo == null) {
                throw new Exception("Nie podano aktu prawnego!");
            }
            this.legalAct = legalActInfo;
        }

        protected override void Initialize() {
            this.View.LoadDictionaries += View_LoadDictionaries;
            this.View.SetValues += View_SetValues;
            this.View.Submit += View_Submit;
            this.View.AddFile += View_AddFile;
            this.View.RemoveFile += View_RemoveFile;
            this.View.Cancel += View_Cancel;
        }

        void Submit() {
            this.legalAct.SetMark(
                this.View.Type.Value, this.View.LegislativeBody, 
                this.View.Date, this.View.Number, this.View.Title);

            this.legalAct.SetFiles(this.files);
        }

        void View_AddFile(object sender, EventArgs e) {
            // Tells the selection form whether the list already holds a file.
            var isAnyFile = this.files.Count() > 0;
            IEnumerable<string> filePaths = this.View.ShowSelectFileForm(isAnyFile);
            foreach (var path in filePaths) {
                // Paths already listed are skipped by exact string comparison, so the same path
                // string is never added twice.
                var fileInfo = files.FirstOrDefault(f => f.FilePath == path);
                if (fileInfo == null) {
                    var file = new LegalActFileInfo(path);
                    // Names over 100 characters are reported and left out, while the rest of the
                    // selection is still added.
                    if (file.FileName.Length > 100) {
                        var message = String.Format(
                            "Za długa nazwa pliku: {0}{1}Plik nie został dodany!",
                            file.FileName, Environment.NewLine);
                        this.View.ShowErrorMessage(message);
                    }
                    else {
                        this.files.Add(file);
                    }
                }
            }

            SetFilesView();
        }

        void View_RemoveFile(object sender, CommonClasses.EventArgs<List<ILegalActFileInfo>> e) {
            if (e.Entity == null) {
                return;
            }

            foreach (var file in e.Entity) {
                var index = this.files.IndexOf(file);
                // The main file at index 0 may go only when it is the last one left. With [main,
                // a1], removing a1 and then main succeeds. Removing main and then a1 stops at main
                // with a message, and the view is not redrawn.
                if (index == 0 && this.files.Count() > 1) {
                    this.View.ShowErrorMessage("Nie można usunąć pliku głównego, gdyż posiada on załączniki!");
                    return;
                }
                this.files.Remove(file);
            }
            SetFilesView();
        }

        void SetFilesView() {
            this.View.Files = this.files;
            // An empty list allows only a main file; once one exists, only attachments can be
            // added.
            this.View.CanAddMainFile = this.files.Count() == 0;
            this.View.CanAddAttachmentFile = this.files.Count() > 0;
        }

        void View_SetValues(object sender, EventArgs e) {
            if (String.IsNullOrEmpty(this.legalAct.LegislativeBodyNominative)) {
                this.View.LegislativeBody = null;
            }
            else {
                this.View.LegislativeBody = new LegislativeBody(
                this.legalAct.LegislativeBodyNominative,
                this.legalAct.LegislativeBodyGenetive);
            }
            this.View.Type = this.legalAct.Type;
            this.View.Title = this.legalAct.Title;
            this.View.Number = this.legalAct.Number;
            // DateTime.MinValue marks an unset date, so the form offers the current date instead.
            if (this.legalAct.Date == DateTime.MinValue) {
                this.View.Date = DateTime.Now;
            }
            else {
                this.View.Date = this.legalAct.Date;
            }

            this.files = new List<ILegalActFileInfo>();
            // Attachments are read only when a main file exists, which keeps the main file at
            // index 0.
            if (this.legalAct.MainFile != null) {
                this.files.Add(this.legalAct.MainFile);
                foreach (var attachment in this.legalAct.Attachments) {
                    this.files.Add(attachment);
                }
            }
            SetFilesView();
        }

        void View_Cancel(object sender, EventArgs e) {
        }

        void View_Submit(object sender, EventArgs e) {
            Submit();
        }

        void View_LoadDictionaries(object sender, EventArgs e) {
            this.View.LegislativeBodies = this.legislativeBodies;
            var types = new List<LegalActType>();
            // Every LegalActType value is offered, in the order Enum.GetValues returns them.
            foreach (LegalActType type in Enum.GetValues(typeof(LegalActType))) {
                types.Add(type);
            }
            this.View.Types = types;
        }
    }
}
