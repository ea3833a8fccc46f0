using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Cryptography;

namespace Solmeren.ProjectsCommon.LegalAct.Lic
{
    public sealed partial class LicFile
    {
        /// <summary>
        /// Reads back the number written by setMaximum: the Maximum element holds the encrypted
        /// text "id|maximum"; a file without it gives 0.
        /// </summary>
        private int getMaximum()
        {
            XElement xml = XElement.Load(FileName);
            var maximumElement = xml.Descendants().Where(xe => xe.Name.LocalName == "Maximum").FirstOrDefault();
            if (maximumElement == null)
                return 0;
            return int.Parse(CryptographyProvider.Decrypt(maximumElement.Value).Split('|')[1]);
        }
    }
}
