/*
 * Bundles the builder, the target save format, the output file name and the XML source path into
 * one object, so that all four can be passed as a single background worker argument.
 */
using Aspose.Words;
using System.IO;

namespace VELVENEX.Export
{
    internal class BackgroundWorkerArgumentClass
    {
        public LegalActBuilder Builder { get; internal set; }

        public ExportSaveFormat Format { get; private set; }

        public string FileName { get; private set; }

        public string XmlFilePath { get; private set; }

        public BackgroundWorkerArgumentClass( LegalActBuilder builder, ExportSaveFormat format, string fileName, string xmlFilePath )
        {
            Builder = builder;
            FileName = fileName;
            Format = format;
            XmlFilePath = xmlFilePath;
        }
    }
}
