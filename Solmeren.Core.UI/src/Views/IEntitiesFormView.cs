/*
 * List view contract adding delete and select events, an edit form returning EditFormResult, and a
 * per-entity delete confirmation returning bool.
 */
using Solmeren.CommonClasses;
using Solmeren.Core.RepositoryFramework;
using System;

namespace Solmeren.Core.UI.Views
{
    public interface IEntitiesFormView<T> : IBaseEntitiesFormView<T> where T : XPRepositoryObject<T>
    {
        event EventHandler<EventArgs<T>> DeleteEntity;

        event EventHandler<EventArgs<T>> SelectEntity;

        EditFormResult ShowEditForm(T entity);

        bool ShowConfirmDeleteMessege(T entity);
    }
}
