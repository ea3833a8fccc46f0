/*
 * Produces a PDF preview of how a legal act would look as a journal entry.
 * ShowJournalPositionPreview stores the act XML and the package configuration in properties, then
 * downloads redaction settings XML from the configured journal's publish address. It copies the
 * act's date, type and number into those settings and runs the redaction export, leaving the
 * outcome in Result. The properties must be set before SetAttributes and ExportToPdf run, because
 * both read them instead of taking parameters. A missing address, a failed download or an empty
 * settings file is raised as an exception to the caller.
 */
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.RootElements.Common;
using VELVENEX.Export.Redaction;
using VELVENEX.Export.Redaction.Abstract;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Editor.UI.Controllers.OfficialJournalControllers
{
    internal class ShowJournalPositionPreviewController : IDisposable
    {
        private IConfigFileControllerSingleton ConfigFileController;
        private IZipxConfiguration ZipxConf { get; set; }
        private XElement LegalActXml { get; set; }

        /// <summary>
        /// Stays null until an export has finished; it then holds whatever the redaction
        /// controller's export returned.
        /// </summary>
        public GenerartionResult Result { get; private set; }

        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public ShowJournalPositionPreviewController()
        {
            ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
        }

        /// <summary>
        /// Wyświetl podgląd pozycji dziennika ustaw.
        /// </summary>
        /// <param name="legalActXml">The legal act XML.</param>
        /// <param name="zipxConf">The zipx conf.</param>
        public void ShowJournalPositionPreview(XElement legalActXml, IZipxConfiguration zipxConf)
        {
            ZipxConf = zipxConf;
            LegalActXml = legalActXml;

            var redactionSettings = DownloadRedactionSettingsFile();
            if (redactionSettings.IsNotNull())
            {
                redactionSettings = SetAttributes(redactionSettings);
                ExportToPdf(redactionSettings);
            }
        }

        /// <summary>
        /// Overwrites existing attributes with the data, nazwa and numer values of the act's
        /// metryka element. The settings must already contain ActDate, ActType and ActNumber, and
        /// the act must have a metryka element carrying those three attributes, or a
        /// NullReferenceException is thrown.
        /// </summary>
        private XElement SetAttributes(XElement redactionSettings)
        {
            var metryka = LegalActXml.Element(N("metryka"));
            redactionSettings.Attribute("ActDate").Value = metryka.Attribute("data").Value;
            redactionSettings.Attribute("ActType").Value = metryka.Attribute("nazwa").Value;
            redactionSettings.Attribute("ActNumber").Value = metryka.Attribute("numer").Value;
            return redactionSettings;
        }

        private XElement DownloadRedactionSettingsFile()
        {
            OfficialJournal journal = ConfigFileController.ConfigFile.Register.Journal;
            string publishAddress = journal.GetPublishAddress();
            if (publishAddress.IsNullOrEmpty())
            {
                throw new Exception("Dla wybranego dziennika nie ustawiono adresu publikacji. Skontaktuj się z BOK Firma Przykładowa Sp. z o.o.!");
            }

            // Adds a separator so that the relative API path becomes a new segment instead of
            // being joined onto the last one.
            if (!publishAddress.EndsWith("/"))
            {
                publishAddress += "/";
            }

            string redactionSettingsUrl = publishAddress + "api/RedactionSettings/getXml";
            using (WebDownload webClient = new WebDownload(6000, ConfigFileController.ConfigFile.Proxy.GetProxy()))
            {
                webClient.Encoding = System.Text.Encoding.UTF8;
                string settings = string.Empty;

                // Any download error is thrown again with the URL in the message and the original
                // exception as the inner exception.
                try
                {
                    settings = webClient.DownloadString(redactionSettingsUrl);
                }
                catch (Exception ex)
                {
                    throw new Exception("Nie można pobrać pliku ustawień redakcyjnych pod adresem " + redactionSettingsUrl, ex);
                }

                if (settings.IsNotNullOrEmpty())
                {
                    // Text that is not valid XML throws from XElement.Parse, and an empty response
                    // throws below, so this method never returns null.
                    return XElement.Parse(settings);
                }
                else
                {
                    throw new Exception("Plik ustawień redakcyjnych jest pusty!");
                }
            }
        }

        private void ExportToPdf(XElement redactionSettings)
        {
            var config = new ExportConfiguration(LegalActXml, ZipxConf.DocumentOptions, redactionSettings, ZipxConf.Settings.TemporaryDirectory);
            using (RedactionController controller = new RedactionController(ZipxConf.Settings.TemporaryDirectory, OnProgress))
            {
                Result = controller.ExportToPDF(config);
            }
        }

        /// <summary>
        /// Each progress message is shown in the wait form; DoEvents then processes pending window
        /// messages so the form can repaint between reports.
        /// </summary>
        private void OnProgress(string message)
        {
            WaitForm.Show(message);
            Application.DoEvents();
        }

        private System.Xml.Linq.XName N(string localName)
        {
            return NamespaceHelper.N(localName);
        }

        public void Dispose()
        {
        }
    }
}
