/*
 * Updates the editor-side companion file of a zipx package. It works out the companion path and
 * loads its XML root, then sets the isfinished flag and a fresh date, optionally marks it closed,
 * and saves it back. The two named entry points only fix the pair of flags passed to
 * SaveZipxEditorFile. Nothing is written when the companion file does not exist, and any error
 * outside the load is shown through the message box controller.
 */
using Legislator.DependencyInjection;
using System;
using System.IO;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Legislator.Forms.Controllers;
using Legislator.Configuration.Controllers;

namespace VELVENEX.Editor.UI.Common
{
    public class ZipxEditorFileService
    {
        IMessageBoxControllerSingleton MessageBoxController;
        ILogFileControllerSingleton LogFileController;

        public ZipxEditorFileService()
        {
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
        }

        /// <summary>
        /// Marks the companion file finished and leaves isclosed as it was.
        /// </summary>
        public void SaveZipxEditiorFinishAndRefreshInRedaction( string zipxPath)
        {
            SaveZipxEditorFile(zipxPath, true, false);
        }

        /// <summary>
        /// Marks the companion file closed and resets isfinished to false, so a file finished
        /// earlier reads as unfinished afterwards.
        /// </summary>
        public void SaveZipxEditiorOnlyClose(string zipxPath)
        {
            SaveZipxEditorFile(zipxPath, false, true);
        }

        public void SaveZipxEditorFile(string zipxPath, bool isFinished, bool isClosed)
        {
            try
            {
                // A path whose extension already contains zipxe is kept; otherwise an e is
                // appended, so act.zipx becomes act.zipxe.
                var zipxePath = Path.GetExtension(zipxPath).Contains("zipxe") ? zipxPath : zipxPath + "e";
                if (zipxePath.FileExists())
                {
                    XElement xmlEditor = null;
                    try
                    {
                        xmlEditor = XElement.Load(zipxePath);
                    }
                    catch (Exception exception)
                    {
                        LogFileController.LogException(exception, null);
                        // An unreadable file is logged and replaced by a new updateinfo root
                        // carrying only a createdate, which the save below writes over the broken
                        // content.
                        xmlEditor = new XElement("updateinfo", new XAttribute("createdate", new XmlDateTime(DateTime.Now, false).Value));
                    }


                    // Flags are stored as lowercase true or false, whether the attribute is
                    // updated or newly added.
                    if (xmlEditor.Attribute("isfinished").IsNotNull())
                    {
                        xmlEditor.Attribute("isfinished").Value = isFinished.ToString().ToLower();
                    }
                    else
                    {
                        xmlEditor.Add(new XAttribute("isfinished", isFinished.ToString().ToLower()));
                    }

                    if (xmlEditor.Attribute("date").IsNotNull())
                    {
                        xmlEditor.Attribute("date").Value = new XmlDateTime(DateTime.Now, false).Value;
                    }
                    else
                    {
                        xmlEditor.Add(new XAttribute("date", new XmlDateTime(DateTime.Now, false).Value));
                    }

                    // isclosed is only ever set to true here; a false isClosed leaves any existing
                    // value as it was.
                    if (isClosed)
                    {
                        if (xmlEditor.Attribute("isclosed").IsNotNull())
                        {
                            xmlEditor.Attribute("isclosed").Value = "true";
                        }
                        else
                        {
                            xmlEditor.Add(new XAttribute("isclosed", true.ToString().ToLower()));
                        }
                    }

                    xmlEditor.Save(zipxePath);
                }
            }
            catch(Exception exception) { MessageBoxController.ShowException(exception); }
        }
    }
}
