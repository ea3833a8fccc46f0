using System;
using System.IO;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Layout;
using VELVENEX.Configuration;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common;
using VELVENEX.Editor.Common.Commands;

namespace VELVENEX.Editor.Plugins.API
{
    /// <summary>
    /// Класс работы с API плагинов Editora
    /// </summary>
    public static class PluginLegislatorAPI
    {       
        #region API
        /// <summary>
        /// Сохранить текущий документ
        /// </summary>
        public static void SaveCurrentDocument()
        {
            // With no open document this silently does nothing.
            if(LegislatorEvents.CurrentDocument != null)
            {
                LegislatorEvents.CurrentDocument.Save();   
            }           
        }

        /// <summary>
        /// Получить путь к текущему документу
        /// </summary>
        /// <returns>Путь к текущему файлу</returns>
        public static string GetCurrentDocumentPath()
        {
            if (LegislatorEvents.CurrentDocument != null)
            {
                // May still be null or empty for a document that was never saved.
                return LegislatorEvents.CurrentDocument.FileName;
            }
            return null;
        }

        /// <summary>
        /// Сохранить текщий открытый документ в указанном формате
        /// </summary>
        /// <param name="format">Формат</param>
        /// <returns>Путь к файлу</returns>
        public static string ExportCurrentDocument(ExportSaveFormat format)
        {
            // Passing null for both uses a new randomly named folder under the temp directory and
            // the default name akt.
            return ExportCurrentDocument(format, null, null);
        }

        /// <summary>
        /// Сохранить текщий открытый документ в указанном формате
        /// </summary>
        /// <param name="format">Формат</param>
        /// <param name="dir">Путь а папке для сохранения файла</param>
        /// <returns>Путь к файлу</returns>
        public static string ExportCurrentDocument(ExportSaveFormat format, string dir)
        {
            return ExportCurrentDocument(format, dir, null);
        }

        /// <summary>
        /// Сохранить текщий открытый документ в указанном формате
        /// </summary>
        /// <param name="format">Формат</param>
        /// <param name="dir">Путь а папке для сохранения файла</param>
        /// <param name="fileNameWithoutExt">Наименование файла, без расширения</param>
        /// <returns>Путь к файлу</returns>
        public static string ExportCurrentDocument(ExportSaveFormat format, string dir, string fileNameWithoutExt)
        {
            //Если не указан каталог, то генерим в каталоге temp с случайным именем
            if (string.IsNullOrEmpty(dir))
                dir = Path.Combine(ConfigFile.DEFAULT_TEMP_DIRECTORY, StringExtensions.GenerateId(string.Empty));

            //Если папка не существует, то создаем её
            if(!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            //Если имя файла не указано, то берем стандартное имя
            if (string.IsNullOrEmpty(fileNameWithoutExt))
                fileNameWithoutExt = "akt";

            //Формируем полный путь файла akt, с расширением формата сохранения
            var filePath = Path.Combine(dir, "akt." + format.GetCategory());

            //Формируем полный путь нового файла
            var newFilePath = Path.Combine(dir, fileNameWithoutExt + "." + format.GetCategory());

            // The export command is expected to write a file named akt with the format's category
            // as extension into dir; the result below is found only by that fixed name.
            LegislatorEvents.ExecuteDocumentCommand(DocumentCommandId.ExportDocument, format, dir);
            
            //Если файл формата сохранен, то работаем
            if (File.Exists(filePath))
            {
                //если файл был переименован, то возвращаем путь к переименованному файлу
                if (filePath != newFilePath)
                {
                    if (File.Exists(newFilePath))
                        File.Delete(newFilePath);
                    File.Move(filePath, newFilePath); 
                }
                // For example, format category pdf and name report give dir\akt.pdf renamed to
                // dir\report.pdf; with no name given both paths are equal and no move occurs.
                return newFilePath;
            }
        
            //Если формат сохранен не был, возвращаем null
            return null;
        }
        #endregion
    }
}
