/*
 * Builds a read-only dialog that lists the digital signatures of an XML document, one tab per
 * signature. The XElement constructor hands the document to DigitalSignatures, walks its
 * DigitalSignatureCollection and, for each entry, adds a tab page with a bottom button panel and a
 * grouped ListView of subject, issuer, signing time and scope. Each button carries what it needs
 * in its Tag, either the certificate or the signature element, so the shared click handlers read
 * Tag back and pass it to SecurityFormController, DigitalSignaturePreviewForm or TSPreviewForm.
 * Subject and issuer keys pass through translateKey to get readable labels.
 */
using System;
using Solmeren.Security;
using System.Windows.Forms;
using DevExpress.XtraTab;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Solmeren.Security.Forms.SignatureInfos;

namespace Solmeren.Security.Forms.SignatureInfos
{
    public partial class DigitalSignaturesListForm : XtraForm
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public DigitalSignaturesListForm()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the placeholder caption the designer
            // assigns.
            this.Text = "Lista podpisów";
            this.Icon = Solmeren.Security.Forms.Properties.Resources.XAdES;
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        public DigitalSignaturesListForm(XElement document)
            : this()
        {
            // All reading from DigitalSignatures happens inside this block, and the object is
            // disposed when the loop ends; tabs and button Tags keep only the values taken from
            // each signature.
            using (var ds = new DigitalSignatures(document))
            {
                // A one-based counter that numbers the tab captions and picks the icon; for
                // example, the second signature gets the caption " 2) " followed by its subject
                // CN.
                int index = 1;
                foreach (var d in ds.DigitalSignatureCollection)
                {
                    XtraTabPage tp = TabControl.TabPages.Add();
                    tp.Text = string.Format(" {0}) {1}", index, d.CnSubjectName);
                    // The first signature's tab shows image 0 of the designer's image collection,
                    // and every later tab shows image 1.
                    tp.ImageIndex = index == 1 ? 0 : 1;
                    DevExpress.XtraEditors.PanelControl panel = new PanelControl();
                    panel.Height = 35;
                    panel.Dock = DockStyle.Bottom;
                    panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    DevExpress.XtraEditors.SimpleButton btnShowCert = new SimpleButton();
                    btnShowCert.Text = "Szczegóły certyfikatu";
                    // Tag carries the certificate so btnShowCert_Click can recover it from the
                    // sender without a per-tab field.
                    btnShowCert.Tag = d.Certificate;
                    btnShowCert.Click += new EventHandler(btnShowCert_Click);
                    btnShowCert.Width = 150;
                    btnShowCert.Location = new System.Drawing.Point(10, 5);
                    panel.Controls.Add(btnShowCert);
                    DevExpress.XtraEditors.SimpleButton btnShowSignature = new SimpleButton();
                    btnShowSignature.Text = "Pokaż sygnaturę";
                    btnShowSignature.Tag = d.DSSignatureElement;
                    btnShowSignature.Click += new EventHandler(btnShowSignature_Click);
                    btnShowSignature.Width = 150;
                    btnShowSignature.Location = new System.Drawing.Point(170, 5);
                    panel.Controls.Add(btnShowSignature);
                    DevExpress.XtraEditors.SimpleButton btnShowTS = new SimpleButton();
                    btnShowTS.Text = "Pokaż znacznik czasu";
                    // This is the same element the signature button gets; TSPreviewForm searches
                    // its descendants for the encapsulated time stamp itself.
                    btnShowTS.Tag = d.DSSignatureElement;
                    btnShowTS.Click += new EventHandler(btnShowTS_Click);
                    btnShowTS.Width = 150;
                    btnShowTS.Location = new System.Drawing.Point(330, 5);
                    panel.Controls.Add(btnShowTS);
                    // The panel is docked to the bottom of the page, and the list built next is
                    // sized to fill the rest.
                    tp.Controls.Add(panel);

                    ListView lv = new ListView();
                    lv.View = View.Details;
                    lv.ShowGroups = true;
                    lv.FullRowSelect = true;
                    lv.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                    lv.Width = tp.Width;
                    // The height leaves room for the 35-pixel panel, and the four-side anchor
                    // keeps the list resizing with the page afterwards.
                    lv.Height = tp.Height - panel.Height;
                    lv.BorderStyle = BorderStyle.None;
                    lv.Columns.Add("ID", 100);
                    lv.Columns.Add("Wartość", 400);
                    // Groups.Add returns the new group's index, which the loops below use to look
                    // the group up for each item.
                    var groupSubject = lv.Groups.Add(new ListViewGroup("Wystawiony dla", HorizontalAlignment.Left));
                    foreach (KeyValuePair<string, string> kv in d.X509SubjectName)
                    {
                        // Keys and values are trimmed before translation, so a key such as " CN"
                        // still matches its case.
                        var lvi = lv.Items.Add(translateKey(kv.Key.Trim()));
                        lvi.SubItems.Add(kv.Value.Trim());
                        lvi.Group = lv.Groups[groupSubject];
                    }
                    var groupIssuer = lv.Groups.Add(new ListViewGroup("Wystawiony przez", HorizontalAlignment.Left));
                    foreach (KeyValuePair<string, string> kv in d.X509IssuerName)
                    {
                        var lvi = lv.Items.Add(translateKey(kv.Key.Trim()));
                        lvi.SubItems.Add(kv.Value.Trim());
                        lvi.Group = lv.Groups[groupIssuer];
                    }
                    var groupOther = lv.Groups.Add(new ListViewGroup("Inne", HorizontalAlignment.Left));
                    var lviSigningDate = lv.Items.Add("Data podpisania");
                    // SigningTime is formatted as it is, with a "UTC" suffix added; no time-zone
                    // conversion happens here.
                    lviSigningDate.SubItems.Add(string.Format("{0} {1} UTC", d.SigningTime.ToShortDateString(), d.SigningTime.ToShortTimeString()));
                    lviSigningDate.Group = lv.Groups[groupOther];
                    var lviScope = lv.Items.Add("Zakres podpisu");
                    // When WithoutDateAndNumber is true the partial-scope label is shown, and when
                    // it is false the whole-document label is shown.
                    lviScope.SubItems.Add(d.WithoutDateAndNumber ? "Bez daty i numeru aktu prawnego" : "Cały dokument");
                    lviScope.Group = lv.Groups[groupOther];
                    tp.Controls.Add(lv);
                    index++;
                }
            }
        }

