using System;
using System.IO;
using System.Windows.Forms;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// Keeps the loaded configuration file; the folders and file names are those of
    /// VELVENEX.Configuration's ConfigFile, set for the program by the configuration choice.
    /// </summary>
    public class ConfigFileControllerSingleton : IConfigFileControllerSingleton
    {
        public const string TEMPLATES_DIRECTORY_NAME = "Templates";
        public const string CONFIGURATION_DIRECTORY_NAME = "Configuration";

        public ConfigFileControllerSingleton()
        {
        }

        public ConfigFile ConfigFile { get; private set; }

        public string DefaultDirectory
        {
            get { return VelvenexConfigFile.DEFAULT_DIRECTORY; }
        }

        public string TempDirectory
        {
            get { return VelvenexConfigFile.DEFAULT_TEMP_DIRECTORY; }
        }

        public string TemplatesDirectoryName
        {
            get { return TEMPLATES_DIRECTORY_NAME; }
        }

        public string TemplatesDirectory
        {
            get
            {
                string directory = Path.Combine(DefaultDirectory, TemplatesDirectoryName);
                directory.DirectoryCreate();
                return directory;
            }
        }

        public string ConfigurationDirectoryName
        {
            get { return CONFIGURATION_DIRECTORY_NAME; }
        }

        public string CheckUpdateFileName
        {
            get { return VelvenexConfigFile.CHECK_UPDATE; }
        }

        public void LoadConfigFile(string filePath = null, bool createIfNotExists = false)
        {
            if (filePath.IsNullOrEmpty())
                filePath = GetDefaultFilePath();

            if (!filePath.FileExists() && !createIfNotExists)
                throw new FileNotFoundException("Nie znaleziono pliku konfiguracyjnego!", filePath);

            ConfigFile = new ConfigFile(filePath);
        }

        public void Save()
        {
            ConfigFile.SaveAs(ConfigFile.FilePath);
        }

        public void SaveAs(string filePath)
        {
            ConfigFile.SaveAs(filePath);
        }

        public string GetDefaultFilePath()
        {
            return VelvenexConfigFile.DEFAULT_FILE_PATH;
        }

        /// <summary>
        /// The same two places VELVENEX.Configuration's SaveAsGlobal writes the global settings to.
        /// </summary>
        public string GetGlobalDir()
        {
            if (IsRunFromNetworkShare())
                return VelvenexConfigFile.GetGlobalPath();

            return Application.StartupPath;
        }

        public string GetGlobalFilePath()
        {
            string directory = GetGlobalDir();
            if (directory.IsNullOrEmpty())
                return null;

            return Path.Combine(directory, VelvenexConfigFile.DEFAULT_FILE_NAME);
        }

        /// <summary>
        /// A program started from a network share runs from its copy in the App folder of the
        /// user's configuration folder, whose AppPath.xml names the share.
        /// </summary>
        public bool IsRunFromNetworkShare()
        {
            string appDirectory = Path.Combine(DefaultDirectory, "App");
            return Path.GetFullPath(Application.StartupPath).TrimEnd(Path.DirectorySeparatorChar).ToUpper().Equals(appDirectory.ToUpper());
        }
    }
}
