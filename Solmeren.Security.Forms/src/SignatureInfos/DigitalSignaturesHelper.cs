using System.Xml.Linq;
using Solmeren.Zipx;

namespace Solmeren.Security.Forms.SignatureInfos
{
    /// <summary>
    /// The signatures of a legal act: read from its XML, or shown in the list of signatures for a
    /// package on disk.
    /// </summary>
    public static class DigitalSignaturesHelper
    {
        public static DigitalSignatures GetDigitalSignatures(XElement document)
        {
            return new DigitalSignatures(document);
        }

        public static void ShowSignatures(string zipxFilePath)
        {
            XElement document;
            using (var zipx = ZipxFileController.Open(zipxFilePath))
            {
                document = zipx.GetXml();
            }

            using (var form = new DigitalSignaturesListForm(document))
            {
                form.ShowDialog();
            }
        }
    }
}
