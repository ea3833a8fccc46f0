using System.Xml.Linq;

namespace LegislatorWord.Configuration
{
    /// <summary>
    /// The Legislator part of a Word document (custom XML in the namespace
    /// http://schemas.microsoft.com/vsto/legislator): which zipx package the document belongs to
    /// and which command-line file started it. Elements this class does not know are kept as read.
    /// </summary>
    public class LegislatorInfo
    {
        public static readonly XNamespace Namespace = "http://schemas.microsoft.com/vsto/legislator";

        private XElement xml = new XElement(Namespace + "LegislatorInfo");

        public string ZipxFilePath { get; set; }

        public string CommandLineFilePath { get; set; }

        public void LoadXml(XElement element)
        {
            this.xml = new XElement(element);
            this.ZipxFilePath = (string)this.xml.Element(Namespace + "ZipxFilePath");
            this.CommandLineFilePath = (string)this.xml.Element(Namespace + "CommandLineFilePath");
        }

        public XElement GetXml()
        {
            var result = new XElement(this.xml);
            result.SetElementValue(Namespace + "ZipxFilePath", this.ZipxFilePath);
            result.SetElementValue(Namespace + "CommandLineFilePath", this.CommandLineFilePath);
            return result;
        }
    }
}
