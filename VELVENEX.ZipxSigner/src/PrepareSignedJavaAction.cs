/*
 * Guards adding another signature to an already signed package. Unless this is an initials
 * signature, a signed mark triggers a confirmation dialog. Answering No returns false before base
 * preparation runs; otherwise base preparation runs and true is returned.
 */
using Solmeren.Security;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace VELVENEX.ZipxSigner
{
    internal class PrepareSignedJavaAction : BasePrepareAction
    {
        public override bool Prepare(SignFilesHelper fileHelper, ISigningDataSettings ai, bool counterSign, bool initialsSign = false)
        {
            if (!initialsSign && fileHelper.ZipxConf.Mark.IsSigned)
            {
                if (BetterDialog.ShowDialog(
                    "Uwaga! Ta operacja spowoduje złożenie kolejnego podpisu pod tym dokumentem.\r\n" +
                    "Czy chcesz kontynuować składanie podpisu wielokrotnego?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }

            base.Prepare(fileHelper, ai, counterSign, initialsSign);

            return true;
        }
    }
}
