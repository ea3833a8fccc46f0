/*
 * Generic repository for XPO entities. Every read builds on GetCollection, a LINQ query over the
 * shared Session, so reads see the UnitOfWork's state when one was given. With a UnitOfWork, Save
 * and Delete only mark entities, and nothing is persisted until Commit or one of the AndCommit
 * methods runs. Soft-deleted rows, flagged by GCRecord, are read back through GetDeletedCollection
 * and revived by Restore. Activity logs go through a second service created lazily on the same
 * UnitOfWork.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Solmeren.Common;
using Solmeren.Common.Attributes;
using Solmeren.Core.ActivityLogs;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace Solmeren.Core.RepositoryFramework
{
    public class RepositoryServiceBase<T> : RepositoryServiceBase, IRepositoryService<T>, IRepositoryService
        where T : XPRepositoryObject<T>
    {
        private IActivityLogService activityLogService;
        public IActivityLogService ActivityLogService
        {
            get
            {
                // Created on first use and then reused, so all logs go through one service on this
                // UnitOfWork; when UnitOfWork is null, that service falls back to a Session of its
                // own.
                if (activityLogService == null)
                    activityLogService = new ActivityLogService(UnitOfWork);
                return activityLogService;
            }
        }

        public RepositoryServiceBase(UnitOfWork unitOfWork)
            : base(unitOfWork)
        { }

        public virtual T GetNewEntity()
        {
            // Subclasses must override this; ActivityLogService does.
            throw new NotImplementedException();
        }

        public virtual T GetBy(int oid)
        {
            // Yields null when no entity has that Oid.
            return GetCollection().Where(x => x.Oid == oid).FirstOrDefault();
        }

        public virtual IEnumerable<T> GetAll()
        {
            try
            {
                return GetCollection();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual IEnumerable<T> GetAllSorted()
        {
            throw new NotImplementedException();
        }

        public virtual void Delete(T entity)
        {
            // Within a UnitOfWork the deletion waits for Commit.
            entity.Delete();
        }

        public virtual void DeleteAndCommit(T entity)
        {
            this.Delete(entity);
            Commit();
        }

        public virtual void SaveAndCommit(T entity)
        {
            this.Save(entity);
            Commit();
        }

        public virtual void Save(T entity)
        {
            entity.Save();
        }

        public virtual IQueryable<T> GetCollection()
        {
            return new XPQuery<T>(this.Session);
        }

        public StringBuilder GetBaseStringBuilderQuery()
        {
            StringBuilder result = new StringBuilder();
            // Base criteria that leaves out soft-deleted rows; the QueryCollection helpers append
            // " and ..." clauses to it.
            result.Append(" GCRecord is null ");
            return result;
        }

        public IQueryable<T> GetDeletedCollection()
        {
            // selectDeleted is true, since XPO otherwise drops rows whose GCRecord is set; the 0
            // means no row limit.
            return
                this.UnitOfWork.GetObjects(this.UnitOfWork.GetClassInfo<T>(), new OperandProperty("GCRecord").IsNotNull(),
                                           null, 0, true, true).OfType<T>().AsQueryable<T>();
        }

        public T GetLastAdded()
        {
            // Sorted ascending by CreatedOn, so Last gives the newest entity.
            return GetCollection().OrderBy(c => c.CreatedOn).Last();
        }

        public bool IsCollectionEmpty()
        {
            var size = GetCollection().Select(s => s).Count();
            return size == 0;
        }

        public void Restore(T entity)
        {
            if (entity != null)
            {
                // Clearing GCRecord undoes the soft delete, and the commit follows at once.
                entity.SetMemberValue("GCRecord", null);
                UnitOfWork.CommitChanges();
            }
        }

        public void SaveActivityLog(T entity)
        {
            // Each log gets the user-name fallback of ActivityLogService.Save, and one Commit then
            // writes them all together.
            foreach (var log in entity.GetLogs())
                ActivityLogService.Save(log);
            ActivityLogService.Commit();
        }

        protected static void QueryCollectionContains(StringBuilder query, string fieldName, List<XPObject> list)
        {
            // Example: fieldName "Items" with Oids 3 and 7 gives " and Items[Oid in ( 3, 7)]"; an
            // empty list appends nothing.
            if (list.Count > 0)
            {
                StringBuilder lista = new StringBuilder();
                lista.Append(" and ");
                lista.Append(fieldName);
                lista.Append("[Oid in ( ");
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                        lista.Append(", ");
                    lista.Append(list[i].Oid);
                }
                lista.Append(")]");
                query.Append(lista.ToString());
            }
        }

        protected static void QueryCollectionContain(StringBuilder query, string fieldName, List<XPObject> list)
        {
            if (list.Count > 0)
            {
                StringBuilder lista = new StringBuilder();
                lista.Append(" and ");
                lista.Append(fieldName);
                // Same as above but tests the field itself, giving " and Items in ( 3, 7)".
                lista.Append(" in ( ");
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                        lista.Append(", ");
                    lista.Append(list[i].Oid);
                }
                lista.Append(")");
                query.Append(lista.ToString());
            }
        }

        public int GetCount()
        {
            return GetCollection().Count();
        }
    }
}
