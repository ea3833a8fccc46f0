/*
 * Two-level repository contract: the non-generic part exposes the XPO Session and UnitOfWork with
 * transaction control, and the generic part adds saving, deleting, lookup by integer Oid, counts,
 * restore and activity logging for one XPRepositoryObject type.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Solmeren.Core.ActivityLogs;

namespace Solmeren.Core.RepositoryFramework
{
    public interface IRepositoryService
    {
        void BeginTransaction();
        void Commit();
        void CommitTransaction();
        void RollbackTransaction();
        Session Session { get; }
        UnitOfWork UnitOfWork { get; }
    }

    public interface IRepositoryService<T> : IRepositoryService
        where T:XPRepositoryObject<T>
    {
        IActivityLogService ActivityLogService { get; }
        void DeleteAndCommit(T entity);
        void Delete(T entity);
        IEnumerable<T> GetAll();
        T GetBy(int oid);
        void SaveAndCommit(T entity);
        void Save(T entity);
        IEnumerable<T> GetAllSorted();
        T GetNewEntity();
        T GetLastAdded();
        bool IsCollectionEmpty();
        void Restore(T entity);
        void SaveActivityLog(T entity);
        int GetCount();
    }
}
