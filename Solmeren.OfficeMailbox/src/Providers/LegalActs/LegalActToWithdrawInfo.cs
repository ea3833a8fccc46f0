/*
 * Describes a legal act to withdraw, built from values the caller supplies, not read from a file.
 * SetMark fills the mark, caller's id and display name. SetMainFile records only a file name, with
 * an empty path and zero size. The GetFileName override returns that stored name unchanged, so no
 * prefix or number is added.
 */
using System;
using System.Globalization;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;


namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class LegalActFileToWithdrawInfo : ILegalActFileInfo
    {
        public string FileName { get; private set; }
        public string FilePath { get; private set; }
        public long FileSize { get; private set; }

        public LegalActFileToWithdrawInfo(string fileName, string path, long fileSize)
        {
            this.FileName = fileName;
            this.FilePath = path;
            this.FileSize = fileSize;
        }
    }

    public class LegalActToWithdrawInfo : BaseLegalActInfo
    {
        public LegalActToWithdrawInfo()
            : base()
        {

        }

        public void SetMark(string id, LegalActType type, LegislativeBody legislativeBody, DateTime date, string number, string title)
        {
            // IsSigned is set true for every act described this way, whatever the input.
            this.IsSigned = true;
            this.Date = date;
            this.LegislativeBodyGenetive = legislativeBody.NameInGenetive;
            this.LegislativeBodyNominative = legislativeBody.NameInNominative;
            this.Number = number;
            this.Title = title;
            this.Type = type;
            this.Id = id;

            // Month 1 to 12 maps to index 0 to 11 of the current culture's genitive month names.
            // Under Polish culture, month 3 gives "marca", so the display name reads "... z dnia 5
            // marca ...".
            string miesiacOgolnie = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[this.Date.Month -1];

            // Replace("  ", " ") collapses double spaces such as the one left by an empty number.
            // Trim drops the trailing space left by an empty title.
            this.DisplayName =
                string.Format("{0} {1} {2} z dnia {3} {4} {5}r. {6}",
                    this.Type.GetDescription(), this.Number, this.LegislativeBodyGenetive, this.Date.Day, miesiacOgolnie, this.Date.Year, this.Title).Replace("  ", " ").Trim();
        }

        /// <summary>
        /// With an empty path and zero size, FilesSize counts nothing for this file.
        /// </summary>
        public void SetMainFile(string fileName)
        {
            this.MainFile = new LegalActFileToWithdrawInfo(fileName, string.Empty, 0);
        }

        /// <summary>
        /// Returns the stored name as given, with none of the base class's prefix, numbering or
        /// character cleanup.
        /// </summary>
        public override string GetFileName(ILegalActFileInfo fileInfo)
        {
            return fileInfo.FileName;
        }
    }
}
