/*
 * Prepares a signing job around a SignFilesHelper. Prepare stores the settings and flags, then
 * writes the package attachments and main edit file to the helper's temporary locations. Derived
 * actions then inspect the signature XML and may call ShowWindowUpdateActNumberAndDate, which
 * settles the act number and date in the helper's Temp fields and its ActNumberOrDataWasChanged
 * flag. UpdateLegalMark copies those values onto the package mark. Prepare must run before the
 * dialog method, which reads SigningDataSettings.
 */
using Solmeren.Common.Extensions;
using Solmeren.Security;
using Solmeren.Security.SBXML.Signing;
using Solmeren.WindowsForms.ControlLibrary;
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx;
using System.Windows.Forms;

namespace VELVENEX.ZipxSigner
{
    abstract class BasePrepareAction: ISignPrepareFiles
    {

        public ISigningDataSettings SigningDataSettings { get; set; }
        public bool CounterSign { get; set; }
        public bool InitialsSign { get; set; }

        /// <summary>
        /// Changes the configuration's existing Mark object in place and returns that same object,
        /// so the mark is updated even if the result is ignored.
        /// </summary>
        protected Solmeren.Zipx.Package.Properties.MarkElements.Mark UpdateLegalMark(SignFilesHelper filehelper)
        {
            Solmeren.Zipx.Package.Properties.MarkElements.Mark m = filehelper.ZipxConf.Mark;
            m.Status = filehelper.TempLegalActStatus;
            m.FullTitle.Date = filehelper.TempLegalActDate;
            m.FullTitle.SetDefaultNumber(filehelper.TempLegalActNumber);
            return m;
        }

        /// <summary>
        /// Only the last direct child whose local name is Signature is checked, in any namespace.
        /// The match is whole-string against three exact XPath texts, so a spacing difference gives
        /// false, and so does a missing Signature.
        /// </summary>
        protected bool IsSignWithoutNumberDate(XElement xml)
        {
            bool isSignedWithoutNumberAndDate = false;
            var signature = xml.Elements().Where(x => x.Name.LocalName == "Signature").LastOrDefault();

            if (signature.IsNotNull())
            {
                isSignedWithoutNumberAndDate = (signature.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "XPath" && !string.IsNullOrEmpty(xe.Value)
                    && (xe.Value == "not(contains(local-name(),'numer')) and not(contains(local-name(),'data')) and not(ancestor-or-self::ds:Signature)" 
                    || xe.Value == "not(ancestor-or-self::a:metryka)" 
                    || xe.Value == "not(ancestor-or-self::*[local-name() = 'Signature']) and not(ancestor-or-self::*[local-name() = 'metryka']) and not(ancestor-or-self::*[local-name() = 'do-aktu'])")).Count() > 0);
            }
            return isSignedWithoutNumberAndDate;
        }

        public virtual void ShowWindowUpdateActNumberAndDate(SignFilesHelper signfileHelper)
        {
            // Countersigning never edits the number or date, so no dialog opens and no flag
            // changes.
            if (CounterSign) return;

            bool metrykaIsEmptyOrDotted = false;
            bool useActualDate = false;
            bool signerNumberIsEmptyOrDotted = false;

            if (SigningDataSettings.UseSimpleSigning)
            {
                if (SigningDataSettings.SimpleSigningUseCurrentDate)
                {
                    // The dates are compared as short-date text, so only a different day replaces
                    // the date; a different time on the same day is kept.
                    if (signfileHelper.TempLegalActDate.ToShortDateStringPL() != DateTime.Now.ToShortDateStringPL())
                    {
                        signfileHelper.TempLegalActDate = DateTime.Now;
                    }
                    useActualDate = true;
                }

                metrykaIsEmptyOrDotted = SigningDataSettings.SimpleSigningTypesThatNotRequiredNumber.Contains(signfileHelper.LegalActType);
                if (IsEmptyOrDotted(signfileHelper.TempLegalActNumber) && metrykaIsEmptyOrDotted)
                {
                    signerNumberIsEmptyOrDotted = true;
                }

                // Both values are settled without the user. For example, with the current-date
                // option on, the number "..." and the act type in the list, the dialog is skipped
                // and the change flag is set.
                if(useActualDate && signerNumberIsEmptyOrDotted)
                {
                    signfileHelper.ActNumberOrDataWasChanged = true;
                    return;
                }

                // Without the current-date option, the dialog is still skipped for a number-free
                // type with a blank number, if a date exists and no change was recorded earlier.
                if(!signfileHelper.ActNumberOrDataWasChanged && signerNumberIsEmptyOrDotted && !signfileHelper.TempLegalActDate.IsEmpty())
                {
                    signfileHelper.ActNumberOrDataWasChanged = true;
                    return;
                }
            }

            BeforeSignigData ret = BeforeSignigData.Empty;

            ret = BeforeSignigDialog.GetBeforeSignigData(signfileHelper.TempLegalActDate, signfileHelper.TempLegalActNumber, null, !SigningDataSettings.UseSimpleSigning, metrykaIsEmptyOrDotted);

            if (ret != BeforeSignigData.Empty)
            {
                // A forced current date or a blank-number case counts as a change even when the
                // user keeps the values shown.
                if ((signfileHelper.TempLegalActDate != ret.Date || signfileHelper.TempLegalActNumber != ret.Number) || useActualDate ||signerNumberIsEmptyOrDotted)
                {
                    signfileHelper.ActNumberOrDataWasChanged = true;
                }
                signfileHelper.TempLegalActNumber = ret.Number;
                signfileHelper.TempLegalActDate = ret.Date;
            }
            else if (ret == BeforeSignigData.Empty && signfileHelper.IsSignedWithoutNumberAndDate)
            {
                // Cancelling the dialog on a document signed without number and date switches this
                // action to countersigning.
                CounterSign = true;
            }
        }

        private bool IsEmptyOrDotted(string tempLegalActNumber)
        {
            if (string.IsNullOrEmpty(tempLegalActNumber))
            {
                return true;
            }
            else
            {
                char[] c = tempLegalActNumber.ToCharArray();
                foreach (var item in c)
                {
                    // For example, "12" returns false at '1', while ". ." returns true.
                    if (item != '.' && item != ' ' && item.ToInt() != 8230)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public bool HasEmptyNumberOrDateMetod(XElement xml)
        {
            bool hasEmptyNumberOrDate = false;
            var metryka = xml.VELVENEX_GetElement("metryka", "metryczka");
            if (metryka != null)
            {
                // With no metryka element the result is false.
                hasEmptyNumberOrDate = string.IsNullOrEmpty(metryka.Attribute("data").Value("")) ||
                                       metryka.Attribute("data").Value("") == new global::Solmeren.Common.LegalActXml.XmlDateTime(System.DateTime.MinValue).Value ||
                                       string.IsNullOrEmpty(metryka.Attribute("numer").Value(""));
            }

            return hasEmptyNumberOrDate;
        }

        /// <summary>
        /// Overrides call this after their own checks and return their own result.
        /// </summary>
        public virtual bool Prepare(SignFilesHelper signfileHelper, ISigningDataSettings ai, bool counterSign, bool initialsSign = false)
        {
            SigningDataSettings = ai;
            CounterSign = counterSign;
            InitialsSign = initialsSign;
            
            signfileHelper.ZipxFile.SaveAttachmentsTo(signfileHelper.TempDir);
            signfileHelper.ZipxFile.SaveAs(ZipxFiles.MAIN_EDIT, signfileHelper.TempMainFile);

            return false;
        }
    }
}
