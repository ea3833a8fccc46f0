/*
 * Turns each document element into a logic element and collects the results, reporting progress
 * through the base class callback. Elements that map to no logic element are skipped, and the
 * caller may pass an existing list or none.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

#endregion

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements
{
    internal class CreateLogicElementsInAttachmentController : CreateLogicElementsController
    {
        private const string INITIALIZED_XML_TEXT2 = "Przygotowanie dokumentu XML.\r\n";

        public string ProgressText { get; private set; }

        /// <summary>
        /// The optional progress text becomes the first line of every progress message.
        /// </summary>
        public CreateLogicElementsInAttachmentController(Action<string, object[]> onXmlGenerateProgressChanged,
                                                  string progressText = null)
            : base(onXmlGenerateProgressChanged)
        {
            ProgressText = progressText;
        }

        public List<ILogicElement> CreateLogicElements(ReadOnlyCollection<DocumentElement> elements,
                                                       List<ILogicElement> logicElements)
        {
            OnProgressChanged("{0}\r\n{1}Analiza logiczna...", new object[] { ProgressText, INITIALIZED_XML_TEXT2 });

            // A null list is replaced by a new one, so callers may start from nothing.
            if (logicElements.IsNull())
            {
                logicElements = new List<ILogicElement>();
            }

            var percent = 0;
            var i = 0;
            var count = elements.Count;
            foreach (DocumentElement documentElement in elements)
            {
                try
                {
                    i++;
                    // Integer division: with three elements this gives 33, 66 and 100.
                    var currentPercent = i*100/count;
                    // Reports only when the whole percent rises, so the loop sends at most one
                    // hundred updates however long the input.
                    if (currentPercent > percent)
                    {
                        percent = currentPercent;
                        OnProgressChanged("{0}\r\n{1}Analiza logiczna... {2}%", new object[] { ProgressText, INITIALIZED_XML_TEXT, percent });
                    }
                }
                catch { }

                ILogicElement logicElement = ModelDocument.GetLogicElementClass(documentElement);

                if (logicElement != null)
                {
                    // The returned list replaces the current one, so the result must be taken from
                    // it.
                    logicElements = addLogicElement(logicElement, logicElements);
                }
            }

            return logicElements;
        }
    }
}
