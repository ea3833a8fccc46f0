namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// The Windows account the program runs under, shown in the backstage view.
    /// </summary>
    public interface IGetWindowsUserProfileController
    {
        /// <summary>
        /// DOMAIN\user, or the user alone when there is no domain.
        /// </summary>
        string GetUserName();
    }
}
