using System;
using Solmeren.Core.RepositoryFramework;
using Solmeren.Core.UI.Views;

namespace Solmeren.Core.UI
{
    /// <summary>
    /// Edit form presenter: saves on Submit inside a transaction, closes on Cancel and asks what to
    /// do with unsaved changes before the form closes.
    /// </summary>
    public abstract class EditPresenterBase<V, S> : PresenterBase<V, S>
        where V : IEditFormView
        where S : IRepositoryService
    {
        public EditPresenterBase(V view, S service) : base(view, service)
        {
            this.View.Submit += new EventHandler<EventArgs>(View_Submit);
            this.View.Cancel += new EventHandler<EventArgs>(View_Cancel);
            this.View.SubmitAndCancel += new EventHandler<EventArgs>(View_SubmitAndCancel);
            this.View.SubmitAndNew += new EventHandler<EventArgs>(View_SubmitAndNew);
            this.View.BeforeClose += new EventHandler<EventArgs>(View_BeforeClose);
        }

        protected abstract Boolean IsDirty();

        protected abstract void Save();

        protected virtual void AfterSaved()
        {
            this.View.IsModyfied = false;
        }

        protected virtual void AfterRollback()
        {
        }

        /// <summary>
        /// IsDirty runs first (it brings the screen values into the entity); without changes nothing
        /// is saved. Returns false when the save failed: a ValidationException goes to the view as
        /// a validation error, any other error as an error message; both roll back.
        /// </summary>
        protected Boolean Submit()
        {
            if (!this.IsDirty())
                return true;
            try
            {
                this.Service.BeginTransaction();
                this.Save();
                this.Service.CommitTransaction();
            }
            catch (ValidationException e)
            {
                this.Service.RollbackTransaction();
                this.AfterRollback();
                this.View.DisplayValidationError(e.Message);
                return false;
            }
            catch (Exception e)
            {
                this.Service.RollbackTransaction();
                this.AfterRollback();
                this.View.ShowErrorMessage(e.Message);
                return false;
            }
            this.AfterSaved();
            return true;
        }

        private void View_Submit(Object sender, EventArgs e)
        {
            this.Submit();
        }

        private void View_Cancel(Object sender, EventArgs e)
        {
            this.View.Close();
        }

        private void View_SubmitAndCancel(Object sender, EventArgs e)
        {
            if (this.Submit())
                this.View.Close();
        }

        private void View_SubmitAndNew(Object sender, EventArgs e)
        {
            if (this.Submit())
            {
                this.View.Reopen = true;
                this.View.Close();
            }
        }

        private void View_BeforeClose(Object sender, EventArgs e)
        {
            if (!this.IsDirty())
                return;

            switch (this.View.DisplayDirtyObjectWarningMessage())
            {
                case DirtyObjectCloseResult.SaveAndClose:
                    if (!this.Submit())
                        this.View.CancelClosing = true;
                    break;
                case DirtyObjectCloseResult.Close:
                    this.Service.RollbackTransaction();
                    this.AfterRollback();
                    break;
                case DirtyObjectCloseResult.Cancel:
                    this.View.CancelClosing = true;
                    break;
            }
        }
    }

    public abstract partial class EditPresenterBase<V, S, E>
    {
        /// <summary>
        /// Copies the control values into the entity.
        /// </summary>
        protected abstract void SetProperties();

        /// <summary>
        /// A null entity is replaced by a new one from the service and marks the presenter as
        /// adding; a stored entity puts the view in edit mode. The entity's snapshot is taken here.
        /// </summary>
        protected void SetEntity(E entity)
        {
            if (entity == null)
            {
                entity = this.GetNewEntity();
                this.IsNewEntity = true;
            }
            this.Entity = entity;
            if (!this.Entity.IsNew)
                this.View.SetEditMode();
            this.Entity.SetEditMode();
        }
    }

    public abstract partial class EditPresenterBase<V, PS, CS, P, C>
    {
        public EditPresenterBase(V view, PS parentService, CS service, P parent, C entity) : base(view, service)
        {
            this.ParentService = parentService;
            this.Parent = parent;
            this.SetEntity(entity);
        }
    }
}
