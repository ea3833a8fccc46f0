/*
 * Provides the shared base for editor commands: it binds a command to an EditorControl, resolves
 * the message box, log file and config file controllers at construction, and offers helpers that
 * read the document around the caret. Execute and ForceExecute only store the incoming parameters,
 * so the parameter lookups return nothing useful until one of them has run.
 * GetLastParagraphElement scans paragraphs backwards with a caller-supplied check. CaretIsInMetric
 * scans them forwards to decide whether the caret sits before the first structural heading.
 * Derived commands put their outcome into Result.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.HigherOrderUnits;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.LowerOrderUnits;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits;
using Solmeren.Zipx.Package.RootElements.Common;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.Core.Commands
{
    /// <summary>
    /// Текст команды
    /// </summary>
    public abstract class EditorCommand : IEditorCommand, IDisposable
    {
        /// <summary>
        /// Уникальный Id команды
        /// </summary>
        public abstract EditorCommandId Id{ get; }
        /// <summary>
        /// Control, on behalf of whom command is issued(inherited from <see cref="EditorControl"/>)
        /// </summary>
        public EditorControl Control { get; private set;}
        /// <summary>
        /// Команда могет принять параметры
        /// </summary>
        public EditorCommandParameter[] Parameters { get; private set; }
        /// <summary>
        /// Результат выполнения команды
        /// </summary>
        public object Result { get; protected set; }
        /// <summary>
        /// Интерфейс операций над лог-файлом
        /// </summary>

        protected ILogFileControllerSingleton LogFileController { get; private set; }
            /// <summary>
        /// Интерфейс операций над конфигурационным файлом
        /// </summary>
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
        /// <summary>
        /// Интерфейс операций общего диалогового окна
        /// </summary>
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        /// <summary>
        /// Constructor of <see cref="EditorCommand"/>
        /// </summary>
        public EditorCommand(EditorControl control)
        {
            Control = control;
            // MessageBoxController is resolved first because the log file controller is taken from
            // it and the config file controller from that, so reordering these three assignments
            // would read a null property.
            MessageBoxController =
                DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;
        }

        /// <summary>
        /// Получение последнего найденного заголовка распоряжения
        /// </summary>
        protected ParagraphElement GetLastParagraphElement(Paragraph currentParagraph, Func<string, CheckMethodResult> checkMethod)
        {
            // Walks backwards from the given paragraph down to index 0 inclusive, so the starting
            // paragraph itself is checked first; if nothing decides the search, null is returned
            // after index 0.
            for (int i = currentParagraph.Index; i > -1; i--)
            {
                Paragraph paragraph = Control.Document.Paragraphs[i];
                // Null paragraphs and paragraphs inside table cells are skipped entirely and never
                // reach the check.
                if (paragraph != null && !paragraph.IsInCell(Control.Document))
                {
                    // A new ModelDocument is built for every paragraph examined, so the cost grows
                    // with the distance scanned.
                    ParagraphElement lastParagraph = new ParagraphElement(new ModelDocument(Control, false), paragraph);
                    string text = lastParagraph.GetText(10);
                    // Whitespace-only paragraphs are skipped, and the check only ever sees text
                    // with its leading spaces removed.
                    if (!string.IsNullOrEmpty(text.Trim()))
                    {
                        text = text.TrimStartSpaces();
                        CheckMethodResult setter = checkMethod.Invoke(text);
                        // False and MaybeTrue keep scanning; True returns this element and Break
                        // stops with null, but either is ignored when the paragraph is in a
                        // citation, so the scan goes on. Example: starting at index 5, if index 4
                        // gives Break outside a citation, null is returned even when index 3 would
                        // give True.
                        switch (setter)
                        {
                            case CheckMethodResult.False:
                                break;
                            case CheckMethodResult.True:
                                if (!paragraph.IsInCitation(Control.Document))
                                {
                                    return lastParagraph;
                                }
                                else
                                {
                                    // This continue applies to the for loop and moves on to the
                                    // previous paragraph.
                                    continue;
                                }
                            case CheckMethodResult.MaybeTrue:
                                break;
                            case CheckMethodResult.Break:
                                if (!paragraph.IsInCitation(Control.Document))
                                {
                                    return null;
                                }
                                else
                                {
                                    continue;
                                }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Получение параметра, принимаемого командой (игнорируя id)
        /// </summary>
        protected T GetParameterValue<T>()
            where T : class
        {
            // Returns the first parameter whose value is of type T regardless of its id; if
            // several match, the earliest in the array wins, and null is returned when Parameters
            // is null or nothing matches.
            if (Parameters != null)
            {
                foreach (EditorCommandParameter parameter in Parameters)
                {
                    if (parameter.Value is T)
                    {
                        if (parameter.Value is T)
                        {
                            return parameter.Value as T;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Получение параметра, принимаемого командой
        /// </summary>
        protected T GetEditorCommandParameter<T>(EditorCommandParameterId id)
            where T : class
        {
            // Only the first parameter with the given id is considered: if its value is not a T,
            // null is returned even when a later parameter with the same id holds a T.
            if (Parameters != null && Parameters.Length > 0)
            {
                foreach (EditorCommandParameter parameter in Parameters)
                {
                    if (parameter.Id == id)
                    {
                        return parameter.Value as T;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Получает значение, содержит ли параметры команда
        /// </summary>
        protected bool HasEditorCommandParameter(EditorCommandParameterId id)
        {
            // True as soon as any parameter carries the id, even when that parameter's value is
            // null.
            if (Parameters != null && Parameters.Length > 0)
            {
                foreach (EditorCommandParameter parameter in Parameters)
                {
                    if (parameter.Id == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Получает абзац, в котором расположен курсор
        /// </summary>
        protected Paragraph GetCurrentParagraph()
        {
            // Without a document there is no caret to look up, so null is returned instead.
            if (Control.Document != null)
            {
                return Control.Document.Paragraphs.Get(Control.Document.CaretPosition);
            }
            return null;
        }

        /// <summary>
        /// Paste new html text to document
        /// </summary>
        /// <param name="html"></param>
        protected void PasteHtml(string html)
        {
            // AppendHtmlText adds the markup at the end of the document, not at the caret.
            Control.Document.AppendHtmlText(html);
        }

        protected XName N(string localName)
        {
            // Delegates to NamespaceHelper.N, so derived commands build XML names without
            // referring to that helper directly.
            return NamespaceHelper.N(localName);
        }

        public bool CaretIsInMetric()
        {
            // When the full title is hidden, the caret is never reported as being in it.
            if (!Control.ZipxConf.Mark.FullTitle.Visible)
            {
                return false;
            }

            // A caret at the very start of the document counts as inside, without any scan.
            if (Control.Document.CaretPosition.ToInt() == 0)
            {
                return true;
            }

            // Once any non-empty paragraph matches one of the unit checks below, this flag stays
            // true for the rest of the scan, so only paragraphs before the first structural
            // heading can produce true.
            bool carentInTitle = false;
            foreach (Paragraph paragraph in Control.Document.Paragraphs)
            {
                string paragraphText = Control.Document.GetText(paragraph.Range).Trim();

                // Empty or whitespace-only paragraphs are skipped, including for the caret test,
                // so a caret in a blank paragraph does not return true there.
                if (!paragraphText.IsNullOrEmpty())
                {
                    if (LegalBasisLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (PartUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (BookUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (SectionUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (TitleUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (ChapterUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (SeparationUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (ArticleUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (ParagraphUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (SubParagraphUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (PointUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (LetterUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (DashUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }
                    else if (EndashUnitLogicElement.IsAs(paragraphText))
                    {
                        carentInTitle = true;
                    }

                    // The caret test includes both range ends. Example: if paragraph 0 matches no
                    // check and holds the caret, true is returned; if paragraph 0 matched, a caret
                    // in paragraph 1 yields false because the flag is already set, and so does a
                    // caret inside a matching paragraph itself.
                    if (Control.Document.CaretPosition >= paragraph.Range.Start && Control.Document.CaretPosition <= paragraph.Range.End)
                    {
                        if (!carentInTitle)
                        {
                            return true;
                        }
                    }
                }
            }
            // Reached when the caret lies in no non-empty paragraph before the first heading.
            return false;
        }

        /// <summary>
        /// Execution of command
        /// </summary>
        public virtual void Execute(params EditorCommandParameter[] parameters)
        {
            // Overrides must store the parameters, for example by calling this base, before using
            // the parameter helpers, since they all read Parameters.
            Parameters = parameters;
        }

        public virtual void ForceExecute(params EditorCommandParameter[] parameters)
        {
            // Like Execute, the base only stores the parameters; any difference between the two
            // comes from overrides.
            Parameters = parameters;
        }

        /// <summary>
        /// Nothing is released here; the control and the controllers are not disposed by the
        /// command.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
