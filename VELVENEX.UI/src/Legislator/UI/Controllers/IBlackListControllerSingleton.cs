namespace Legislator.UI.Controllers
{
    public interface IBlackListControllerSingleton
    {
        /// <summary>
        /// False with a message when the key stands on the blacklist.
        /// </summary>
        bool Validate(string key, out string message);
    }
}
