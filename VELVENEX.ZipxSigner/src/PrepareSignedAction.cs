/*
 * Prepares an extra signature on a package that may already carry one, by extending the base
 * preparation. It then checks whether the last signature excluded number and date, lets the user
 * settle them, and writes any change into the XML and the mark.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Security;
using Solmeren.Security.SBXML.Signing;
using System.Xml.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace VELVENEX.ZipxSigner
{
    class PrepareSignedAction: BasePrepareAction
    {

        public override bool Prepare(SignFilesHelper fileHelper, ISigningDataSettings ai, bool counterSign, bool initialsSign = false)
        {
            // Declining here returns false before any temporary files are written.
            if (!initialsSign && fileHelper.ZipxConf.Mark.IsSigned && !ai.UseSimpleSigning)
            {
                if (BetterDialog.ShowDialog("Uwaga! Ta operacja spowoduje złożenie kolejnego podpisu pod tym dokumentem.\r\n" +
                    "Czy chcesz kontynuować składanie podpisu wielokrotnego?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }

            base.Prepare(fileHelper, ai, counterSign, initialsSign);

            XElement nodeMetryka = XElementEx.Load(fileHelper.CurrentXmlFilePath);

            // If the XML fails to load, the helper's previous flag value is kept.
            if (nodeMetryka != null)
            {
                fileHelper.IsSignedWithoutNumberAndDate = IsSignWithoutNumberDate(nodeMetryka);
            }
            // Initials signing never opens the number and date dialog.
            if (!initialsSign)
            {
                if (fileHelper.IsSignedWithoutNumberAndDate)
                {
                    ShowWindowUpdateActNumberAndDate(fileHelper);
                }
            }

            // The XML is rewritten only when the dialog, or an earlier step, recorded a change.
            if (fileHelper.ActNumberOrDataWasChanged)
            {
                SigningController.ChangeDateAndNumber(fileHelper.CurrentXmlFilePath, fileHelper.TempLegalActNumber, new XmlDateTime(fileHelper.TempLegalActDate).Value);
                fileHelper.ZipxConf.Mark = UpdateLegalMark(fileHelper);
            }
            return true;
        }
    }
}
