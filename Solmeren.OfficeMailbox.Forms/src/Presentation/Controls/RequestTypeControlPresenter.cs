/*
 * Drives the wizard step where the user picks a request type. Each non-null choice from the view
 * is cast to WizardTypes and stored on the master presenter, and the view's request to go on is
 * passed to the master. The step is valid only once a type is chosen.
 */
using System;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls {
    public class RequestTypeControlPresenter :
        BaseControlPresenter<IRequestTypeControlView, IMasterPresenter> {
        public RequestTypeControlPresenter(IRequestTypeControlView view, IMasterPresenter master)
            : base(view, master) {
        }

        protected override void Initialize() {
            base.Initialize();

            this.View.RequestTypeHasChanged += View_RequestTypeHasChanged;
            this.View.GoToNext += View_GoToNext;
        }

        protected override bool IsValid() {
            return this.View.RequestType != null;
        }

        void View_RequestTypeHasChanged(object sender, EventArgs e) {
            // A cleared choice leaves the master's earlier type in place but still revalidates, so
            // the step becomes invalid.
            if (this.View.RequestType != null) {
                this.Master.RequestType = (WizardTypes)this.View.RequestType;
            }

            ValidateInput();
        }

        void View_GoToNext(object sender, EventArgs e) {
            this.Master.GoToNext();
        }
    }
}
