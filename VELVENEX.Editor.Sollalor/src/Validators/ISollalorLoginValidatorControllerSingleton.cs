using Legislator.Configuration.Controllers;

namespace VELVENEX.Editor.Sollalor.Validators
{
    /// <summary>
    /// Signs the user in to the Sollalor services before the main program calls them.
    /// </summary>
    public interface ISollalorLoginValidatorControllerSingleton
    {
        ILogFileControllerSingleton LogFileController { get; }

        /// <summary>
        /// True once a connection is made; with allowAnonymous the user may go on without an account.
        /// </summary>
        bool LogIn(bool allowAnonymous = false);
    }
}
