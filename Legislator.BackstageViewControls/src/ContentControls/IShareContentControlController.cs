namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The share tab of the active document.
    /// </summary>
    public interface IShareContentControlController : IContentControlController
    {
    }
}
