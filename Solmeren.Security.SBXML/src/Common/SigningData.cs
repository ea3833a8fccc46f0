/*
 * Holds the settings for one signing run (proxy details, source and destination files, overwrite
 * and certificate options, counter-signing option and document date) and round-trips them through
 * a flat XML file. ToXmlFile writes one child element per property. FromXmlFile reads the same
 * element names back into the same instance.
 */
namespace Solmeren.Security.SBXML.Common
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml.Linq;
    using Solmeren.Common.LegalActXml;
    using Solmeren.Security.SBXML.Signing;

    public sealed class SigningData
    {
        public bool Proxy { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }

        public string FileName { get; set; }
        public string DestFileName { get; set; }
        public bool OverwriteDestination { get; set; }

        public bool UseUnqualifiedCertificates { get; set; }
        public CounterSignOption CounterSignOption { get; set; }
        public DateTime DocumentDate { get; set; }

        public void ToXmlFile(string fileName)
        {
            // Null strings are written as empty text, so after a round trip they come back as ""
            // rather than null. The enum is stored as its integer value.
            var xml = new XElement(
                "SigningData",
                new XElement("Proxy", new XText(Proxy.ToString())),
                new XElement("ProxyHost", new XText(ProxyHost ?? string.Empty)),
                new XElement("ProxyPort", new XText(ProxyPort.ToString())),
                new XElement("ProxyUserName", new XText(ProxyUserName ?? string.Empty)),
                new XElement("ProxyPassword", new XText(ProxyPassword ?? string.Empty)),
                new XElement("FileName", new XText(FileName ?? string.Empty)),
                new XElement("DestFileName", new XText(DestFileName ?? string.Empty)),
                new XElement("OverwriteDestination", new XText(OverwriteDestination.ToString())),
                new XElement("UseUnqualifiedCertificates", new XText(UseUnqualifiedCertificates.ToString())),
                new XElement("CounterSignOption", new XText(CounterSignOption.ToInt().ToString())),
                new XElement("DocumentDate", new XText(new XmlDateTime(DocumentDate).Value)));
            xml.Save(fileName);
        }

        /// <summary>
        /// Fills this instance and returns it, so it can follow a constructor. A missing file
        /// leaves every property as it was.
        /// </summary>
        public SigningData FromXmlFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                var xml = XElement.Load(fileName);
                Proxy = xml.Element("Proxy").Value().ToBoolean();
                ProxyHost = xml.Element("ProxyHost").Value();
                ProxyPort = xml.Element("ProxyPort").Value.ToInt();
                ProxyUserName = xml.Element("ProxyUserName").Value();
                ProxyPassword = xml.Element("ProxyPassword").Value();
                FileName = xml.Element("FileName").Value();
                DestFileName = xml.Element("DestFileName").Value();
                OverwriteDestination = xml.Element("OverwriteDestination").Value().ToBoolean();
                UseUnqualifiedCertificates = xml.Element("UseUnqualifiedCertificates").Value().ToBoolean();
                // The stored integer is cast straight back to the enum, mirroring the ToInt used
                // when writing.
                CounterSignOption = (CounterSignOption)xml.Element("CounterSignOption").Value().ToInt();
                DocumentDate = new XmlDateTime(xml.Element("DocumentDate").Value()).Date;
            }
            return this;
        }
    }
}
