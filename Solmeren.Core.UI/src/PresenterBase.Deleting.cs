using System;
using Solmeren.Core.RepositoryFramework;
using Solmeren.Core.UI.Views;

namespace Solmeren.Core.UI
{
    /// <summary>
    /// Holds the view and the repository service a presenter works with.
    /// </summary>
    public abstract class PresenterBase<V, S>
        where V : IBaseFormView
        where S : IRepositoryService
    {
        public V View { get; private set; }
        public S Service { get; private set; }

        public PresenterBase(V view, S service)
        {
            this.View = view;
            this.Service = service;
        }
    }

    public abstract partial class PresenterBase<V, S, T>
    {
        /// <summary>
        /// A record whose CanBeDeleted gives a reason stays and the reason is shown; otherwise the
        /// user confirms, the record is deleted and committed, its log entries are written and the
        /// list is reloaded. A failure rolls back and shows the error.
        /// </summary>
        protected virtual void DeleteEntity(T entity)
        {
            if (entity == null)
                return;

            string reason = entity.CanBeDeleted;
            if (!string.IsNullOrEmpty(reason))
            {
                View.ShowInfoMessage(reason);
                return;
            }

            if (!View.ShowConfirmDeleteMessege(entity))
                return;

            try
            {
                Service.BeginTransaction();
                Delete(entity);
                Service.CommitTransaction();
                Service.SaveActivityLog(entity);
            }
            catch (Exception e)
            {
                Service.RollbackTransaction();
                AfterRollBack(entity);
                View.ShowErrorMessage(e.Message);
                return;
            }
            AfterDeleted(entity);
        }
    }
}
