/*
 * Describes a legal act assembled from separate files plus metadata the caller gives. SetMark
 * fills the mark and builds the display name in the same pattern as the withdrawal act. SetFiles
 * takes the first file as the main file and the rest as attachments in order, so the base
 * GetFileName numbers them 1, 2, 3 and so on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class NonLapxLegalActInfo : BaseLegalActInfo
    {
        public NonLapxLegalActInfo()
            : base()
        {

        }

        public void SetMark(LegalActType type, LegislativeBody legislativeBody, System.DateTime date, string number, string title)
        {
            // IsSigned is set true on every call, without checking any file.
            this.IsSigned = true;
            this.Date = date;
            this.LegislativeBodyGenetive = legislativeBody.NameInGenetive;
            this.LegislativeBodyNominative = legislativeBody.NameInNominative;
            this.Number = number;
            this.Title = title;
            this.Type = type;

            // The month maps to index Month - 1 of the current culture's genitive names. For
            // example, day 5 of month 3 under Polish culture gives "5 marca" in the display name.
            string miesiacOgolnie = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[this.Date.Month - 1];

            this.DisplayName =
                string.Format("{0} {1} {2} z dnia {3} {4} {5}r. {6}",
                    this.Type.GetDescription(), this.Number, this.LegislativeBodyGenetive, this.Date.Day, miesiacOgolnie, this.Date.Year, this.Title).Replace("  ", " ").Trim();
        }

        /// <summary>
        /// Replaces both MainFile and Attachments on each call. Files a, b and c give main a and
        /// attachments [b, c], numbered 1, 2 and 3. An empty sequence leaves MainFile null and
        /// Attachments empty. A null sequence throws from ToList.
        /// </summary>
        public void SetFiles(IEnumerable<ILegalActFileInfo> files)
        {
            this.MainFile = null;
            List<ILegalActFileInfo> newAttachments = new List<ILegalActFileInfo>();
            List<ILegalActFileInfo> allFiles = files.ToList();
            for (int i = 0; i < allFiles.Count; i++)
            {
                if (i == 0)
                {
                    this.MainFile = allFiles[i];
                }
                else
                {
                    newAttachments.Add(allFiles[i]);
                }
            }
            this.Attachments = newAttachments;
        }
    }
}
