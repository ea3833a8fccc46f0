/*
 * Edits the mark of a NonLapxLegalActInfo in a form that handles no files. SetValues copies the
 * act's legislative body, type, title, number and date into the view. LoadDictionaries fills the
 * body and type choices, and Submit writes the view's values back through SetMark. No file list is
 * kept, so the act's files stay as they are.
 */
using System;
using System.Collections.Generic;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;

namespace Solmeren.OfficeMailbox.Forms.Presentation.LegalActsProviders {
    public class WithdrawLegalActInfoFormPresenter : BasePresenter<IWithdrawLegalActInfoFormView> {
        readonly IEnumerable<LegislativeBody> legislativeBodies;
        readonly NonLapxLegalActInfo legalAct;

        public WithdrawLegalActInfoFormPresenter(IWithdrawLegalActInfoFormView view, 
            IOfficeMailboxController controller, NonLapxLegalActInfo legalActInfo)
            : base(view) {
            if (controller != null) {
                // A null controller leaves legislativeBodies null, and the view then receives null
                // as its list of bodies.
                this.legislativeBodies = controller.LegislativeBodies;
            }

            // A legal act is required; the constructor throws before storing it.
            if (legalActInfo == null) {
                throw new Exception("Nie podano aktu prawnego!");
            }
            this.legalAct = legalActInfo;
        }

        protected override void Initialize() {
            this.View.LoadDictionaries += View_LoadDictionaries;
            this.View.SetValues += View_SetValues;
            this.View.Submit += View_Submit;
            this.View.Cancel += View_Cancel;
        }

        void Submit() {
            // Submit expects a selected type, since Type is read through Value.
            this.legalAct.SetMark(
                this.View.Type.Value, this.View.LegislativeBody, 
                this.View.Date, this.View.Number, this.View.Title);
        }

        void View_SetValues(object sender, EventArgs e) {
            // An empty nominative name means no body, so the view gets null rather than a body
            // with empty names.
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
            // An unset date, stored as DateTime.MinValue, is shown as the current date.
            if (this.legalAct.Date == DateTime.MinValue) {
                this.View.Date = DateTime.Now;
            }
            else {
                this.View.Date = this.legalAct.Date;
            }
        }

        void View_Cancel(object sender, EventArgs e) {
        }

        void View_Submit(object sender, EventArgs e) {
            Submit();
        }

        void View_LoadDictionaries(object sender, EventArgs e) {
            this.View.LegislativeBodies = this.legislativeBodies;
            var types = new List<LegalActType>();
            // Every LegalActType value is listed, in the order Enum.GetValues returns them.
            foreach (LegalActType type in Enum.GetValues(typeof(LegalActType))) {
                types.Add(type);
            }
            this.View.Types = types;
        }
    }
}
