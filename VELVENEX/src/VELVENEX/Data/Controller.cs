/*
 * Resolves files in the application data folder (ConfigFile.DEFAULT_DIRECTORY), trims the log file
 * there by size, and reads the current skin from the registration data. All members are static.
 * DeleteLogFile and CurrentSkin do not throw, while WriteLocalApplicationDataTextFile leaves IO
 * errors to its caller.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using Solmeren;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.ProjectsCommon.VELVENEX;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;

namespace VELVENEX.Data
{
    public static class Controller
    {
        #region Fields

        /// <summary>
        /// All three skin names hold the same value; DEFAULT_SKIN is the one used as the fallback
        /// by CurrentSkin and by the settings merge in SettingsDataFile.
        /// </summary>
        public const string DEFAULT_SKIN_XP = "Office 2013 Dark Gray";
        public const string DEFAULT_SKIN = "Office 2013 Dark Gray";
        public const string STANDARD_SKIN = "Office 2013 Dark Gray";

        #endregion // Fields

        //*************************************************************
        #region Methods

        public static void DeleteLogFile()
        {
            try
            {
                string logFile = GetLocalApplicationDataFilePath(ConfigFile.DEFAULT_LOG_FILE_NAME);

                if (File.Exists(logFile))
                {
                    var fileInfo = new FileInfo(logFile);

                    // Max rozmiar log pliku - 1024 * 512
                    if (fileInfo.Length > 1024 * 512)
                    {
                        // The file is deleted only when it is larger than 1024 * 512 = 524,288
                        // bytes, so a 600,000-byte log goes and a 500,000-byte one stays; any IO
                        // failure is swallowed by the empty catch.
                        fileInfo.Delete();
                    }
                }
            }
            catch
            {
            }
        }

        public static bool LocalApplicationDataFileExists(string fileName)
        {
            return File.Exists(Path.Combine(ConfigFile.DEFAULT_DIRECTORY, fileName));
        }

        public static string GetLocalApplicationDataFilePath(string fileName)
        {
            return Path.Combine(ConfigFile.DEFAULT_DIRECTORY, fileName);
        }

        public static void WriteLocalApplicationDataTextFile(string fileName, string contents)
        {
            File.WriteAllText(Path.Combine(ConfigFile.DEFAULT_DIRECTORY, fileName), contents, Encoding.UTF8);
        }

        #endregion // Methods

        //*************************************************************
        #region Properties

        public static string CurrentSkin
        {
            get
            {
                // Falls back to DEFAULT_SKIN when there is no registration data or reading it
                // throws, and the exception is logged; a record that is present has its Skin
                // returned as is, with no fallback.
                string result = Controller.DEFAULT_SKIN;

                try
                {
                    RegistrationData regData = ConfigFile.GetRegistrationData();

                    if (regData != null)
                    {
                        result = regData.Skin;
                    }
                }
                catch (Exception ex)
                {
                    ConfigFile.LogException(ex);
                }

                return result;
            }
        }

        #endregion // Properties
    }
}
