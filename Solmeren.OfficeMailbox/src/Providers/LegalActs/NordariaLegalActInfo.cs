/*
 * Describes a legal act stored as a ZIP archive. Bytes of the entry "akt.xml" are read through
 * ArchiveHelper and parsed to an XElement. LegalActController turns that element into a mark,
 * whose fields fill the base properties. The signature flag comes from the XML root itself. The
 * archive file becomes the main file, with no attachments.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Ionic.Zip;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    /// <summary>
    /// Obsługuje aktta prawnego typu NORDARIA
    /// </summary>
    public class NordariaLegalActInfo : BaseLegalActInfo
    {
        public NordariaLegalActInfo(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("Ścieżka do pliku ZIP jest nieprawidłowa!");
            }

            this.Initialize(fileName);
        }

        private void Initialize(string fileName)
        {
            // A null result stops construction with an exception before any parsing.
            byte[] xmlData = ArchiveHelper.GetFileData(fileName, "akt.xml");
            if (xmlData == null)
            {
                throw new Exception("Nie odnaleziono pliku XML we wskazanym archiwum!");
            }

            // A null element after conversion also stops construction, so every later step has a
            // root element.
            XElement akt = xmlData.ToXElement();
            if (akt == null)
            {
                throw new Exception("Plik XML ze wskazanego archiwum nie jest poprawny!");
            }

            // A null result from CreateLegalAct means no usable mark, and construction throws
            // without setting any field.
            ILegalActXmlFile file = LegalActController.CreateLegalAct(akt);
            if (file != null)
            {
                this.DisplayName = file.Mark.FullTitle;
                // Counts only direct children of the root whose local name is "Signature", in any
                // namespace. A Signature nested deeper does not set IsSigned.
                this.IsSigned = akt.Elements().Where(xe => xe.Name.LocalName == "Signature").Count() > 0;
                this.Date = file.Mark.Date;
                this.LegislativeBodyGenetive = file.Mark.LegislativeBodyGenetive;
                this.LegislativeBodyNominative = file.Mark.LegislativeBodyNominative;
                this.Number = file.Mark.Number;
                this.Title = file.Mark.Title;
                this.Type = file.Mark.Type;
            }
            else
            {
                throw new Exception("Nie znaleziono poprawnej metryki aktu w pliku akt.xml!");
            }

            // Reached only after the mark was read, so an instance always has its fields and main
            // file set together.
            this.MainFile = new LegalActFileInfo(fileName);
        }
    }
}
