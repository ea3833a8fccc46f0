using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Common;

namespace VELVENEX.Export
{
    /// <summary>
    /// Splits the XML of a legal act into the parts the export renders one by one: the main
    /// document first, then its attachments, binary attachments, islands and justification.
    /// </summary>
    public class GetXmlInfoListBasedXmlFileController : IDisposable
    {
        public List<IXmlInfo> GetXmlInfoListBasedXmlFile(XElement xml)
        {
            return XmlInfo.GetInfos(xml, false).Cast<IXmlInfo>().ToList();
        }

        public List<IXmlInfo> GetXmlInfoListBasedXmlFile(string xml)
        {
            var infos = XmlInfo.GetInfos(xml, false);
            return infos == null ? new List<IXmlInfo>() : infos.Cast<IXmlInfo>().ToList();
        }

        public void Dispose()
        {
        }
    }
}
