using System;
using System.ComponentModel;

namespace VELVENEX.Configuration
{
    /// <summary>
    /// None and Undefined use negative values so they stay apart from the real models 0 and 1.
    /// </summary>
    public enum DataModel
    {
        Local = 0,
        Remote = 1,
        None = -1,
        Undefined = -2,
    }
}
namespace VELVENEX.Configuration.ConfigFileElements
{
    /// <summary>
    /// NONE is -1, so the value 0 stands for XAML and not for no viewer.
    /// </summary>
    public enum ViewerType
    {
        NONE = -1,
        XAML = 0,
        HTML = 1,
        XPS = 2
    }

    public enum DbLogOperationType
    {
        /// <summary>
        /// Rozpoczęcie pracy programu
        /// </summary>
        Start = 0,
        /// <summary>
        /// Wystąpienie błędu
        /// </summary>
        Error = 1,
        /// <summary>
        /// Wystąpienie zwykłej informacji
        /// </summary>
        Info = 2,
        /// <summary>
        /// Zakończenie pracy programu
        /// </summary>
        Stop = 3
    }

    /// <summary>
    /// Interface implemented by any configuration element
    /// </summary>
    public interface IConfigFileElement : IDisposable
    {
        /// <summary>
        /// Gets element name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Saves data
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        void Save(string configFilePath);

        /// <summary>
        /// Loads data
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>IConfigFileElement instance</returns>
        IConfigFileElement Load(string configFilePath);

        /// <summary>
        /// Loads data
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>Array of IConfigFileElement instance</returns>
        IConfigFileElement[] LoadAll(string configFilePath);

        /// <summary>
        /// Removes element
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        void RemoveAll(string configFilePath);
    }

    /// <summary>
    /// Text showing which changes were made to the legal state
    /// </summary>
    public enum LegalBasisChangesInfoText
    {
        /// <summary>
        /// The Description text is the wording shown to users, and it is read in place of the
        /// member name.
        /// </summary>
        [Description("z późn. zm.")]
        Default = 0,

        [Description("ze zm.")]
        Short = 1
    }
}
