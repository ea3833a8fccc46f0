/*
 * Walks a sequence of document elements once, asks ModelDocument for each element's logic element,
 * and keeps the non-null results in a flat list in input order. Progress goes to the callback
 * given to the constructor, as a format string plus arguments, and is sent only when the
 * whole-number percentage rises. Dispose does nothing.
 */
#region

using System;
using System.Collections.Generic;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

#endregion

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements
{
    /// <summary>
    /// Gives each document element its logic element, in document order, and reports the progress.
    /// </summary>
    internal class CreateLogicElementsController : IDisposable
    {
        /// <summary>
        /// Passed as argument {0} of every progress message, so each message begins with this line
        /// followed by the analysis percentage.
        /// </summary>
        protected const string INITIALIZED_XML_TEXT = "Trwa przygotowanie pliku XML do wyświetlenia.\r\n";

        protected Action<string, object[]> OnXmlGenerateProgressChanged { get; private set; }

        public CreateLogicElementsController(Action<string, object[]> onXmlGenerateProgressChanged)
        {
            OnXmlGenerateProgressChanged = onXmlGenerateProgressChanged;
        }

        /// <summary>
        /// With a null callback, progress reports do nothing.
        /// </summary>
        protected void OnProgressChanged(string text, object[] args)
        {
            if (OnXmlGenerateProgressChanged != null)
            {
                OnXmlGenerateProgressChanged(text, args);
            }
        }

        public List<ILogicElement> CreateLogicElements(IEnumerable<DocumentElement> elements)
        {
            var logicElements = new List<ILogicElement>();
            // The input is copied into a list so its count is known for the percentage and the
            // sequence is enumerated only once.
            var list = new List<DocumentElement>(elements);
            int percent = 0;
            for (int i = 0; i < list.Count; i++)
            {
                // This is the integer percentage after element i. With 3 elements the reports are
                // 33, 66 and 100. With 300 elements the first report comes at i = 2. An empty
                // input skips the loop, so there is no division by zero and no report.
                int currentPercent = (i + 1) * 100 / list.Count;
                if (currentPercent > percent)
                {
                    percent = currentPercent;
                    OnProgressChanged("{0}Analiza logiczna... {1}%", new object[] { INITIALIZED_XML_TEXT, percent });
                }
                // Elements for which no logic element is returned are skipped, so the result can
                // be shorter than the input.
                ILogicElement logicElement = ModelDocument.GetLogicElementClass(list[i]);
                if (logicElement != null)
                {
                    logicElements = addLogicElement(logicElement, logicElements);
                }
            }
            return logicElements;
        }

        /// <summary>
        /// Appends the element to the flat list; the nesting is made later on the XML, by unit order.
        /// </summary>
        protected List<ILogicElement> addLogicElement(ILogicElement logicElement, List<ILogicElement> logicElements)
        {
            logicElements.Add(logicElement);
            return logicElements;
        }

        public void Dispose() { }
    }
}
