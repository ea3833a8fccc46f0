namespace Legislator.Configuration.Controllers
{
    public interface IChooseConfigurationControllerSingleton
    {
        ISplashControllerSingleton SplashController { get; }

        /// <summary>
        /// Chooses the configuration of the running program and loads its configuration file; null
        /// when the program has none. A missing file throws FileNotFoundException.
        /// </summary>
        IChooseConfigurationItem ChooseConfiguration();
    }
}
