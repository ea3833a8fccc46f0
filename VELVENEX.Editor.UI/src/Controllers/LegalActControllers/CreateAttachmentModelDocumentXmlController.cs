/*
 * Builds the starting XML for a new act created in attachment mode. The result is a dokument root
 * with a metryka whose issuing-body fields come from the configured default legislative body,
 * followed by fixed explanatory paragraphs, with a generated id on every element. The
 * configuration controller is either resolved from the dependency injection container or passed
 * in. It is read only when the XML is built, so each call reflects the current default body.
 */
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.UI.Controllers.LegalActControllers
{
    public class CreateAttachmentModelDocumentXmlController : IDisposable
    {
        IConfigFileControllerSingleton ConfigFileController;

        public CreateAttachmentModelDocumentXmlController()
        {
            ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
        }

        /// <summary>
        /// Lets a caller supply the configuration controller directly instead of resolving it from
        /// the container.
        /// </summary>
        public CreateAttachmentModelDocumentXmlController(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        /// <summary>
        /// Holds no resources, so disposing has no effect; it only lets the controller be used in a
        /// using block.
        /// </summary>
        public void Dispose()
        {

        }

        public XElement CreateAttachmentModelDocumentXml()
        {
            // The genitive name fills the organ-wydajacy attribute and that element's text, and
            // the nominative name fills organ-wydajacy-m and w-mianowniku.
            var legislativeBodiesData = ConfigFileController.ConfigFile.LegislativeBodies.GetDefault();

            // The default namespace declared on the root applies to every element of the template,
            // the nbsp elements included. With the default parse options, whitespace-only text
            // between elements is dropped, while paragraph text mixed with nbsp elements keeps its
            // line breaks and indentation.
            var createAttachmentModelDocumentXml = XElement.Parse("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                                                                  "<dokument xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02\" uchylony=\"nie\" status=\"projekt\" widoczny=\"tak\">\r\n    " +
                                                                  "<metryka status-aktu=\"projekt\" nazwa=\"dokument\" numer=\"\" opis-typu=\"Dokument\" data=\"1-01-01T00:00:00Z\" widoczny=\"nie\" organ-wydajacy=\"" + legislativeBodiesData.NameGenitive + "\" organ-wydajacy-m=\"" + legislativeBodiesData.NameNominative + "\">\r\n        " +
                                                                  "<organ-wydajacy glowny=\"tak\" w-mianowniku=\"" + legislativeBodiesData.NameNominative + "\">" + legislativeBodiesData.NameGenitive + "</organ-wydajacy>\r\n        " +
                                                                  "<tytul> </tytul>\r\n    " +
                                                                  "</metryka>\r\n    " +
                                                                  "<akapit>\r\n        " +
                                                                  "<fragment wytluszczenie=\"tak\">To jest dokument w trybie załącznika. Treść umieszczona w tej zakładce nie będzie importowana do innych dokumentów.</fragment>\r\n    " +
                                                                  "</akapit>\r\n    " +
                                                                  "<akapit>\r\n        " +
                                                                  "Opcja „Nowy akt prawny w trybie załącznika” ma na celu umożliwienie pracy nad aktem niezależnie przez wielu użytkowników (np.: w przypadku tworzenia załączników do uchwały budżetowej przez różne wydziały). Załączniki, przy wykorzystaniu tej opcji mogą być tworzone niezależnie od aktu głównego, a<nbsp/>następnie scalone przez osobę odpowiedzialną za przygotowanie kompletnego aktu.\r\n    " +
                                                                  "</akapit>\r\n    " +
                                                                  "<akapit>\r\n      " +
                                                                  "W celu utworzenia nowego załącznika należy wybrać żądany typ załącznika z<nbsp/>menu „Wstawianie”.\r\n    " +
                                                                  "</akapit>   \r\n    " +
                                                                  "<akapit>\r\n      " +
                                                                  "Szczegółowe informacje dot. funkcjonalności zawarte są w<nbsp/>podręczniku użytkownika dostępnym w<nbsp/>Pomocy do aplikacji (ikonka „?” w<nbsp/>prawym górnym rogu okna).\r\n    " +
                                                                  "</akapit>   \r\n" +
                                                                  "</dokument>");

            // Each element, the root included, receives its own generated id. The template must
            // carry no id attribute of its own, because adding a second attribute with the same
            // name throws.
            createAttachmentModelDocumentXml.DescendantsAndSelf().Each(x => x.Add(new XAttribute("id", string.Empty.GenerateId())));

            return createAttachmentModelDocumentXml;
        }
    }
}
