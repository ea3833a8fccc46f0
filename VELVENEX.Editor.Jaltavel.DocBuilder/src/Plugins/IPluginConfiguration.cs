namespace VELVENEX.Editor.Jaltavel.DocBuilder.Plugins
{
    /// <summary>
    /// Interface określający standardowe dane konfigurtacji plugina. Implementacja tego interfejsu 
    /// powinna zostać przypisana do pola Configuration klasy PluginBase w metodzie
    /// PluginSettingsAsync
    /// </summary>
    public interface IPluginConfiguration
    {
        /// <summary>
        /// When false, the plugin is not used.
        /// </summary>
        bool UsePlugin { get; set; }
        /// <summary>
        /// Controls whether an extra character is added after a citation.
        /// </summary>
        bool AddCharacterAfterCitation { get; set; }
    }
}
