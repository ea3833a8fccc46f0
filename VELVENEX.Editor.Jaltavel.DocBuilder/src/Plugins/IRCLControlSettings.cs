namespace VELVENEX.Editor.Jaltavel.DocBuilder.Plugins
{
    /// <summary>
    /// Określa standardowy interfejs dla kontrolki ustawień plugina. Klasa implementująca ten interfejs
    /// powinna jako swoją klasę bazową ustawić UserControl (Windows Forms). 
    /// </summary>
    internal interface IRCLControlSettings
    {
        /// <summary>
        /// Wywoływanay podczas inicjalizacji w klasie bazowej  PluginBase.InitializeAsync.
        /// </summary>
        /// <param name="configuration">Obiekt reprezentujący konfigurację kontrolki</param>
        void InitializeControll(IPluginConfiguration configuration);

        /// <summary>
        /// Zwraca obiekt reprezentujący konfigurację kontrolki. Jest on używany m.in. do zapisu w bazie ustawień
        /// plugina.
        /// </summary>
        /// <returns>Zawsze zwracać klasę implementującą interfejs IPluginConfiguration</returns>
        IPluginConfiguration SaveSettings();
    }
}
