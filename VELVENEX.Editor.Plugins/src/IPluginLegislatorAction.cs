using System.Drawing;
using VELVENEX.Editor.Common.Commands;

namespace VELVENEX.Editor.Plugins
{
    ///<summary>
    /// Интерфейс описывает методы и свойства действий плагинов
    ///</summary>
    public interface IPluginLegislatorAction
    {
        /// <summary>
        /// Заголовок действия
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Описание действия
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Иконка действия
        /// </summary>
        Bitmap Icon16 { get; }

        /// <summary>
        /// Иконка действия
        /// </summary>
        Bitmap Icon32 { get; }

        /// <summary>
        /// Иконка действия
        /// </summary>
        Bitmap Icon48 { get; }

        /// <summary>
        /// Расположение кнопки действия
        /// </summary>
        ActionButtonLocation ButtonLocation { get; }

        /// <summary>
        /// Выполнить действие
        /// </summary>
        object Execute();
    }
}
