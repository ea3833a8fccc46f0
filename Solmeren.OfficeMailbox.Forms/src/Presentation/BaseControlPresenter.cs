/*
 * Base for request-control presenters: Initialize subscribes to the view's ValidateInput event,
 * and each time it fires, the subclass's IsValid result is passed to View.OnValidate.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation {
    using System;
    using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

    public abstract class
        BaseControlPresenter<V, I> : BasePresenter<V> where V : IBaseRequestControl
                                                           where I : IMasterPresenter
    {
        protected abstract bool IsValid();

        protected I Master { get; private set; }

        public BaseControlPresenter(V view, I master) : base(view) {
            // Runs after the base constructor has already called Initialize, so Master is still
            // unset inside Initialize.
            Master = master;
        }

        protected override void Initialize() {
            View.ValidateInput += View_ValidateInput;
        }

        protected void ValidateInput() {
            View.OnValidate(IsValid());
        }

        private void View_ValidateInput(object sender, EventArgs e) {
            ValidateInput();
        }
    }
}
