namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// The program's configuration: the loaded configuration file and the folders it lives in.
    /// </summary>
    public interface IConfigFileControllerSingleton
    {
        /// <summary>
        /// Null until a configuration file is loaded.
        /// </summary>
        ConfigFile ConfigFile { get; }

        /// <summary>
        /// The user's configuration folder (LocalApplicationData\Legislator), made when missing.
        /// </summary>
        string DefaultDirectory { get; }

        string TempDirectory { get; }

        string TemplatesDirectoryName { get; }

        /// <summary>
        /// The user's folder of document templates.
        /// </summary>
        string TemplatesDirectory { get; }

        /// <summary>
        /// Folder of the shared settings in the global (network) folder.
        /// </summary>
        string ConfigurationDirectoryName { get; }

        string CheckUpdateFileName { get; }

        /// <summary>
        /// Loads the given file, the default one when none is given. A missing file throws
        /// FileNotFoundException, unless createIfNotExists asks for a configuration holding the
        /// defaults, to be saved there.
        /// </summary>
        void LoadConfigFile(string filePath = null, bool createIfNotExists = false);

        void Save();

        void SaveAs(string filePath);

        string GetDefaultFilePath();

        /// <summary>
        /// Folder of the global settings: the network folder when the program runs from a network
        /// share, else the program's folder.
        /// </summary>
        string GetGlobalDir();

        string GetGlobalFilePath();

        bool IsRunFromNetworkShare();
    }
}
