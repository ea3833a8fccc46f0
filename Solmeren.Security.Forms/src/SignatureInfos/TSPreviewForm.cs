/*
 * Decodes the time stamp token embedded in an XML signature and shows its fields in a ListView
 * split into three groups. ShowTS opens the form modally. The XElement constructor finds the first
 * descendant named EncapsulatedTimeStamp, Base64-decodes it, parses it as CMS signed data and
 * wraps that in a BouncyCastle TimeStampToken. It also makes sure a certificate with the signer's
 * serial number is in the store, installing a bundled one if none is found, and stores that serial
 * in btnCert.Tag so btnCert_Click can look it up later. Rows are added through AppendListViewItem
 * by group index, and getAlgorithm turns the imprint algorithm identifier into a name.
 */
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Security.SBXML.Common;

using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Math;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using Solmeren.Security.Forms.Properties;

namespace Solmeren.Security.Forms.SignatureInfos
{
    public partial class TSPreviewForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public TSPreviewForm()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the designer's placeholder caption.
            this.Text = "Informacje o znaczniku czasu";
            this.Icon = Solmeren.Security.Forms.Properties.Resources.XAdES;
        }

        /// <summary>
        /// If any early check fails (a null signature, no EncapsulatedTimeStamp element, or empty
        /// element text), the list stays empty and btnCert.Tag is left unset.
        /// </summary>
        public TSPreviewForm(XElement signature)
            : this()
        {
            try
            {
                if (signature != null)
                {
                    // Matching on LocalName ignores the namespace, and only the first match in
                    // document order is used.
                    var an = signature.Descendants().Where(xe => xe.Name.LocalName == "EncapsulatedTimeStamp");
                    if (an.Count() > 0)
                    {
                        string timeStamp = an.First().Value;
                        if (!string.IsNullOrEmpty(timeStamp))
                        {
                            // FromBase64String and the CmsSignedData parse throw on malformed
                            // input; the outer catch turns that into a message box.
                            var sd = new CmsSignedData(Convert.FromBase64String(timeStamp));
                            var tsp = new Org.BouncyCastle.Tsp.TimeStampToken(sd);
                            if (tsp != null)
                            {
                                // BitConverter.ToString produces dashed hex, so bytes 0x0A 0x1B
                                // become "0A-1B", and removing the dashes gives "0A1B", the form
                                // used to query the certificate store here and again in
                                // btnCert_Click.
                                string serialNumber = BitConverter.ToString(tsp.SignerID.SerialNumber.ToByteArray()).Replace("-", "").Trim();
                                // When no certificate with that serial is found, the bundled
                                // time-stamping authority certificate is installed into the
                                // CertificateAuthority store. Any failure there is swallowed so
                                // the token details are still shown.
                                if (CertificateHelper.FindCertificate(serialNumber).Count == 0)
                                {
                                    try
                                    {
                                        var cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(Solmeren.Security.Properties.Resources.TimeStampingAuthority_Certum);
                                        Solmeren.Security.SBXML.Common.CertificateHelper.InstallCertificate(cert, StoreName.CertificateAuthority);
                                    }
                                    catch
                                    {

                                    }
                                }
                                // Groups.Add returns the index that each AppendListViewItem call
                                // below uses to place its row in this group.
                                var groupGeneral = new ListViewGroup("Ogólne");
                                int idxGroupGeneral = lv.Groups.Add(groupGeneral);
                                AppendListViewItem(lv, "Wystawca", tsp.SignerID.IssuerAsString, idxGroupGeneral);
                                // Tag is set only on this path, after a token has parsed;
                                // btnCert_Click reads it back as the lookup key.
                                btnCert.Tag = serialNumber;
                                AppendListViewItem(lv, "Numer seryjny", serialNumber, idxGroupGeneral);
                                // The signed content bytes are shown as space-separated hex; for
                                // example, 0x30 0x82 becomes "30 82".
                                AppendListViewItem(lv, "Podpis", BitConverter.ToString((byte[])sd.SignedContent.GetContent()).Replace("-", " "), idxGroupGeneral);
                                var groupTimeStamp = new ListViewGroup("Znacznik czasu");
                                int idxGroupTimeStamp = lv.Groups.Add(groupTimeStamp);
                                AppendListViewItem(lv, "Wersja", "V" + tsp.TimeStampInfo.SerialNumber.SignValue.ToString(), idxGroupTimeStamp);
                                AppendListViewItem(lv, "Numer seryjny", BitConverter.ToString(tsp.TimeStampInfo.SerialNumber.ToByteArray()).Replace("-", " "), idxGroupTimeStamp);
                                // The nonce is optional. When it is absent the cell is empty, and
                                // when it is present it is shown as dashed hex.
                                AppendListViewItem(lv, "Token transakcji", tsp.TimeStampInfo.Nonce == null ? "" : BitConverter.ToString(tsp.TimeStampInfo.Nonce.ToByteArray()), idxGroupTimeStamp);
                                // Uses the signer's issuer name when the token carries no TSA
                                // name.
                                AppendListViewItem(lv, "Urząd znakowania czasem", tsp.TimeStampInfo.Tsa == null ? tsp.SignerID.IssuerAsString : tsp.TimeStampInfo.Tsa.Name.ToString(), idxGroupTimeStamp);
                                AppendListViewItem(lv, "Algorytm", getAlgorithm(tsp.TimeStampInfo.MessageImprintAlgOid), idxGroupTimeStamp);
                                AppendListViewItem(lv, "Skrót oznakowanych danych", BitConverter.ToString(tsp.TimeStampInfo.TstInfo.MessageImprint.GetHashedMessage()).Replace("-", " "), idxGroupTimeStamp);
                                AppendListViewItem(lv, "Identyfikator polityki", tsp.TimeStampInfo.Policy, idxGroupTimeStamp);
                                AppendListViewItem(lv, "Uporządkowanie żądań", tsp.TimeStampInfo.IsOrdered ? "tak" : "nie", idxGroupTimeStamp);
                                ListViewGroup groupAttributes = new ListViewGroup("Atrybuty podpisane");
                                int idxGroupAttributes = lv.Groups.Add(groupAttributes);
                                // GenTime is converted to local time, and the offset is the
                                // difference in whole hours, truncated by the int cast. For
                                // example, at UTC+2 a GenTime of 10:00 becomes 12:00, hoursOffset
                                // is 2, PadLeft makes it "02", and the row ends with "+02:00".
                                System.DateTime localTime = tsp.TimeStampInfo.GenTime.ToLocalTime();
                                int hoursOffset = (int)(localTime - tsp.TimeStampInfo.GenTime).TotalHours;
                                AppendListViewItem(lv, "Czas lokalny UTC", localTime.ToShortDateString() + " " + localTime.ToLongTimeString() + " +" + hoursOffset.ToString().PadLeft(2, '0') + ":00", idxGroupAttributes);
                                // The signed attributes are keyed by identifier. The switch below
                                // gives four known keys Polish labels, and any other key keeps its
                                // own text as the label.
                                var attributes = (tsp.SignedAttributes.ToHashtable());
                                foreach (var key in attributes.Keys)
                                {
                                    string keyName = key.ToString().Trim();
                                    switch (keyName)
                                    {
                                        case "1.2.840.113549.1.9.3":
                                            {
                                                keyName = "Typ zawartości";
                                                break;
                                            }                                        
                                        case "1.2.840.113549.1.9.4":
                                            {
                                                keyName = "Skrót";
                                                break;
                                            }                                        
                                        case "1.2.840.113549.1.9.5":
                                            {
                                                keyName = "Czas podpisu";
                                                break;
                                            }                                        
                                        case "1.2.840.113549.1.9.16.2.12":
                                            {
                                                keyName = "Certyfikat podpisującego";
                                                break;
                                            }
                                    }
                                    // A row is added only when the entry's value is a CMS
                                    // Attribute. The brackets are stripped from the text form of
                                    // its value set.
                                    var attributeValue = attributes[key] as Org.BouncyCastle.Asn1.Cms.Attribute;
                                    if (attributeValue != null)
                                    {
                                        AppendListViewItem(lv, keyName, attributeValue.AttrValues.ToString().Replace("[", "").Replace("]", ""), idxGroupAttributes);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Because this catch is inside the constructor, the form still opens afterwards,
                // showing any rows added before the failure.
                DevExpress.XtraEditors.XtraMessageBox.Show("Nie można wyświetlić informacji o znaczniku czasu.\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks up the identifier by exact string match; anything not listed is returned
        /// unchanged, so the row then shows the raw dotted string.
        /// </summary>
        private string getAlgorithm(string oid)
        {
            string newOid = oid;
            switch (oid)
            {
                case "1.3.14.3.2.2":
                    {
                        newOid = "md4WithRSA";
                        break;
                    }
                case "1.3.14.3.2.3":
                    {
                        newOid = "md5WithRSA";
                        break;
                    }
                case "1.3.14.3.2.4":
                    {
                        newOid = "md4WithRSAEncryption";
                        break;
                    }
                case "1.3.14.3.2.6":
                    {
                        newOid = "desECB";
                        break;
                    }
                case "1.3.14.3.2.7":
                    {
                        newOid = "desCBC";
                        break;
                    }
                case "1.3.14.3.2.8":
                    {
                        newOid = "desOFB";
                        break;
                    }
                case "1.3.14.3.2.9":
                    {
                        newOid = "desCFB";
                        break;
                    }
                case "1.3.14.3.2.10":
                    {
                        newOid = "desMAC";
                        break;
                    }
                case "1.3.14.3.2.11":
                    {
                        newOid = "rsaSignature";
                        break;
                    }
                case "1.3.14.3.2.12":
                    {
                        newOid = "dsa";
                        break;
                    }
                case "1.3.14.3.2.13":
                    {
                        newOid = "dsaWithSHA";
                        break;
                    }
                case "1.3.14.3.2.14":
                    {
                        newOid = "mdc2WithRSASignature";
                        break;
                    }
                case "1.3.14.3.2.15":
                    {
                        newOid = "shaWithRSASignature";
                        break;
                    }
                case "1.3.14.3.2.16":
                    {
                        newOid = "dhWithCommonModulus";
                        break;
                    }
                case "1.3.14.3.2.17":
                    {
                        newOid = "desEDE";
                        break;
                    }
                case "1.3.14.3.2.18":
                    {
                        newOid = "sha";
                        break;
                    }
                case "1.3.14.3.2.19":
                    {
                        newOid = "mdc-2";
                        break;
                    }
                case "1.3.14.3.2.20":
                    {
                        newOid = "dsaCommon";
                        break;
                    }
                case "1.3.14.3.2.21":
                    {
                        newOid = "dsaCommonWithSHA";
                        break;
                    }
                case "1.3.14.3.2.22":
                    {
                        newOid = "rsaKeyTransport";
                        break;
                    }
                case "1.3.14.3.2.23":
                    {
                        newOid = "keyed-hash-seal";
                        break;
                    }
                case "1.3.14.3.2.24":
                    {
                        newOid = "md2WithRSASignature";
                        break;
                    }
                case "1.3.14.3.2.25":
                    {
                        newOid = "md5WithRSASignature";
                        break;
                    }
                case "1.3.14.3.2.26":
                    {
                        newOid = "SHA-1 hash algorithm";
                        break;
                    }
                case "1.3.14.3.2.27":
                    {
                        newOid = "dsa With SHA1";
                        break;
                    }
                case "1.3.14.3.2.28":
                    {
                        newOid = "dsa With SHA1 with Common Parameters";
                        break;
                    }
                case "1.3.14.3.2.29":
                    {
                        newOid = "SHA1 with RSA signature";
                        break;
                    }
            }
            return newOid;
        }

        /// <summary>
        /// groupID is an index into listView.Groups, so the group must already be added. The row
        /// puts text in the first column and value in the second.
        /// </summary>
        private void AppendListViewItem(ListView listView,  string text, string value, int groupID)
        {
            var lvi = new ListViewItem(text);
            lvi.Group = listView.Groups[groupID];
            lvi.SubItems.Add(value);
            listView.Items.Add(lvi);
        }

        /// <summary>
        /// The dialog is modal, and the using block disposes the form once it closes, whatever the
        /// dialog result.
        /// </summary>
        public static void ShowTS(XElement signature)
        {
            using (var frm = new TSPreviewForm(signature))
            {
                frm.ShowDialog();
            }
        }

        private void btnCert_Click(object sender, EventArgs e)
        {
            try
            {
                // Queries the store again with the serial saved in Tag. Any exception here, for
                // instance when no token was loaded and Tag was never set, ends in the error
                // message below.
                var certs = CertificateHelper.FindCertificate((sender as Control).Tag.ToString());
                if (certs != null)
                {
                    // Only the first certificate returned is shown; the break stops the loop after
                    // it.
                    foreach (X509Certificate2 cert in certs.Values)
                    {
                        SecurityFormController.ShowCertificate(cert);
                        break;
                    }
                }
            }
            catch
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Nie można wyświetlić informacji o certyfikacie wystawcy znacznika czasu.",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
        }
    }
}
