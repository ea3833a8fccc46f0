using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FileProperiesElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace Solmeren.Zipx
{
    /// <summary>
    /// Creating a package from a legal-act mark, converting act XML and older packages (.lapx,
    /// .zip, .zipx without Properties) into a .zipx, and writing the Properties parts.
    /// </summary>
    public static partial class ZipxController
    {
        /// <summary>
        /// Tworzy nowy plik ZIPX na podstawie przekazanej marki aktu prawnego w podanej lokalizacji
        /// (pusta ścieżka: plik w katalogu tymczasowym).
        /// </summary>
        public static IZipxFile Create(LegalActMark mark, string filePath)
        {
            if (mark == null)
                return null;

            var zipx = Create(string.IsNullOrEmpty(filePath) ? GetTempFileName() : filePath);
            zipx.AppendXml(LegalActController.CreateLegalAct(mark).XmlDocument);

            var zipxMark = zipx.GetMark();
            zipxMark.SetLegalActMark(mark);
            zipx.AppendFile(ZipxFiles.MARK, zipxMark.GetXml());
            return zipx;
        }

        /// <summary>
        /// Konwertuje plik aktu do formatu .ZIPX obok pliku źródłowego.
        /// </summary>
        public static IZipxFile ConvertToZipx(string sourceFilePath)
        {
            return ConvertToZipx(sourceFilePath, null, null, null);
        }

        /// <summary>
        /// Konwertuje plik aktu (xml, lapx, zip, zipx) do formatu .ZIPX. An empty zipxFilePath
        /// puts the package beside the source; entries that cannot be copied are written to the
        /// log at logPath.
        /// </summary>
        public static IZipxFile ConvertToZipx(string sourceFilePath, string zipxFilePath, IInternalFilesController controller, string logPath)
        {
            if (!File.Exists(sourceFilePath))
                return null;

            if (string.IsNullOrEmpty(zipxFilePath))
                zipxFilePath = Path.ChangeExtension(sourceFilePath, ZipxFiles.EXT);

            if (Path.GetExtension(sourceFilePath).ToLower() == ZipxFiles.EXT_XML)
            {
                var legalAct = GetConvertedLegalAct(sourceFilePath);
                if (legalAct == null)
                    return null;

                ArchiveHelper.CreateArchive(zipxFilePath, true);
                var zipx = new ZipxFile(zipxFilePath);
                zipx.AppendFile(ZipxFiles.XML, legalAct.XmlData);
                CreateMetadatas(zipx, sourceFilePath, controller);
                return zipx;
            }

            if (Path.GetFullPath(sourceFilePath) != Path.GetFullPath(zipxFilePath))
            {
                ArchiveHelper.CreateArchive(zipxFilePath, true);
                var zipx = new ZipxFile(zipxFilePath);
                foreach (var entry in GetEntries(sourceFilePath))
                {
                    CopyFileBetweenLapxAndZipx(zipx, entry, sourceFilePath, entry, logPath);
                }
            }

            return updateZipx(zipxFilePath, controller);
        }

        /// <summary>
        /// Reads the act XML of a file (an .xml file, or akt.xml / the first XML entry of an
        /// archive) and moves it from the older NORDARIA namespaces into the current one. Null when
        /// there is no act XML.
        /// </summary>
        public static LegalActXmlData GetConvertedLegalAct(string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            byte[] data;
            string name;
            if (Path.GetExtension(fileName).ToLower() == ZipxFiles.EXT_XML)
            {
                data = File.ReadAllBytes(fileName);
                name = Path.GetFileName(fileName);
            }
            else
            {
                name = ZipxFiles.XML.Path;
                data = ArchiveHelper.GetFileData(fileName, name);
                if (data == null)
                {
                    name = GetEntries(fileName).FirstOrDefault(x => x.ToLower().EndsWith(ZipxFiles.EXT_XML) && !x.StartsWith(ZipxFiles.PROPERTIES + "/"));
                    data = name != null ? ArchiveHelper.GetFileData(fileName, name) : null;
                }
            }

            var xml = data.ToXElement();
            if (xml == null)
                return null;

            foreach (var e in xml.DescendantsAndSelf())
            {
                if (e.Name.NamespaceName == NamespaceHelper.NORDARIA_NAMESPACE_OLD || e.Name.NamespaceName == NamespaceHelper.NORDARIA_NAMESPACE_2009)
                    e.Name = NamespaceHelper.N(e.Name.LocalName);
            }
            foreach (var a in xml.Attributes().Where(a => a.IsNamespaceDeclaration && (a.Value == NamespaceHelper.NORDARIA_NAMESPACE_OLD || a.Value == NamespaceHelper.NORDARIA_NAMESPACE_2009)).ToList())
                a.Remove();

            return new LegalActXmlData
            {
                LegalAct = LegalActController.CreateLegalAct(xml),
                XmlData = xml.ToByteArray(),
                FileName = Path.GetFileName(name)
            };
        }

        /// <summary>
        /// Writes every Properties part of the package anew from its act XML (mark, settings,
        /// relations, footnotes, notes, amendments, file properties, formatting), then lets the
        /// controller add its internal files.
        /// </summary>
        public static void CreateMetadatas(IZipxFile zipx, string fileName, IInternalFilesController controller)
        {
            writeMetadatas(zipx, fileName, controller, true);
        }

        /// <summary>
        /// As above; without overwrite the parts the package already holds are kept.
        /// </summary>
        internal static void CreateMetadatas(IZipxFile zipx, string fileName, IInternalFilesController controller, bool overwrite)
        {
            writeMetadatas(zipx, fileName, controller, overwrite);
        }

        /// <summary>
        /// A package that already has a mark keeps its parts; only the missing ones are written,
        /// and the mark takes the signed and frozen state of the package.
        /// </summary>
        private static void updateMetadatas(IZipxFile zipx, string fileName, IEnumerable<string> metadataFiles, IInternalFilesController controller)
        {
            var mark = zipx.GetMark();
            if (mark != null)
            {
                mark.IsSigned = zipx.IsSigned;
                mark.IsSignedPartial = zipx.IsSignedPartial;
                mark.IsFrozen = zipx.IsFrozen;
                zipx.AppendFile(ZipxFiles.MARK, mark.GetXml());
            }
            writeMetadatas(zipx, fileName, controller, false);
        }

        private static void writeMetadatas(IZipxFile zipx, string fileName, IInternalFilesController controller, bool overwrite)
        {
            Func<ZipxFileInfo, bool> write = info => overwrite || !zipx.FileExists(info);

            var legalAct = zipx.LegalAct;
            var mark = write(ZipxFiles.MARK) ? null : zipx.GetMark();
            if (mark == null)
            {
                mark = new Mark
                {
                    Id = "".GenerateId(),
                    Modifications = new MarkModifications().Add(true, DateTime.Now, Environment.UserName)
                };
                if (legalAct != null && legalAct.Mark != null)
                    mark.SetLegalActMark(legalAct.Mark);
                mark.IsSigned = zipx.IsSigned;
                mark.IsSignedPartial = zipx.IsSignedPartial;
                mark.IsFrozen = zipx.IsFrozen;
                zipx.AppendFile(ZipxFiles.MARK, mark.GetXml());
            }

            if (write(ZipxFiles.SETTINGS))
                zipx.AppendFile(ZipxFiles.SETTINGS, Settings.Default(mark.Id).GetXml());

            if (write(ZipxFiles.INTERNAL))
            {
                var relations = new InternalRelations { Id = mark.Id };
                if (legalAct != null)
                {
                    foreach (var attachment in legalAct.AllAttachments)
                    {
                        relations.Add(SuperiorityType.Master,
                            attachment.IsBinary ? InternalRelationType.AttachmentBinary : InternalRelationType.Attachment,
                            attachment.Id, attachment.IsBinary ? attachment.FileName : null, attachment.Number, attachment.Title,
                            attachment.ParentId, attachment.IsBinary ? attachment.FileName : string.Empty,
                            false, false, string.Empty, true);
                    }
                }
                zipx.AppendFile(ZipxFiles.INTERNAL, relations.GetXml());
            }

            if (write(ZipxFiles.EXTERNAL))
                zipx.AppendFile(ZipxFiles.EXTERNAL, new ExternalRelations { Id = mark.Id }.GetXml());
            if (write(ZipxFiles.FOOTNOTES))
                zipx.AppendFile(ZipxFiles.FOOTNOTES, new Footnotes { Id = mark.Id }.GetXml());
            if (write(ZipxFiles.NOTES))
                zipx.AppendFile(ZipxFiles.NOTES, new Notes { Id = mark.Id }.GetXml());
            if (write(ZipxFiles.AMENDMENTS))
                zipx.AppendFile(ZipxFiles.AMENDMENTS, new AmendmentWorkingFolder { Id = mark.Id }.GetXml());
            if (write(ZipxFiles.FILE_PROPERTIES))
                zipx.AppendFile(ZipxFiles.FILE_PROPERTIES, new FileProperties { FileName = Path.GetFileName(fileName) }.GetXml());
            if (!zipx.FileExists(ZipxFiles.METADATA) && zipx is ZipxFile)
                zipx.AppendMetadata(((ZipxFile)zipx).GetTemporaryMetadataXml());

            if (controller != null)
            {
                if (write(ZipxFiles.FORMATTING))
                    zipx.AppendFile(ZipxFiles.FORMATTING, controller.GetDefaultFormatting());
                controller.CreateInternalFiles(zipx);
            }
        }

        private static List<string> GetEntries(string zipFilePath)
        {
            using (var zip = new ZipFile(zipFilePath))
            {
                return zip.Entries.Where(e => !e.IsDirectory).Select(e => e.FileName).ToList();
            }
        }
    }
}
