/*
 * Reads one package file into an XmlPackageModel through the IXmlReader handed out by
 * CreateReader. The caller must call Initialize with a path before GetPackageData, which opens the
 * file, checks that its root element fits the shared serializer and only then deserializes it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using CommonShared.Models.Spartakus;

namespace Solmeren.Spartakus.XmlServices
{
    /// <summary>
    /// Gives readers of Spartakus package files (an XmlPackageModel element with its legal acts).
    /// </summary>
    public static class XmlReaderController
    {
        public static IXmlReader CreateReader()
        {
            return new PackageXmlReader();
        }

        private class PackageXmlReader : IXmlReader
        {
            /// <summary>
            /// Built once and shared by every reader, because constructing an XmlSerializer for a
            /// type is costly.
            /// </summary>
            private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(XmlPackageModel));

            private string fileName;

            public void Initialize(string fileName)
            {
                this.fileName = fileName;
            }

            public XmlPackageModel GetPackageData()
            {
                if (fileName == null)
                {
                    throw new InvalidOperationException("Reader not initialized");
                }
                using (var reader = XmlReader.Create(fileName))
                {
                    // A file whose root element does not match XmlPackageModel yields null instead
                    // of an exception.
                    if (!Serializer.CanDeserialize(reader))
                    {
                        return null;
                    }
                    return (XmlPackageModel)Serializer.Deserialize(reader);
                }
            }
        }
    }
}
