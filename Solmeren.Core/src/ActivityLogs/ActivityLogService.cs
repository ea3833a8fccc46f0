/*
 * Stores and finds activity log records on top of the generic repository base. A missing UserId is
 * filled from the static UserName, which every instance shares and which must be set before Save
 * for this fallback to apply. GetAll finds the logs of one entity by its runtime type name and
 * Oid, newest first.
 */
using System.Collections.Generic;
using System.Linq;
using Solmeren.Core.RepositoryFramework;
using DevExpress.Data.Filtering;

using DevExpress.Xpo;

using Solmeren.Common;

namespace Solmeren.Core.ActivityLogs
{
    public class ActivityLogService : RepositoryServiceBase<ActivityLog>, IActivityLogService
    {
        public static string UserName { get; set; }
        public ActivityLogService(UnitOfWork unitOfWork)
            : base(unitOfWork)
        { }

        public override ActivityLog GetNewEntity()
        {
            return new ActivityLog(this.Session);
        }

        
        public override void Save(ActivityLog entity)
        {
            // Only a null or empty UserId is replaced; an existing one is kept.
            if(string.IsNullOrEmpty(entity.UserId))
                entity.UserId = UserName;
            base.Save(entity);
        }

        public IEnumerable<ActivityLog> GetAll<T>(T entity) where T : XPRepositoryObject<T>
        {
            var name = entity.GetType().Name;
            int oid = entity.Oid;

            return
                GetCollection()
                    .Where(a => a.EntityName == name && a.EntityOid == oid)
                    .OrderByDescending(a => a.CreatedOn);
        }
    }
}
