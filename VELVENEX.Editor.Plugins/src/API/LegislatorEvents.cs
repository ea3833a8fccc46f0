using Solmeren.Core.UI.Views;
using Solmeren.CommonClasses;
using DevExpress.XtraRichEdit.Commands;
using VELVENEX.Editor.Common.Commands;

namespace VELVENEX.Editor.Plugins.API
{
    /// <summary>
    /// Класс описывает события редактора
    /// </summary>
    public static class LegislatorEvents
    {
        #region API Events
        /// <summary>
        /// Событие, которое генерируется при вызове любой команды редактора, добавленной ранее с помощью метода RegisterEditorCommand API.
        /// В качестве param в  EventArgs возвращается объект с типом EditorCommandId
        /// </summary>
        public static event System.EventHandler<EventArgs<EditorCommandId>> EditorCommandExecute;
        /// <summary>
        /// Событие, которое генерируется при вызове любой команды редактора Legislator.Editor.
        /// В качестве param в  EventArgs возвращается объект с типом RichEditCommandId
        /// </summary>
        public static event System.EventHandler<EventArgs<RichEditCommandId>> RichEditCommandExecute;
        /// <summary>
        /// Событие, которое генерируется при вызове любой команды документа,
        /// добавленной ранее с помощью метода RegisterDocumentCommand API.
        /// В качестве param в  EventArgs возвращается объект с типом DocumentCommandId
        /// </summary>
        public static event System.EventHandler<EventArgs<DocumentCommandId,object[]>> DocumentCommandExecute;
        #endregion

        #region private members
        /// <summary>
        /// Ссылка на текущий открытый документ Legislator
        /// </summary>
        public static IFileEditorForm CurrentDocument { get; set; }
        #endregion

        #region internal method
        /// <summary>
        /// Выолнить команду текущий открытый документ
        /// </summary>
        /// <param name="commandId">Действие</param>
        internal static void ExecuteCurrentEditorCommand(EditorCommandId commandId)
        {
            // With no subscribers the command is silently dropped; a null event here means nothing
            // handles editor commands.
            if (EditorCommandExecute != null)
            {
                // Handlers always get a fresh object as sender, never a document or form, so
                // subscribers must read the current document from CurrentDocument rather than from
                // the sender.
                EditorCommandExecute(new object(), new EventArgs<EditorCommandId>(commandId));
            }
        }
        /// <summary>
        /// Выолнить команду текущий открытый документ
        /// </summary>
        /// <param name="commandId">Действие</param>
        internal static void ExecuteCurrentRichEditorCommand(RichEditCommandId commandId)
        {
            // With no subscribers the rich edit command is dropped without error.
            if (RichEditCommandExecute != null)
            {
                // The sender is a new throwaway object each time, so handlers cannot compare or
                // unsubscribe by sender.
                RichEditCommandExecute(new object(), new EventArgs<RichEditCommandId>(commandId));
            }
        }

        /// <summary>
        /// Выолнить команду текущий открытый документ
        /// </summary>
        /// <param name="commandId">Действие</param>
        /// <param name="parameters">Параметры</param>
        internal static void ExecuteDocumentCommand(DocumentCommandId commandId, params object[] parameters)
        {
            // If no handler is attached, nothing is exported and callers only see the absence of
            // the output file.
            if (DocumentCommandExecute != null)
            {
                // Parameters pass through unchanged as one array; ExportCurrentDocument relies on
                // the order format, then folder.
                DocumentCommandExecute(new object(), new EventArgs<DocumentCommandId, object[]>(commandId, parameters));    
            }
        }
        #endregion
    }
}
