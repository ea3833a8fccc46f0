/*
 * List view contract: the presenter assigns Entities and answers the LoadEntities event.
 */
using Solmeren.Core.RepositoryFramework;
using Solmeren.Core.UI.Views;
using System;
using System.Collections.Generic;

namespace Solmeren.Core.UI
{
    public interface IBaseEntitiesFormView<T> : IBaseFormView where T : XPRepositoryObject<T>
    {
        IEnumerable<T> Entities { set; }
        event EventHandler<EventArgs> LoadEntities;
    }
}
