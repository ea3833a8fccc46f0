/*
 * Repository service for activity logs, adding a lookup of every log recorded for one given
 * entity.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Solmeren.Core.RepositoryFramework;

namespace Solmeren.Core.ActivityLogs
{
    public interface IActivityLogService: IRepositoryService<ActivityLog>
    {
        IEnumerable<ActivityLog> GetAll<T>(T entity) where T : XPRepositoryObject<T>;
    }
}
