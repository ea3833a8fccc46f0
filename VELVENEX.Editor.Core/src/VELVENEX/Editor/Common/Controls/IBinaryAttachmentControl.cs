/*
 * Contract for a control that shows one binary attachment through its internal relation. It raises
 * delete, accept-changes and reject-changes events, can be locked, and can show or hide its
 * tracking-changes and delete buttons.
 */
using System;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Legislator.Configuration.Models;

namespace VELVENEX.Editor.Common.Controls
{
    public interface IBinaryAttachmentControl
    {
        event EventHandler Delete;
        event EventHandler<AcceptanceTypeData> AcceptChanges;
        event EventHandler<AcceptanceTypeData> RejectChanges;
        bool IsLocked { set; }
        InternalRelation InternalRelation { get; }
        void ShowTrackingChangesButtons(bool flag);
        void ShowDeleteButton(bool flag);
    }
}
