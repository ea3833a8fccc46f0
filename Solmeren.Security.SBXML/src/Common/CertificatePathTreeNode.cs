/*
 * Wraps one certificate as a display row for a certificate path, exposing its serial number,
 * subject common name, a parent label and an image index that reflects a validation result.
 * Callers run the static ValidateCertificate and pass its result to SetValidationFlag, which makes
 * ImageIndex pick the matching image.
 */
using System;
using System.ComponentModel;
using Solmeren.Security.SBXML.Common;
using SBCertValidator;
using SBX509;

namespace Solmeren.Security.SBXML.Common
{
    public sealed class CertificatePathTreeNode
    {
        private TElX509Certificate m_Certificate;

        public TElX509Certificate GetCertificate()
        {
            return m_Certificate;
        }

        /// <summary>
        /// The flag starts at 0, so a node shows the same image as a valid certificate until
        /// SetValidationFlag(false) sets it to 1.
        /// </summary>
        private int flag;

        public int ImageIndex
        {
            get
            {
                return flag;
            }
        }

        [DisplayName("Numer seryjny")]
        public string Id
        {
            get
            {

                // The serial bytes are shown as dash-separated hex, for example 01-AB, and the
                // property is an empty string when the node holds no certificate.
                if (m_Certificate != null)
                    return BitConverter.ToString(m_Certificate.SerialNumber);
                return String.Empty;
            }
        }

        [DisplayName("Wydany dla")]
        public string CommonName
        {
            get
            {
                if (m_Certificate != null)
                    return m_Certificate.SubjectName.CommonName;
                return String.Empty;
            }
        }

        [DisplayName("Rodzic")]
        public string Parent { get; set; }

        public CertificatePathTreeNode(TElX509Certificate cert)
        {
            m_Certificate = cert;
        }

        public void SetValidationFlag(bool b)
        {
            flag = b ? 0 : 1;
        }

        /// <summary>
        /// Returns true only when the validator reports cvOk; any other status, or any exception
        /// during validation, gives false.
        /// </summary>
        public static bool ValidateCertificate(TElX509Certificate cert)
        {
            try
            {
                var val = getCertificateValidator();
                TSBCertificateValidity valid = TSBCertificateValidity.cvInvalid;
                int idx = 0;

                val.Validate(cert, ref valid, ref idx);

                if (valid == TSBCertificateValidity.cvOk)
                    return true;
            }
            catch
            {
            }
            return false;
        }

        private static TElX509CertificateValidator getCertificateValidator()
        {
            // Revocation is checked through both CRL and OCSP, but neither check is marked
            // mandatory.
            return new TElX509CertificateValidator()
            {
                CheckCRL = true,
                CheckOCSP = true,
                MandatoryCRLCheck = false,
                MandatoryOCSPCheck = false
            };
        }
    }
}
