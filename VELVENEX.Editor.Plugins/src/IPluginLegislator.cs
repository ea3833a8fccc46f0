using System.Drawing;
using System.Windows.Forms;

namespace VELVENEX.Editor.Plugins
{
    /// <summary>
    /// Перечисление описывает область видимости кнопки дейсвия
    /// </summary>
    public enum ActionButtonLocation
    {
        /// <summary>
        /// Не отображать в GUI 
        /// </summary>
        None,

        /// <summary>
        /// Отображать в главом окне Legislator
        /// </summary>
        MainForm,

        /// <summary>
        /// Отображать в окне редактотора
        /// </summary>
        EditorForm,
       
        /// <summary>
        /// Отображать в корне меню "Файл"
        /// </summary>
        MenuFile_Root,

        /// <summary>
        /// Отображать в меню "Сохранить и отправить"
        /// </summary>
        MenuFile_SaveAndSend,

        /// <summary>
        /// Отображать в меню "Создать"
        /// </summary>
        MenuFile_New
    }

    /// <summary>
    /// Интерфейс описывает методы и свойства плагинов
    /// </summary>
    public interface IPluginLegislator
    {
        /// <summary>
        /// Идентификатор плагина
        /// </summary>
        string PluginId { get; }

        /// <summary>
        /// Название плагина
        /// </summary>
        string PluginName { get; }

        /// <summary>
        /// Описание плагина
        /// </summary>
        string PluginDescription { get; }

        /// <summary>
        /// Верия плагина
        /// </summary>
        System.Version PluginVersion { get; }

        /// <summary>
        /// Получить элемент управления настройки параметров плагина
        /// </summary>
        /// <returns>Элемент управления для настройки параметров плагина</returns>
        UserControl GetPluginOptionsControl();

        /// <summary>
        /// Иконка плагина
        /// </summary>
        Bitmap PluginIcon { get;  }

        /// <summary>
        /// Разработчик плагина
        /// </summary>
        string PluginManufacturer { get; }

        /// <summary>
        /// Требуется ли регистрация плагина
        /// </summary>
        bool RegistrationRequired { get;  }

        /// <summary>
        /// Плагин статус регистрации
        /// </summary>
        bool IsRegister { get;  }

        /// <summary>
        /// Получить элемент управления регистрации плагина
        /// </summary>
        /// <returns>Элемент управления для регистрации плагина</returns>
        UserControl GetPluginRegistrationControl();
    }
}
