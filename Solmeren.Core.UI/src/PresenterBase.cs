/*
 * List presenters for repository entities. The constructor subscribes to the view's load, select
 * and delete events. Loading pushes the service's sorted entities into the view. Selecting opens
 * the edit form and, depending on its EditFormResult, reloads the entity or relists everything.
 * Reloading refreshes the entity and, through reflection, related XPObject values. The
 * four-parameter variant carries a fixed parent and leaves loading, deleting and reloading to
 * subclasses.
 */
using Solmeren.Core.RepositoryFramework;
using Solmeren.Core.UI.Views;
using System;
using Solmeren.CommonClasses;
using System.Reflection;

namespace Solmeren.Core.UI
{
    public abstract partial class PresenterBase<V, S, T> : PresenterBase<V, S>
        where V : IEntitiesFormView<T>
        where S : IRepositoryService<T>
        where T : XPRepositoryObject<T>
    {
        public PresenterBase(V view, S service) : base(view, service)
        {
            this.View.LoadEntities += new EventHandler<EventArgs>(this.View_LoadEntities);
            this.View.SelectEntity += new EventHandler<EventArgs<T>>(this.View_SelectEntity);
            this.View.DeleteEntity += new EventHandler<EventArgs<T>>(View_DeleteEntity);
        }

        private void View_SelectEntity(Object sender, EventArgs<T> e)
        {
            this.SelectEntity(e.Entity);
        }

        private void View_LoadEntities(Object sender, EventArgs e)
        {
            try
            {
                this.LoadEntities();
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        private void View_DeleteEntity(Object sender, EventArgs<T> e)
        {
            this.DeleteEntity(e.Entity);
        }

        protected virtual void LoadEntities()
        {
            View.Entities = Service.GetAllSorted();
        }

        protected virtual void SelectEntity(T entity)
        {
            // On Ignore, nothing is refreshed. On NewEntity, the method recurses with null to open
            // a blank form, so repeated NewEntity results chain forms one after another. After any
            // non-Ignore result, a non-null edited entity is reloaded in place. A null one (a
            // creation) makes the whole list reload, because there is no existing row to refresh.
            EditFormResult result = View.ShowEditForm(entity);
            if (result == EditFormResult.Ignore) 
                return;            
            if (result == EditFormResult.NewEntity)
                SelectEntity(null);
            if (entity != null)
               ReloadEntity(entity);
            else
                View_LoadEntities(this, EventArgs.Empty);
        }

        protected virtual void Delete(T entity)
        {
            this.Service.Delete(entity);
        }

        /// <summary>
        /// The entity is reloaded first, then each public property is checked.
        /// </summary>
        protected void ReloadEntity(T entity)
        {
            entity.Reload();
            foreach (PropertyInfo prop in entity.GetType().GetProperties())
            {
                try
                {
                    Type bt = prop.DeclaringType.BaseType;
                    // The walk starts at the declaring class's base type and stops before
                    // System.Object. Once XPObject appears in that chain, the property's value is
                    // cast to XPObject and reloaded. A null or non-XPObject value throws inside
                    // the try, and the empty catch moves on to the next property.
                    for (; bt.BaseType != null; bt = bt.BaseType)
                    {
                        if (bt == typeof(DevExpress.Xpo.XPObject))
                        {
                            Object value = prop.GetValue(entity, null);
                            ((DevExpress.Xpo.XPObject)value).Reload();
                            break;
                        }
                    }
                }
                catch
                {
                }
            }
        }
        
        /// <summary>
        /// After a delete, the whole list is reloaded rather than one row being removed.
        /// </summary>
        protected virtual void AfterDeleted(T entity)
        {
            View_LoadEntities(this, EventArgs.Empty);
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        protected virtual void AfterRollBack(T entity)
        {
        }
    }

    public abstract class PresenterBase<V, S, P, C> : PresenterBase<V, S>
        where V : IEntitiesFormView<C>
        where S : IRepositoryService<P>
        where P : XPRepositoryObject<P>
        where C : XPRepositoryObject<C>
    {
        protected abstract void View_DeleteEntity(Object sender, EventArgs<C> e);
        protected abstract void View_LoadEntities(Object sender, EventArgs e);
        protected abstract void ReloadEntities(C entity);

        protected P Parent { get; private set; }

        /// <summary>
        /// Parent is assigned before any handler is attached, so subclass handlers always see it
        /// set.
        /// </summary>
        public PresenterBase(V view, S service, P parent) : base(view, service) 
        {
            this.Parent = parent;
            this.View.LoadEntities += new EventHandler<EventArgs>(this.View_LoadEntities);
            this.View.SelectEntity += new EventHandler<EventArgs<C>>(this.View_SelectEntity);
            this.View.DeleteEntity += new EventHandler<EventArgs<C>>(View_DeleteEntity);
        }

        protected virtual void View_SelectEntity(Object sender, EventArgs<C> e)
        {
            this.SelectEntity(e.Entity);
        }

        /// <summary>
        /// Unlike the single-type presenter, every non-Ignore result, NewEntity included, just
        /// calls ReloadEntities with the selected entity. No new form is opened.
        /// </summary>
        protected virtual void SelectEntity(C entity)
        {
            EditFormResult result = View.ShowEditForm(entity);
            if (result == EditFormResult.Ignore)
                return;
            this.ReloadEntities(entity);
        }
    }
}
