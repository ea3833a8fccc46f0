using System;
using System.Drawing.Printing;

namespace Solmeren.Security.Forms.VisualSettingsPades
{
    /// <summary>
    /// Appearance of the visible signature: adds a logo using the journal symbol, shifts the image
    /// by the X and Y offsets, and turns the signing date into display text.
    /// </summary>
    public interface IPadesVisualSetting
    {
        /// <summary>
        /// Добавление лого к подписи
        /// </summary>   
        void AddLogoToPades(string journalSymbol, SBPDF.TElPDFSignature signature);
  
        /// <summary>
        /// Позиционирование изображения по оси Х
        /// </summary>
        int WidgetOffsetX { get; set; }

        /// <summary>
        /// Позиционирование изображения по оси У
        /// </summary>
        int WidgetOffsetY { get; set; }

        /// <summary>
        /// Метод возвращает дату подписи в нужном формате
        /// </summary>
        /// <param name="signDate">Дата подписи</param>
        string GetFormatedSigningDate(DateTime signDate);
    }
}
