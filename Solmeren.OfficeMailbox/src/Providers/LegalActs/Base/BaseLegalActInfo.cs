/*
 * Shared base for legal act descriptions. Subclasses fill the mark fields and choose the main file
 * and attachments. The base derives the total size, an output file name per file, and copies every
 * file into a directory under those names. GetFileName is virtual, so SaveAttachments follows a
 * subclass's naming rule when one overrides it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Providers.LegalActs.Base
{
    public abstract class BaseLegalActInfo : ILegalActInfo
    {
        /// <summary>
        /// Starts as a fresh GUID from the constructor; subclasses may assign their own value.
        /// </summary>
        public string Id { get; protected set; }
        public LegalActType Type { get; protected set; }
        public string DisplayName { get; protected set; }
        public DateTime Date { get; protected set; }
        public string LegislativeBodyGenetive { get; protected set; }
        public string LegislativeBodyNominative { get; protected set; }
        public string Number { get; protected set; }
        public string Title { get; protected set; }
        public ILegalActFileInfo MainFile { get; protected set; }
        public IEnumerable<ILegalActFileInfo> Attachments { get; protected set; }
        public bool IsSigned { get; protected set; }

        /// <summary>
        /// Adds the byte sizes of the main file and every attachment and returns megabytes.
        /// bytesSize / 1024 is integer division, so kilobytes are truncated before the division by
        /// 1024d. For example, 1,572,864 bytes gives 1536, then 1.5; 1,500 bytes gives 1, then
        /// about 0.00098.
        /// </summary>
        public double FilesSize 
        {
            get
            {
                long bytesSize = this.MainFile != null ? this.MainFile.FileSize : 0;
                foreach (ILegalActFileInfo file in this.Attachments)
                {
                    bytesSize += file.FileSize;
                }

                return (((bytesSize / 1024) / 1024d));
            }
        }

        /// <summary>
        /// Number must be set, otherwise Trim throws; e.g. type Solmeren with number " 7 " gives
        /// "SOLMEREN_7".
        /// </summary>
        public string FileNamePrefix
        {
            get
            {
                return string.Format("{0}_{1}", 
                    this.Type.ToString().ToUpperInvariant().Trim(),
                    this.Number.Trim());
            }
        }

        /// <summary>
        /// Attachments starts as an empty list, so FilesSize and SaveAttachments run without a null
        /// check when no attachments are set.
        /// </summary>
        public BaseLegalActInfo()
        {
            this.Id = Guid.NewGuid().ToString();
            this.Attachments = new List<ILegalActFileInfo>();
        }

        /// <summary>
        /// The main file is numbered 1 and attachments are numbered by list position plus 2. For
        /// example, with prefix "SOLMEREN_7", a main file "akt 1.pdf" becomes
        /// "SOLMEREN_7_1_akt_1.pdf" and the first attachment "zal.pdf" becomes
        /// "SOLMEREN_7_2_zal.pdf". The chained Remove calls are given the characters Windows does
        /// not allow in file names. Spaces and no-break spaces become underscores.
        /// </summary>
        public virtual string GetFileName(ILegalActFileInfo fileInfo)
        {
            // == on an interface type compares references, so only the exact MainFile instance
            // takes this branch.
            if (fileInfo == this.MainFile)
            {
                string fileName =
                    string.Format("{0}_{1}_{2}",
                    this.FileNamePrefix.Trim(),
                    1,
                    fileInfo.FileName.Trim())
                    .Remove("\"")
                    .Remove("*")
                    .Remove("/")
                    .Remove(":")
                    .Remove("<")
                    .Remove(">")
                    .Remove("?")
                    .Remove("\\")
                    .Remove("|")
                    .RemovePolishChars()
                    .Replace(" ", "_")
                    .Replace('\u00A0', '_');

                // Only the main file's name is capped. The name part goes through TrimTo(100,
                // false) and the extension is re-attached, so the result can exceed 100 characters
                // by the length of the dot and extension.
                if (fileName.Length > 100)
                {
                    fileName = fileName.FileGetName().TrimTo(100, false) + "." + fileName.FileGetExt();
                }

                return fileName;
            }
            else
            {
                // Matching is by reference as well, so a different object describing the same file
                // is not found.
                List<ILegalActFileInfo> allAttachments = this.Attachments.ToList();
                ILegalActFileInfo requiredAttachment = allAttachments.Where(a => a == fileInfo).FirstOrDefault();
                if (requiredAttachment != null)
                {
                    // IndexOf finds the first occurrence, so the same object listed twice gets one
                    // number. The name is cleaned as the main file's is, since the act number may
                    // hold characters such as '/'.
                    return 
                        string.Format("{0}_{1}_{2}",
                        this.FileNamePrefix.Trim(),
                        allAttachments.IndexOf(requiredAttachment) + 2,
                        requiredAttachment.FileName.Trim())
                        .Remove("\"")
                        .Remove("*")
                        .Remove("/")
                        .Remove(":")
                        .Remove("<")
                        .Remove(">")
                        .Remove("?")
                        .Remove("\\")
                        .Remove("|")
                        .RemovePolishChars()
                        .Replace(" ", "_")
                        .Replace('\u00A0', '_');
                }
                else
                {
                    // Reached when the object is neither the main file instance nor one of the
                    // attachment instances.
                    throw new Exception("Plik nie należy to tego aktu!");
                }
            }
        }

        /// <summary>
        /// Copies the main file, if there is one, and then each attachment into directoryPath under
        /// the names from GetFileName. File.Copy is called without overwrite, so an existing target
        /// file throws. The directory must already exist.
        /// </summary>
        public virtual void SaveAttachments(string directoryPath)
        {
            if (this.MainFile != null)
            {
                File.Copy(
                    this.MainFile.FilePath,
                    Path.Combine(directoryPath, this.GetFileName(this.MainFile)));
            }
            foreach (ILegalActFileInfo file in this.Attachments)
            {
                File.Copy(
                    file.FilePath,
                    Path.Combine(directoryPath, this.GetFileName(file)));
            }
        }
    }
}
