using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Solmeren.Common.Interfeces
{
    /// <summary>
    /// Reads from an act's XML which editor it was prepared in.
    /// </summary>
    public static class LegalActEditorEnumHelper
    {
        /// <summary>
        /// The editor named by the root "edytor" attribute of the act XML; Unknown when the data
        /// is empty, is not XML or names no editor this enum knows.
        /// </summary>
        public static LegalActEditorEnum GetLegalActEditorEnum(byte[] xmlData)
        {
            if (xmlData == null || xmlData.Length == 0)
                return LegalActEditorEnum.Unknown;
            try
            {
                XElement root;
                using (var stream = new MemoryStream(xmlData))
                    root = XElement.Load(stream);
                var editor = root.Attributes().FirstOrDefault(a => a.Name.LocalName == "edytor");
                if (editor == null)
                    return LegalActEditorEnum.Unknown;
                foreach (var fi in typeof(LegalActEditorEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var names = (XmlEnumAttribute[])fi.GetCustomAttributes(typeof(XmlEnumAttribute), false);
                    if (names.Any(n => string.Equals(n.Name, editor.Value, StringComparison.OrdinalIgnoreCase)))
                        return (LegalActEditorEnum)fi.GetValue(null);
                }
            }
            catch (System.Xml.XmlException)
            {
            }
            return LegalActEditorEnum.Unknown;
        }
    }
}
