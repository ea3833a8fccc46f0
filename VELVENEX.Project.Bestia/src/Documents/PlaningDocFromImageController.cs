/*
 * Gathers image files from a folder and turns them into a planning document project. Execute
 * passes the collected file names to PlaningDocFromImagesWizard.ShowPlanningDocumentWizard2 and
 * returns its ProjectFile. CreateProject checks the required body data and builds the act XML in
 * GetXml. It then zips that XML with the images flagged for import and runs NORDARIA.Controller on
 * the zip to produce the output. Both the XML attachments and the zipped images come from
 * ImageSettingsList filtered on ImportImage, so they match in count and order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Project.NORDARIA;
using VELVENEX.Project.Zipx;
using Solmeren.CommonClasses;
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Enumerations.LegalAct;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Zipx;
using Solmeren.WindowsForms.Splash;
using VELVENEX.Project.Bestia.GUI.Forms;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Kontroler planu miejscowego importowanego z obrazu.
    /// </summary>
    internal class PlaningDocFromImageController : BaseDocumentController
    {
       
        /// <summary>
        /// Inicjalizacja kontrolera.
        /// </summary>
        /// <param name="folderPath">Ścieżka do folderu z obrazami.</param>
        internal PlaningDocFromImageController(string folderPath)
            : base(folderPath)
        {            
        }

        internal PlaningDocFromImageController(System.IO.FileInfo[] fileCollection):base(fileCollection)
        {
        }

        /// <summary>
        /// Wykonanie akcji związanej z kontrolerem.
        /// </summary>
        /// <returns>Referencja do tworzonego/edytowanego dokumentu.</returns>
        public override ProjectFile Execute()
        {
            return PlaningDocFromImagesWizard.ShowPlanningDocumentWizard2(FileInfosNames);
        }

        /// <summary>
        /// Metoda zwraca wszystkie pliki obrazow w info o plikach
        /// </summary>
        public static FileInfo[] GetGrahicFiles(string folderPath)
        {
            // The patterns are searched one at a time, so the result holds all JPG files first,
            // then PNG, then GIF. Only the folder itself is searched, not its subfolders.
            string supportedExtensions = "*.jpg;*.png;*.gif";
            string[] extensions = supportedExtensions.Split(';');
            ArrayList fileCollection = new ArrayList();
            // A folder that does not exist makes the GetFiles call below throw
            // DirectoryNotFoundException.
            DirectoryInfo di = new DirectoryInfo(folderPath);
            foreach (string extension in extensions)
            {
                fileCollection.AddRange(di.GetFiles(extension));
            }
            // Converting with an explicit element type gives the caller a typed FileInfo array,
            // which is empty when no file matches.
            return (FileInfo[])fileCollection.ToArray(typeof(FileInfo));
        }

        /// <summary>
        /// Inicjalizacja wizarda.
        /// </summary>
        /// <returns>Zainicjalizowany wizard.</returns>
        public override BaseDocumentController Initialize()
        {
            // There is nothing to prepare, so the controller itself is returned unchanged.
            return this;
        }

        /// <summary>
        /// Tworzenie dokumentu UChwODPZP.
        /// </summary>
        /// <returns>Referencja do utworzonego projektu.</returns>
        internal static ProjectFile CreateProject(LegislativeBodyData legislativeBodyData,
            InstitutionData institutionData,
            LegalActType legalActType,
            string number,
            string status,
            string title,
            DateTime changeDate,
            string preamble,
            PlanningDocument document, ImageSettingsController imgSettingsController)
        {
            // Both checks run before any XML or zip work, so a missing selection fails with a
            // message and writes nothing.
            if (legislativeBodyData == null) throw new Exception("Nie wybrano organu wydającego.");
            if (institutionData == null) throw new Exception("Nie wybrano instytucji przekazującej.");

            new ImageInfo();
            // This list holds only the images with ImportImage set, which are the same ones GetXml
            // writes as attachments.
            List<ImageInfo> imagesWithName = imgSettingsController.GetImageInfoList();

            //Generuj xmla
            XElement itemXml = GetXml(legislativeBodyData, legalActType, number, status, title,
                ref changeDate, preamble, document, imgSettingsController);

            //Generuj projekt z xmla i zdjęc.
            string zipFileName = NORDARIA.Controller.CreateZip(itemXml, imagesWithName);
            // The zip created above is passed with the configured output name, and the ProjectFile
            // from NORDARIA.Controller.Execute goes back to the caller.
            string outputFileName = BestiaController.OutputFileName;

            return NORDARIA.Controller.Execute(zipFileName, outputFileName);
        }

        /// <summary>
        /// Zwraca XML z danymi.
        /// </summary>
        private static XElement GetXml(LegislativeBodyData legislativeBodyData,
            LegalActType legalActType,
            string number,
            string status,
            string title,
            ref DateTime changeDate,
            string preamble,
            PlanningDocument document, ImageSettingsController imgSettingsController)
        {
            // The root element is named after the legal act type value. It carries a 25-character
            // mixed-case id from GetRandomString, sets uchylony to the false value and widoczny to
            // the true value, and repeats the status. Inside it, metryczka holds the issuing
            // body's genitive name, the date in XmlDateTime form, the number and the title. Beside
            // it, podstawa-prawna carries the preamble text.
            XElement result = new XElement(legalActType.ToString(),
                                        new XAttribute("id", string.Empty.GetRandomString(25, StringCase.Mixed)),
                                        new XAttribute("uchylony", AttributeValues.ToBooleanValueDescription(false)),
                                        new XAttribute("status", status),
                                        new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true)),
                                        new XElement("metryczka",
                                                new XAttribute("status-aktu", status),
                                                new XAttribute("nazwa", legalActType),
                                                new XAttribute("organ-wydajacy", legislativeBodyData.NameGenitive),
                                                new XAttribute("data", new XmlDateTime(changeDate).Value),
                                                new XAttribute("numer", number),
                                                new XElement("tytul", new XText(title))),
                                        new XElement("podstawa-prawna", new XAttribute("uchylony", AttributeValues.ToBooleanValueDescription(false)),
                                                                        new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true)),
                                                                        new XText(preamble)));
            // The zalaczniki element is added even when no image is imported, in which case it
            // stays empty.
            var attachmentXmlCollection = new XElement("zalaczniki");
            //Dodaj zdjęcia do xml o zdjęciach.
            foreach (ImageSettings settings in imgSettingsController.ImageSettingsList)
            {
                if (settings.ImportImage)
                {
                    // Each imported image supplies its own attachment element, added in list
                    // order.
                    var attachmentXml = settings.GetAttachmentXml;
                    attachmentXmlCollection.Add(attachmentXml);
                }
            }
            result.Add(attachmentXmlCollection);

            return result;
        }
    }
}
