/*
 * Builds .zipx project packages from a legal-act source file, and can first wrap a bare XML
 * document in a temporary archive. ExecuteXml and Execute remove any existing target file and
 * convert the source through ZipxController. They then create the package under the act's Mark,
 * append the converted XML and write metadata. Execute also copies akt.pdf and each file named by
 * a zalacznik_bin element's nazwa attribute out of the source archive. The CreateZip overloads
 * share one staging folder and one NORDARIA.zip path, so each call clears and reuses what the
 * previous call left. ImportXmlToByteArray and ImportXmlToProject chain CreateZip into Execute
 * with a generated output name.
 */
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using VELVENEX.Project.Zipx;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ionic.Zip;

namespace VELVENEX.Project.NORDARIA
{
    public static class Controller
    {
        public static ProjectFile ExecuteXml(string fileName, out string destPath)
        {
            // The package sits next to the source with its extension replaced, e.g. C:\a\act.zip
            // becomes C:\a\act.zipx.
            destPath = Path.Combine(Path.GetDirectoryName(fileName), $"{Path.GetFileNameWithoutExtension(fileName)}.zipx");
            if (File.Exists(destPath))
            {
                // Delete failures are ignored and the method goes on even if the old file remains.
                try
                {
                    File.Delete(destPath);
                }
                catch { }
            }

            var i = ZipxController.GetConvertedLegalAct(fileName);
            // A null conversion or a null Create result makes the method return null without any
            // other signal.
            if (i != null)
            {
                var p = ZipxController.Create(i.LegalAct.Mark, destPath);
                if (p != null)
                {
                    p.AppendFile(ZipxFiles.XML, i.XmlData);
                    ZipxController.CreateMetadatas(p, fileName, null);
                    return new ProjectFile(p);
                }
            }
            return null;
        }



        public static ProjectFile Execute(string fileName, string destPath)
        {
            // Unlike ExecuteXml, the caller may choose the target; a null or empty path falls back
            // to the source's folder and name with .zipx.
            if (destPath.IsNullOrEmpty()) destPath = Path.Combine(Path.GetDirectoryName(fileName), $"{Path.GetFileNameWithoutExtension(fileName)}.zipx");
            if (File.Exists(destPath))
            {
                try
                {
                    File.Delete(destPath);
                }
                catch { }
            }

            var i = ZipxController.GetConvertedLegalAct(fileName);
            if (i != null)
            {
                var p = ZipxController.Create(i.LegalAct.Mark, destPath);
                if (p != null)
                {
                    p.AppendFile(ZipxFiles.XML, i.XmlData);
                    // akt.pdf is read from the source archive; when it is absent the result is
                    // null and no PDF is appended.
                    var pdfData = ArchiveHelper.GetFileData(fileName, "akt.pdf");
                    if (pdfData != null)
                        p.AppendPdf(pdfData);

                    // Attachment names come from the XML just appended to the package; the query
                    // is lazy, so it is evaluated again for both Count and the loop.
                    var records = p.GetXml().Descendants().Where(x => x.Name.LocalName == "zalacznik_bin").Select(x => x.Attribute("nazwa").Value);
                    if (records.Count() > 0)
                    {
                        foreach (var record in records)
                        {
                            try
                            {
                                // Each attachment is read from the source archive under its nazwa
                                // value; any failure skips only that attachment.
                                p.AppendFile(record,ArchiveHelper.GetFileData(fileName, record));
                            }
                            catch { }
                        }

                    }

                    // Metadata is written last, after all content has been appended.
                    ZipxController.CreateMetadatas(p, fileName, null);

                    return new ProjectFile(p);
                }
            }
            return null;
        }

        public static string CreateZip(XElement x)
        {
            var exportDirPath = Path.Combine(Path.GetTempPath(), "VELVENEX");
            var tmpExportDirPath = Path.Combine(exportDirPath, "NORDARIA");
            var xmlFile = Path.Combine(tmpExportDirPath, "akt.xml");
            var zip = Path.Combine(exportDirPath, "NORDARIA.zip");

            if (!Directory.Exists(exportDirPath))
                Directory.CreateDirectory(exportDirPath);

            // Only top-level files are removed, so the folder holds just this call's content
            // before archiving.
            if (Directory.Exists(tmpExportDirPath))
            {
                foreach (var file in Directory.GetFiles(tmpExportDirPath))
                {
                    File.Delete(file);
                }
            }
                
            if(!Directory.Exists(tmpExportDirPath))
                Directory.CreateDirectory(tmpExportDirPath);
            // The XML is always stored as akt.xml inside the staging folder.
            x.Save(xmlFile);

            // The previous archive is removed so the new one is not built on top of it.
            if (File.Exists(zip))
                File.Delete(zip);

            ArchiveHelper.CreateArchive(zip, tmpExportDirPath,true);
            return zip;
        }

        public static string CreateZip(XElement x,List<ImageInfo> imageInfoList)
        {
            var exportDirPath = Path.Combine(Path.GetTempPath(), "VELVENEX");
            var tmpExportDirPath = Path.Combine(exportDirPath, "NORDARIA");
            var xmlFile = Path.Combine(tmpExportDirPath, "akt.xml");
            var zip = Path.Combine(exportDirPath, "NORDARIA.zip");

            if (!Directory.Exists(exportDirPath))
                Directory.CreateDirectory(exportDirPath);

            if (Directory.Exists(tmpExportDirPath))
            {
                foreach (var file in Directory.GetFiles(tmpExportDirPath))
                {
                    File.Delete(file);
                }
            }
                
            if(!Directory.Exists(tmpExportDirPath))
                Directory.CreateDirectory(tmpExportDirPath);
            // Each image is saved under its FileName in the staging folder beside akt.xml; entries
            // with a null Image are skipped.
            foreach(var item in imageInfoList)
            {
                if(item.Image != null)
                {
                    item.Image.Save(Path.Combine(tmpExportDirPath, item.FileName));
                }
                
            }
            x.Save(xmlFile);

            if (File.Exists(zip))
                File.Delete(zip);

            ArchiveHelper.CreateArchive(zip, tmpExportDirPath,true);
            return zip;
        }

        public static byte[] ImportXmlToByteArray(string xmlFilePath)
        {
            var x = XElement.Load(xmlFilePath);
            var zip = CreateZip(x);
            if (!string.IsNullOrEmpty(zip) && File.Exists(zip))
            {
                var temp = Path.Combine(Path.GetTempPath(), "VELVENEX");
                // A generated id gives each import its own .zipx name inside the shared temp
                // folder.
                var filename = $"{string.Empty.GenerateId()}.zipx";
                var output = Path.Combine(temp, filename);
                // The ProjectFile returned here is discarded; only the written file is read back,
                // and null is returned if it was not created.
                Execute(zip, output);
                if(!string.IsNullOrEmpty(output) && File.Exists(output))
                    return StreamExtension.FromFile(output);
            }
            return null;
        }

        public static ProjectFile ImportXmlToProject(string xmlFilePath)
        {
            var x = XElement.Load(xmlFilePath);
            var zip = CreateZip(x);
            if (!string.IsNullOrEmpty(zip) && File.Exists(zip))
            {
                var temp = Path.Combine(Path.GetTempPath(), "VELVENEX");
                var filename = $"{string.Empty.GenerateId()}.zipx";
                var output = Path.Combine(temp, filename);
                return Execute(zip, output);
            }
            return null;
        }
    }
}
