namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// Logs the program's starts and stops to the database named in the administrative settings.
    /// </summary>
    public interface IDbLogControllerSingleton
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        void ApplicationStarts();

        void ApplicationStops();
    }
}
