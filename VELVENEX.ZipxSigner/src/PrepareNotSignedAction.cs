/*
 * Prepares a package whose act is not yet signed. It loads the working XML and makes its root id
 * match the package mark id. Unless this is an initials signature, it asks for the act number and
 * date when they are empty. The status then moves to Signed, either automatically or after a
 * yes/no prompt. A status or number/date change is written into the XML, the mark and the
 * attachments. If only the id changed, the XML is just saved, and the attachments are always
 * exported to the temporary directory.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Security;
using Solmeren.Zipx.Package.Properties;
using CommonShared.Extensions;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.ZipxSigner
{
    internal class PrepareNotSignedAction : BasePrepareAction
    {
        /// <summary>
        /// base.Prepare runs first, before anything here. The method returns true on every path, so
        /// answering No to the status prompt does not stop the signing run.
        /// </summary>
        public override bool Prepare(SignFilesHelper fileHelper, ISigningDataSettings ai, bool counterSign, bool initialsSign = false)
        {
            base.Prepare(fileHelper, ai, counterSign, initialsSign);

            // Records only the root id edit. It decides whether the XML is saved when neither the
            // status nor the number/date changed.
            bool xmlChanged = false;

            XElement xml = XElement.Load(fileHelper.CurrentXmlFilePath);

            if (xml != null)
            {
                string mainId = fileHelper.ZipxConf.Mark.Id;
                // A root with no id gets the mark id, and a different id is overwritten. Either
                // case sets xmlChanged; an equal id leaves it false.
                if (xml.Attribute("id") == null)
                {
                    xml.Add(new XAttribute("id", mainId));
                    xmlChanged = true;
                }
                else if (xml.Attribute("id").Value != mainId)
                {
                    xml.Attribute("id").Value = mainId;
                    xmlChanged = true;
                }

                // The number/date window is skipped for initials signing even when a value is
                // empty.
                bool hasEmptyNumberOrDAte = HasEmptyNumberOrDateMetod(xml);
                if (!initialsSign && hasEmptyNumberOrDAte)
                {
                    ShowWindowUpdateActNumberAndDate(fileHelper);
                }
            }

            // A status already Signed skips both the automatic change and the prompt.
            if (!fileHelper.TempLegalActStatus.Equals(LegalActStatus.Signed))
            {
                // Both settings must be on for the silent change; otherwise the user is asked.
                // Answering No leaves the status and StatusHasChanged untouched.
                if (ai.UseSimpleSigning && ai.SimpleSigningAutoStatus)
                {
                    // The temporary status and the mark status are set together so the XML and the
                    // mark get the same value.
                    fileHelper.TempLegalActStatus = LegalActStatus.Signed;
                    fileHelper.ZipxConf.Mark.Status = LegalActStatus.Signed;
                    fileHelper.StatusHasChanged = true;
                }
                else
                {
                    var ret = BetterDialog.ShowDialog("Uwaga! Czy zmienić status dokumentu z '{0}' na '{1}' ?".FormatString(
                        EnumExtensions.GetCategory(fileHelper.TempLegalActStatus),
                        EnumExtensions.GetCategory(LegalActStatus.Signed)), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (ret == DialogResult.Yes)
                    {
                        fileHelper.TempLegalActStatus = LegalActStatus.Signed;
                        fileHelper.ZipxConf.Mark.Status = LegalActStatus.Signed;
                        fileHelper.StatusHasChanged = true;
                    }
                }
            }

            // UpdateMetricAndMark saves the XML itself, so an id edit made above is included
            // without the else branch.
            if (fileHelper.StatusHasChanged || fileHelper.ActNumberOrDataWasChanged)
            {
                UpdateMetricAndMark(fileHelper, xml);
            }
            else if (xmlChanged)
            {
                SaveXml(fileHelper, xml);
            }

            // Runs on every path, including when nothing was changed or saved.
            fileHelper.ZipxFile.SaveAttachmentsTo(fileHelper.ZipxConf.Settings.TemporaryDirectory);

            return true;
        }

        private void SaveXml(SignFilesHelper fileHelper, XElement xml)
        {
            if (xml.IsNotNull())
            {
                xml.Save(fileHelper.CurrentXmlFilePath);
            }
        }

        /// <summary>
        /// Steps run in this order: write the root status and metadata attributes, save, rebuild
        /// the mark, then update the attachments. Saving first means the file at CurrentXmlFilePath
        /// already holds the new values when it is passed to the attachment step.
        /// </summary>
        private void UpdateMetricAndMark(SignFilesHelper fileHelper, XElement xml)
        {
            if (xml.IsNotNull())
            {
                // A root named "temp" aborts with an exception before any attribute is written.
                if (xml.Name.LocalName == "temp")
                {
                    throw new Exception("Nie można podpisać pustego pliku XML!");
                }

                xml.Attribute("status").Value = fileHelper.TempLegalActStatus.GetDescription();
                // The metadata element is looked up under either of two names. When neither
                // exists, only the root status attribute changes.
                XElement metryczka = xml.VELVENEX_GetElement("metryczka", "metryka");
                if (metryczka != null)
                {
                    metryczka.SetAttributeValue("data", new XmlDateTime(fileHelper.TempLegalActDate, false).Value);
                    metryczka.SetAttributeValue("numer", fileHelper.TempLegalActNumber);
                    metryczka.SetAttributeValue("status-aktu", fileHelper.TempLegalActStatus.GetDescription());
                }

                SaveXml(fileHelper, xml);

                // The mark is rebuilt only after the XML is on disk, and it replaces the
                // configuration's mark.
                fileHelper.ZipxConf.Mark = UpdateLegalMark(fileHelper);

                UpdateAttachmentsToActText(fileHelper, xml);
            }
        }

        private void UpdateAttachmentsToActText(SignFilesHelper filehelper, XElement xml)
        {
            // Only a direct "zalaczniki" child in the root's namespace is searched; the "do-aktu"
            // elements below it are matched in the same namespace.
            XElement attachElement = xml.Elements(XName.Get("zalaczniki", xml.Name.NamespaceName)).FirstOrDefault();
            if (attachElement != null)
            {
                // Descendants matches "do-aktu" elements at any depth under "zalaczniki". Each
                // one's id attribute names the attachment whose date and number are changed.
                foreach (XElement x in attachElement.Descendants(XName.Get("do-aktu", xml.Name.NamespaceName)))
                {
                    var attachName = x.VELVENEX_GetAttributeValue("id");
                    Solmeren.Security.SBXML.Signing.SigningController.ChangeDateAndNumberInAttachments(
                        filehelper.CurrentXmlFilePath,
                        attachName,
                        x);
                }
            }
        }
    }
}
