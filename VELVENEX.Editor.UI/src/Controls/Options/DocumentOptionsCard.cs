/*
 * Wraps a docked document-options control as a settings card: the constructor loads stored options
 * from the configuration file into the control, and SaveOptions reads the control's values back
 * and writes them to the same store.
 */
using System.ComponentModel;
using System.Windows.Forms;

using VELVENEX.Editor.Common.Options;
using VELVENEX.Configuration.Export;
using VELVENEX.Configuration;
using Solmeren.Zipx.Package.Properties.Formatting;


namespace VELVENEX.Editor.UI.Controls.Options
{
    /// <summary>
    /// Карточка настроек параметров документа для страницы "Параметры документа"
    /// </summary>
    public partial class DocumentOptionsCard : System.Windows.Forms.UserControl, IOptionsCard
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public DocumentOptionsCard()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because LoadData sets properties on
            // documentOptionsControl1, which exists only after that call.
            LoadData();
        }

        #region IOptionsCard Members

        /// <summary>
        /// Сохранение введенных данных
        /// </summary>
        /// <returns></returns>
        public bool SaveOptions()
        {
            var optionData = documentOptionsControl1.Save();

            ConfigFile.SetDocumentOptionsData(optionData);

            // Returns true on every call; no path here reports a failed save.
            return true;
        }


        public bool IsDataLoaded { get; private set; }

        public string CardName { get { return "Ustawienia formatowania"; } }

        /// <summary>
        /// Загрузка уже сохраненных данных
        /// </summary>
        public void LoadData()
        {
            DocumentOptionsData optionsData = ConfigFile.GetDocumentOptionsData();
            // Replaces the designer's false value before the stored data is passed to the control.
            documentOptionsControl1.IsLegislatorClient = true;
            documentOptionsControl1.LoadData(optionsData);
            documentOptionsControl1.ShowToolbar = true;
            IsDataLoaded = true;
        }

        #endregion
    }
}
