using System;
using System.Collections.Generic;
using System.IO;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.Sute
{
    public static class SuteController
    {
        public const string TargetPrefix = "ID_AKTU_";
        public const string OidPrefix = "_OID_";

        public static XElement GetUnifiedXml(string sourceFilePath, string dirPath, SuteViewType viewType, 
            params string[] amendmentsFilePaths)
        {
            Validation(sourceFilePath, amendmentsFilePaths);
            //utwórz ujednolicony akt na podstawie przekazanych aktów nowelizujących
            XElement xml = null;
            // plik bazowy
            using (var zipxFile = ZipxController.Open(sourceFilePath))
            {
                // pobranie pliku LegalAct
                ILegalActXmlFile legalAct = zipxFile.LegalAct;
                if (legalAct == null)
                    throw new Exception("Plik bazowy nie posiada aktu w wersji xml!");
                // pobranie xmla aktu bazowego
                xml = legalAct.XmlDocument.Clone();
                // wypakowanie wszystkich załączników do ścieżki dirPath
                zipxFile.ExtractAttachments(dirPath);
            }
            //utworzenie listy nowelizacji
            List<SuteLegalAct> slaList = new List<SuteLegalAct>();
            // załączniki
            foreach (string attachmentFilePath in amendmentsFilePaths)
            {
                using (var zipFile = ZipxController.Open(attachmentFilePath))
                {
                    // pobranie pliku z xmlem aktu w formacie zipx
                    ILegalActXmlFile amendmentLegalAct = zipFile.LegalAct;
                    if (amendmentLegalAct == null)
                        continue;
                    LegalActMark ma = amendmentLegalAct.Mark;
                    // dodaj do listy nową nowelizację
                    slaList.Add(new SuteLegalAct(ma.FullTitle, amendmentLegalAct.Id, ma.Date, amendmentLegalAct.XmlDocument));
                    // wypakowanie załączników do tego samego folderu
                    zipFile.ExtractAttachments(dirPath);
                }
            }
            // transformacja do ujednoliconego pliku
            SuteEngine.TransformToUnifiedXml(xml, slaList, viewType);
            return xml;
        }

        /// <summary>
        /// Walidacja danych wejściowych
        /// </summary>
        /// <param name="sourceFilePath">Ścieżka pliku bazowego (z którego jest wypakowywany akt bazowy).</param>
        /// <param name="amendmentsFilePaths">Ścieżki plików nowelizacji (z których wypakowywane pliki xml). </param>
        /// <exception cref="Exception"></exception>
        private static void Validation(string sourceFilePath, string[] amendmentsFilePaths)
        {
            if (!string.IsNullOrEmpty(sourceFilePath))
            {
                if (File.Exists(sourceFilePath))
                {
                    if (amendmentsFilePaths != null)
                    {
                        foreach (string path in amendmentsFilePaths)
                        {
                            if (path == null)
                                throw new ArgumentNullException("Nie przekazano ścieżki pliku nowelizacji.");
                            if (!File.Exists(path))
                                throw new FileNotFoundException(string.Format("Nie znaleziono pliku '{0}'.", path));
                        }
                    }
                    else
                        throw new ArgumentNullException("Nie przekazano obiektów nowelizacji.");
                }
                else
                    throw new FileNotFoundException(string.Format("Nie znaleziono pliku '{0}'.", sourceFilePath));
            }
            else
                throw new ArgumentNullException("Nie przekazano nazwy pliku.");
        }
    }

}
