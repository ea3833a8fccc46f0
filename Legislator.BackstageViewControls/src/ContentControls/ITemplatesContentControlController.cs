using System;
using Legislator.BackstageViewControls.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The new tab: new documents (their commands are the TemplatesController's), the user's
    /// templates and the merging of processed documents.
    /// </summary>
    public interface ITemplatesContentControlController : IContentControlController
    {
        ITemplatesController TemplatesController { get; }

        event EventHandler MergeCommentsItemClick;

        event EventHandler MergeMultiWayProcessingItemClick;
    }
}
