using System;

namespace VELVENEX.Editor.Common
{
    /// <summary>
    /// The values are stored as ints, so the numbers must stay stable. Default is 0, which is what
    /// an unset field gives.
    /// </summary>
    public enum AmendmentChangeType
    {
        /// <summary>
        /// Стандартен тип, като на въвеждане типът е Normal
        /// </summary>
        Default = 0,
        /// <summary>
        /// При приключен обмен на анализ на въздействие
        /// такава група се показва като съдържаща прикачен файл
        /// </summary>
        WithAttachment = 1,
        /// <summary>
        /// При приключен обмен на анализ на въздействие
        /// такава група се показва само с име
        /// </summary>
        WithSpreadsheet = 2,
        /// <summary>
        /// Тип Остров , приложим е за вариант на заседание
        /// Всички групи приложени към активен вариант от тип заседание попадат
        /// автоматично в секция "Изменения и допълнения"
        /// </summary>
        WithIsland = 3,

        /// <summary>
        /// При въвеждане на група от тип Приложение формирана от 
        /// алтернативен разработчик, документа е с MIME Type application/octet-stream
        /// </summary>

        WithBinary = 4,

        Skreslenie = 5,
        Nowa = 6,
        ZmianaBrzmienia = 7,
        DodanieNowegoBrzmienia = 8
    }
}
