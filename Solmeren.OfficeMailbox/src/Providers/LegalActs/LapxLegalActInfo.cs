/*
 * Describes a legal act stored as one LAPX package. The package is opened through ZipxController,
 * and its mark's title, date, body names, number, title and type are copied into the base
 * properties. The package file itself then becomes the main file. Attachments stays the empty list
 * from the base constructor, so GetFileName names the package with number 1.
 */
using System;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    /// <summary>
    /// Obsługuje aktta prawnego typu LAPX
    /// </summary>
    public class LapxLegalActInfo : BaseLegalActInfo
    {
        public LapxLegalActInfo(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("Ścieżka do pliku LAPX jest nieprawidłowa!");
            }

            this.Initialize(fileName);
        }

        private void Initialize(string fileName)
        {
            // The package handle is disposed before LegalActFileInfo opens the same file again to
            // read its size.
            using (IZipxFile zipx = ZipxController.Open(fileName))
            {
                this.DisplayName = zipx.LegalAct.Mark.FullTitle;
                this.IsSigned = zipx.IsSigned;
                this.Date = zipx.LegalAct.Mark.Date;
                this.LegislativeBodyGenetive = zipx.LegalAct.Mark.LegislativeBodyGenetive;
                this.LegislativeBodyNominative = zipx.LegalAct.Mark.LegislativeBodyNominative;
                this.Number = zipx.LegalAct.Mark.Number;
                this.Title = zipx.LegalAct.Mark.Title;
                this.Type = zipx.LegalAct.Mark.Type;
            }

            // Constructing LegalActFileInfo opens the file, so a file that was removed after
            // reading throws here.
            this.MainFile = new LegalActFileInfo(fileName);
        }
    }
}
