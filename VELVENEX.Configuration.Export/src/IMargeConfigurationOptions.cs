/*
 * Declares options that go to XML through GetXml and come back through Load, plus four boolean
 * flags read and written as properties.
 */
using System.Xml.Linq;

namespace VELVENEX.Configuration.Export
{
    public interface IMargeConfigurationOptions
    {
        XElement GetXml();
        void Load(XElement xml);
        bool MagreDivisionNumberOptionVisualType { get; set; }
        bool MargeSignature { get; set; }
        bool MagreChapterNumberOptionVisualType { get; set; }
        bool MergePunctuation { get; set; }
    }

}