        void btnShowTS_Click(object sender, EventArgs e)
        {
            // Tag was set to the signature element when the tab was built; TSPreviewForm treats a
            // null element as nothing to show and opens with an empty list.
            var signature = (sender as DevExpress.XtraEditors.SimpleButton).Tag as XElement;
            Solmeren.Security.Forms.SignatureInfos.TSPreviewForm.ShowTS(signature);
        }

        void btnShowSignature_Click(object sender, EventArgs e)
        {
            var signature = (sender as DevExpress.XtraEditors.SimpleButton).Tag as XElement;
            Solmeren.Security.Forms.SignatureInfos.DigitalSignaturePreviewForm.ShowSignature(signature);
        }

        void btnShowCert_Click(object sender, EventArgs e)
        {
            // The as casts yield null when Tag is not a certificate, and then no dialog is opened.
            var cert = (sender as DevExpress.XtraEditors.SimpleButton).Tag as X509Certificate2;
            if (cert != null)
            {
                SecurityFormController.ShowCertificate(cert);
            }
        }

        private string translateKey(string keyName)
        {
            string newName = keyName;
            switch (keyName)
            {
                case "CN":
                    {
                        newName = "Nazwa";
                        break;
                    }
                case "C":
                    {
                        newName = "Kod kraju";
                        break;
                    }
                case "ST":
                    {
                        newName = "Województwo";
                        break;
                    }
                case "L":
                    {
                        newName = "Miejscowość";
                        break;
                    }
                case "SERIALNUMBER":
                    {
                        newName = "Identyfikator";
                        break;
                    }
                case "O":
                    {
                        newName = "Organizacja";
                        break;
                    }
                case "SURNAME":
                    {
                        newName = "Nazwisko";
                        break;
                    }
                case "GIVENNAME":
                    {
                        newName = "Imię";
                        break;
                    }
                case "2.5.4.4":
                    {
                        newName = "Nazwisko";
                        break;
                    }
                case "2.5.4.42":
                    {
                        newName = "Imiona";
                        break;
                    }
                case "2.5.4.5":
                    {
                        newName = "Identyfikator";
                        break;
                    }
                case "2.5.4.16":
                    {
                        newName = "Adres";
                        break;
                    }
            }
            return newName;
        }
    }
}
