namespace Legislator.UI.Controllers
{
    public interface IDirectoryAccountController
    {
        /// <summary>
        /// The current user's directory account, or null when the directory cannot be read.
        /// </summary>
        DirectoryAccountModel GetModel();
    }
}
