using System;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The start tab: a new document, an existing one, and the programs joined to Legislator.
    /// </summary>
    public interface IStartupContentControlController : IContentControlController
    {
        event EventHandler BrowseItemClick;
        event EventHandler NewEmptyItemClick;
        event EventHandler SollalorItemClick;
        event EventHandler SipItemClick;
        event EventHandler UpeItemClick;
    }
}
