using System;
using System.Xml.Linq;
using Solmeren.CommonClasses;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Tworzy XML aktu z dokumentu okna edytora i powiadamia o jego zmianach.
    /// </summary>
    public interface IXmlTabHelper
    {
        event EventHandler<EventArgs<XElement, bool>> XmlChanged;

        void OnXmlChanged(XElement e, bool clearXml = false);

        XElement GetLegalActXml(bool saveImages = false, bool saveToZipx = false);

        int AppendMarkFootnotes(XElement xml);

        void AppendFootnotesContent(XElement xml, int startValue);
    }
}
