/*
 * Edit-form presenter bound to a single repository entity. The two-argument constructor hooks the
 * view's LoadDictionaries and SetValues events to the overridable LoadDictionaries and the
 * abstract SetValues, and the three-argument constructor does that before storing the entity
 * through SetEntity. IsDirty calls SetProperties and then reports the entity's IsModified flag,
 * and Save hands the entity to the service. After a save, the entity is switched to edit mode and
 * each of its activity logs is passed to the activity log service. After a rollback, the same
 * entity is passed to SetEntity again. The five-parameter variant adds a parent object and a
 * parent service around a child entity.
 */
using System;
using Solmeren.Core.DictionaryFramework;
using Solmeren.Core.RepositoryFramework;
using Solmeren.Core.UI.Views;
using Solmeren.Core.UI.Properties;
using Solmeren.Core.ActivityLogs;

namespace Solmeren.Core.UI
{
    public abstract partial class EditPresenterBase<V, S, E> : EditPresenterBase<V, S>
        where V : IEditFormView
        where S : IRepositoryService<E>
        where E : XPRepositoryObject<E>
    {
        protected bool IsNewEntity { get; private set; }
        public E Entity { get; protected set; }

        public EditPresenterBase(V view, S service, E entity) : this(view, service) 
        {
            this.SetEntity(entity);
        }

        public EditPresenterBase(V view, S service) : base(view, service)
        {
            this.IsNewEntity = false;
            this.View.LoadDictionaries += new EventHandler<EventArgs>(View_LoadDictionaries);
            this.View.SetValues += new EventHandler<EventArgs>(View_SetValues);
        }

        protected void View_SetValues(Object sender, EventArgs e)
        {
            if (this.Entity != null)
            {
                // A persisted entity always gets its values shown. An entity still marked IsNew is
                // skipped unless IsNewEntity is set, and a null entity is never shown.
                if (!this.Entity.IsNew || this.IsNewEntity)
                {
                    this.SetValues();
                }
            }
        }

        protected override Boolean IsDirty()
        {
            if (this.Entity != null)
            {
                // IsModified is read only after SetProperties, so whatever that call writes into
                // the entity counts toward dirtiness. A null entity is reported as clean.
                SetProperties();
                return this.Entity.IsModified;
            }
            return false;
        }

        protected virtual void LoadDictionaries()
        {
        }

        private void View_LoadDictionaries(Object sender, EventArgs e)
        {
            this.LoadDictionaries();
        }

        protected abstract void SetValues();

        protected override void Save()
        {
            this.Service.Save(this.Entity);
        }

        protected override void AfterSaved()
        {
            base.AfterSaved();
            if(this.Entity != null)
            {
                this.Entity.SetEditMode();
                foreach (ActivityLog log in Entity.GetLogs())
                    this.Service.ActivityLogService.SaveAndCommit(log);
            }
        }

        protected override void AfterRollback()
        {
            base.AfterRollback();
            this.SetEntity(this.Entity);
        }

        protected virtual E GetNewEntity()
        {
            return this.Service.GetNewEntity();
        }
    }

    public abstract partial class EditPresenterBase<V, PS, CS, P, C> : EditPresenterBase<V, CS, C>
        where V : IEditFormView
        where PS : IRepositoryService<P>
        where CS : IRepositoryService<C>
        where P : XPRepositoryObject<P>
        where C : XPRepositoryObject<C>
    {
        protected P Parent { get; set; }
        protected PS ParentService { get; private set; }

        protected void SetEntity(C entity)
        {
            this.Entity = entity;
        }
    }
}
