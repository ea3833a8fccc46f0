/*
 * Common surface of persistent repository objects: creation and update timestamps, change-state
 * flags, validation, edit mode and an attached list of activity log entries.
 */
using System;
using System.Collections.Generic;
using Solmeren.Core.ActivityLogs;

namespace Solmeren.Core.RepositoryFramework
{
    public interface IXPRepositoryObject
    {
        string CanBeDeleted { get; }
        DateTime CreatedOn { get; set; }
        bool IsDirty { get; }
        bool IsModified { get; }
        bool IsNew { get; }
        DateTime? UpdatedOn { get; set; }
        void SetEditMode();
        void Validate();
        void AddLog(ActivityLog log);
        IEnumerable<ActivityLog> GetLogs();
    }
}
