using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SBX509;
using SBX509Ext;
using Solmeren.Security.Forms.Properties;
using Solmeren.Security.SBXML.Common;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Lists a certificate's standard fields, its critical and non-critical extensions and its
    /// properties; the selected row's full text shows below the list.
    /// </summary>
    public class CertDetailsForm : XtraForm
    {
        private readonly ListView fields = new ListView();
        private readonly TextBox data = new TextBox();

        public CertDetailsForm(TElX509Certificate certificate)
        {
            Text = "Certyfikat: " + certificate.SubjectName.CommonName;
            Icon = Resources.XAdES;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(640, 600);

            fields.Location = new Point(12, 12);
            fields.Size = new Size(600, 330);
            fields.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            fields.View = View.Details;
            fields.FullRowSelect = true;
            fields.HideSelection = false;
            fields.ShowGroups = true;
            fields.Columns.Add("Pole", 200);
            fields.Columns.Add("Wartość", 380);
            fields.SelectedIndexChanged += (s, e) =>
            {
                data.Lines = fields.SelectedItems.Count == 0 ? new string[0]
                    : ((CertificatePropertyField)fields.SelectedItems[0].Tag).GetData().Replace("\r", string.Empty).Split('\n');
            };
            foreach (var field in GetFields(certificate))
            {
                var group = fields.Groups.Cast<ListViewGroup>().FirstOrDefault(g => g.Header == field.Type) ?? fields.Groups[fields.Groups.Add(new ListViewGroup(field.Type, field.Type))];
                fields.Items.Add(new ListViewItem(new[] { field.Name, (field.Value ?? string.Empty).Replace("\r\n", ", ") }, group) { Tag = field });
            }

            data.Location = new Point(12, 350);
            data.Size = new Size(600, 160);
            data.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            data.Multiline = true;
            data.ReadOnly = true;
            data.ScrollBars = ScrollBars.Vertical;

            var btnClose = new SimpleButton { Text = "Zamknij", Location = new Point(512, 522), Size = new Size(100, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK };
            AcceptButton = btnClose;
            Controls.AddRange(new Control[] { fields, data, btnClose });
        }

        /// <summary>
        /// The rows shown for a certificate, in display order.
        /// </summary>
        public static List<CertificatePropertyField> GetFields(TElX509Certificate cert)
        {
            string serial = BitConverter.ToString(cert.SerialNumber).Replace("-", " ");
            var result = new List<CertificatePropertyField>
            {
                new CertificatePropertyField("Wersja", "V" + cert.Version, CertificatePropertyField.STANDARD_FIELD, "V" + cert.Version),
                new CertificatePropertyField("Numer seryjny", CertificatePropertyField.FormatBinaryString(serial), CertificatePropertyField.STANDARD_FIELD, serial),
                new CertificatePropertyField("Algorytm podpisu", CertificatePropertyField.GetEncryptionAlghorithm(cert.SignatureAlgorithm), CertificatePropertyField.STANDARD_FIELD, cert.SignatureAlgorithmOID),
                new CertificatePropertyField("Wystawca", cert.IssuerName.CommonName, CertificatePropertyField.STANDARD_FIELD, CertificatePropertyField.GetIssuerData(cert)),
                new CertificatePropertyField("Ważny od", cert.ValidFrom.ToString(), CertificatePropertyField.STANDARD_FIELD, cert.ValidFrom.ToString()),
                new CertificatePropertyField("Ważny do", cert.ValidTo.ToString(), CertificatePropertyField.STANDARD_FIELD, cert.ValidTo.ToString()),
                new CertificatePropertyField("Podmiot", cert.SubjectName.CommonName, CertificatePropertyField.STANDARD_FIELD, CertificatePropertyField.GetSubjectData(cert)),
                new CertificatePropertyField("Klucz publiczny", CertificatePropertyField.GetEncryptionAlghorithm(cert.PublicKeyAlgorithm), CertificatePropertyField.STANDARD_FIELD, cert.PublicKeyAlgorithmOID),
            };
            foreach (var ext in cert.Extensions.All)
            {
                string name, value;
                if (ext is TElKeyUsageExtension) { name = "Użycie klucza"; value = CertificatePropertyField.GetKeyUsageValue((TElKeyUsageExtension)ext); }
                else if (ext is TElExtendedKeyUsageExtension) { name = "Ulepszone użycie klucza"; value = CertificatePropertyField.GetExtendedKeyUsageValue((TElExtendedKeyUsageExtension)ext); }
                else if (ext is TElBasicConstraintsExtension) { name = "Podstawowe warunki ograniczające"; value = CertificatePropertyField.GetBasicConstraintValue((TElBasicConstraintsExtension)ext); }
                else if (ext == cert.Extensions.SubjectAlternativeName) { name = "Alternatywna nazwa podmiotu"; value = CertificatePropertyField.GetSubjectAltNameValue((TElAlternativeNameExtension)ext); }
                else if (ext == cert.Extensions.IssuerAlternativeName) { name = "Alternatywna nazwa wystawcy"; value = CertificatePropertyField.GetIssuerAlternativeNameValue((TElAlternativeNameExtension)ext); }
                else if (ext is TElAuthorityKeyIdentifierExtension) { name = "Identyfikator klucza urzędu"; value = CertificatePropertyField.GetAuthorityKeyIdentifierValue((TElAuthorityKeyIdentifierExtension)ext); }
                else if (ext is TElCertificatePoliciesExtension) { name = "Zasady certyfikatu"; value = CertificatePropertyField.GetCertificatePoliciesValue((TElCertificatePoliciesExtension)ext); }
                else if (ext is TElCRLDistributionPointsExtension) { name = "Punkty dystrybucji listy CRL"; value = CertificatePropertyField.GetDistributionPointValue((TElCRLDistributionPointsExtension)ext); }
                else { name = SBUtils.__Global.OIDToStr(ext.OID); value = CertificatePropertyField.BuildHexString(ext.Value); }
                result.Add(new CertificatePropertyField(name, value,
                    ext.Critical ? CertificatePropertyField.CRITICAL_EXTENSION_FIELD : CertificatePropertyField.NONCRITICAL_EXTENSION_FIELD, value));
            }
            string path = CertificatePathTreeNode.ValidateCertificate(cert) ? "Certyfikat jest prawidłowy." : "Nie można zweryfikować ścieżki certyfikacji.";
            result.Add(new CertificatePropertyField("Ścieżka certyfikacji", path, CertificatePropertyField.PROPERTY_FIELD, path));
            string key = cert.PrivateKeyExists ? "Tak" : "Nie";
            result.Add(new CertificatePropertyField("Klucz prywatny", key, CertificatePropertyField.PROPERTY_FIELD, key));
            return result;
        }

        public static void ShowCertificate(TElX509Certificate certificate)
        {
            using (var form = new CertDetailsForm(certificate))
            {
                form.ShowDialog();
            }
        }

        public static void ShowCertificate(X509Certificate2 certificate)
        {
            ShowCertificate(new TElX509Certificate(certificate));
        }
    }
}
