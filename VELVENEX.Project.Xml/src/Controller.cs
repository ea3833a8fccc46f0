/*
 * Builds the XML structure of a legal act from XHTML, either directly or on a background worker,
 * and reports progress through a static event. GetXml packs its arguments into one EditData, runs
 * the chosen generator and turns the outcome into an XElement, a wrapping Exception, or null. The
 * background path forwards worker progress to DoProgress together with the next frame of
 * ProgressDots. The rotating text of ProgressDots lives in one static field shared by all callers.
 */
using System;
using System.Xml.Linq;
using System.Xml;
using System.Windows.Forms;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.LegalActXml;
using System.Collections.ObjectModel;
using Solmeren.Zipx.Package;
using VELVENEX.Project.Xml.Generators;
using Solmeren.CommonClasses;
using VELVENEX.Project.Xml.DocumentElements;

namespace VELVENEX.Project.Xml
{
    public static class Controller
    {
        #region handle DIFF progress

        /// <summary>
        /// Represents xml saving or xml loading progress event.
        /// </summary>
        public static event EventHandler<EventArgs<string, int>> Progress;

        internal static void DoProgress(object sender, string message, int percent)
        {
            // The event is raised only when someone has subscribed; with no handlers the call does
            // nothing.
            if (Progress != null)
            {
                Progress(sender, new EventArgs<string, int>(message, percent));
            }
        }

        internal static string ProgressDots
        {
            get
            {
                // The frame is chosen by its trimmed length, so each frame keeps three characters:
                // "..." gives ".  ", then ".. ", then "..." again. Each read advances the shared
                // frame.
                if (progressDots.Trim().Length == 1)
                {
                    progressDots = ".. ";
                }
                else if (progressDots.Trim().Length == 2)
                {
                    progressDots = "...";
                }
                else if (progressDots.Trim().Length == 3)
                {
                    progressDots = ".  ";
                }
                return progressDots;
            }
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Zwraca strukturę XML aktu prawnego (<see cref="T:System.Xml.Linq.XElement"/>) utworzoną na podstawie dokumentu XHTML albo wyjątek opisujący błąd jej tworzenia.
        /// </summary>
        public static object GetXml(SchemaVersion schemaVersion, bool getAsync, LegalActStatus status, ReadOnlyCollection<LegislativeBodyData> legislativeBodies, DateTime date, string number, string xhtml, bool reportProgress, string baseUri, bool isFrozen, IZipxFile zipx)
        {
            //odczytanie XHTML jako XML
            EditData data = new EditData(schemaVersion, status, legislativeBodies, date, number, xhtml, baseUri, isFrozen, zipx) { ReportProgress = reportProgress };
            object result = null;
            if (getAsync)
            {
                result = new BackgroundXmlGenerator(data).Execute();
            }
            else
            {
                result = new XmlGenerator(data).Execute();
            }
            // The return type is object, so callers must test it. On success it is an XElement. On
            // failure it is an Exception whose message puts a fixed prefix before the generator's
            // message and keeps the generator's exception as the inner exception. In any other
            // case it is null.
            if (result is XElement)
            {
                return result as XElement;
            }
            else if (result is Exception)
            {
                return new Exception("Błąd podczas tworzenia struktury XML aktu prawnego.\r\n" + (result as Exception).Message, result as Exception);
            }
            return null;
        }
        #endregion

        private static string progressDots = "...";
    }
}
