namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// A configuration the program can start with.
    /// </summary>
    public interface IChooseConfigurationItem
    {
        /// <summary>
        /// Edition of the program the configuration gives, for the splash screen.
        /// </summary>
        string VersionText { get; }
    }
}
