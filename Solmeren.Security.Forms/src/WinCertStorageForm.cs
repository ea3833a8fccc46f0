/*
 * Lets the user choose a signing certificate. The list is filled from the current user's personal
 * store and can be extended from a .pfx or .p12 file. The buttons keep the rule that the dialog
 * closes with OK only while a row is selected, which the static helpers rely on. GetSettings also
 * shows the signer's role, place and signature-form fields, and turns the choice into
 * SignSettings. ChooseCertificate shows the list alone and returns a .NET certificate. In
 * qualified-only mode, AddCertificate rejects any certificate without the qualified statements
 * extension, both from the store and from files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SBX509;
using Solmeren.Security.Forms.Properties;
using Solmeren.Security.SBXML.Signing;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Lets the user pick a signing certificate with a private key from the personal certificate
    /// store or from a .pfx/.p12 file, and fill in the signer's role, place and signature form.
    /// </summary>
    public class WinCertStorageForm : XtraForm
    {
        /// <summary>The qualified certificate statements extension (RFC 3739).</summary>
        private const string QC_STATEMENTS_OID = "1.3.6.1.5.5.7.1.3";

        private readonly bool qualifiedOnly;
        private readonly ListView list = new ListView();
        private readonly TextBox signerRole = new TextBox();
        private readonly TextBox city = new TextBox();
        private readonly ComboBox xadesType = new ComboBox();

        public WinCertStorageForm(bool qualifiedOnly, bool withSignatureData)
        {
            this.qualifiedOnly = qualifiedOnly;
            Text = "Wybór certyfikatu";
            Icon = Resources.XAdES;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(760, withSignatureData ? 470 : 380);

            list.Location = new Point(12, 12);
            list.Size = new Size(720, 280);
            list.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            // Column headers come from the DisplayName of each non-image WinCertStorageItem
            // property, falling back to the property name; AddCertificate fills cells in a fixed
            // order, so the two must stay in step.
            foreach (var property in typeof(WinCertStorageItem).GetProperties())
            {
                var name = (System.ComponentModel.DisplayNameAttribute)Attribute.GetCustomAttribute(property, typeof(System.ComponentModel.DisplayNameAttribute));
                if (property.PropertyType != typeof(Image))
                    list.Columns.Add(name == null ? property.Name : name.DisplayName, property.Name == "Qualified" ? 95 : 150);
            }
            // Double-clicking a row opens the certificate details, like the Pokaż button.
            list.DoubleClick += (s, e) => ShowSelectedCertificate();

            // The buttons sit at y + 8; the signature-data fields push them down by 70, matching
            // the taller window.
            int y = 300;
            var controls = new List<Control> { list };
            if (withSignatureData)
            {
                controls.Add(new LabelControl { Text = "Stanowisko / funkcja:", Location = new Point(12, y + 4), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left });
                signerRole.SetBounds(160, y, 250, 22);
                controls.Add(new LabelControl { Text = "Miejscowość:", Location = new Point(430, y + 4), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left });
                city.SetBounds(530, y, 200, 22);
                controls.Add(new LabelControl { Text = "Forma podpisu:", Location = new Point(12, y + 34), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left });
                xadesType.SetBounds(160, y + 30, 150, 22);
                xadesType.DropDownStyle = ComboBoxStyle.DropDownList;
                // The index order matters: GetSettings reads index 1 as XAdES-T and anything else
                // as BES.
                xadesType.Items.AddRange(new object[] { XadesType.BES.GetDescription(), XadesType.T.GetDescription() });
                xadesType.SelectedIndex = 0;
                foreach (Control c in new Control[] { signerRole, city, xadesType })
                {
                    c.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                    controls.Add(c);
                }
                y += 70;
            }

            var btnFile = new SimpleButton { Text = "Z pliku...", Location = new Point(12, y + 8), Size = new Size(100, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnFile.Click += (s, e) => LoadFromFile();
            var btnShow = new SimpleButton { Text = "Pokaż", Location = new Point(120, y + 8), Size = new Size(100, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Image = Resources.Lupka };
            btnShow.Click += (s, e) => ShowSelectedCertificate();
            var btnOk = new SimpleButton { Text = "Podpisz", Location = new Point(524, y + 8), Size = new Size(100, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // OK is set only while a row is selected, so a dialog that closes with OK always has a
            // SelectedCertificate.
            btnOk.Click += (s, e) =>
            {
                if (SelectedCertificate != null)
                    DialogResult = DialogResult.OK;
            };
            var btnCancel = new SimpleButton { Text = "Anuluj", Location = new Point(632, y + 8), Size = new Size(100, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            if (!withSignatureData)
                btnOk.Text = "Wybierz";
            CancelButton = btnCancel;
            controls.AddRange(new Control[] { btnFile, btnShow, btnOk, btnCancel });
            Controls.AddRange(controls.ToArray());

            LoadStore();
        }

        public TElX509Certificate SelectedCertificate
        {
            // Builds the certificate from the selected row's item on each read; null when nothing
            // is selected.
            get { return list.SelectedItems.Count == 0 ? null : ((WinCertStorageItem)list.SelectedItems[0].Tag).GetCertificate(); }
        }

        /// <summary>
        /// Certificates of the current user's personal store that hold a private key.
        /// </summary>
        private void LoadStore()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                // Opened read-only, so listing never changes the store.
                store.Open(OpenFlags.ReadOnly);
                foreach (var cert in store.Certificates)
                {
                    // Only certificates with a private key can sign, so the rest are not listed.
                    if (cert.HasPrivateKey)
                        AddCertificate(cert);
                }
            }
            catch (CryptographicException)
            {
                // A store that cannot be opened lists nothing; a file can still be chosen.
            }
            finally
            {
                // Close runs even when Open threw, and the store is released on every path.
                store.Close();
            }
        }

        /// <summary>
        /// Adds a row for the certificate; when only qualified certificates are allowed, any other
        /// certificate is left out and false is returned.
        /// </summary>
        public bool AddCertificate(X509Certificate2 cert)
        {
            // A certificate counts as qualified when it carries the QC statements extension; the
            // extension's content is not checked.
            bool qualified = cert.Extensions[QC_STATEMENTS_OID] != null;
            if (qualifiedOnly && !qualified)
                return false;
            // The item returned by the chained AddCertificate call is the one stored in the row's
            // Tag and read by SelectedCertificate.
            var item = new WinCertStorageItem
            {
                IssuerTo = cert.GetNameInfo(X509NameType.SimpleName, false),
                IssuerBy = cert.GetNameInfo(X509NameType.SimpleName, true),
                SerialNumber = cert.SerialNumber,
                ValidTo = cert.NotAfter,
                Qualified = qualified,
            }.AddCertificate(new TElX509Certificate(cert));
            var row = list.Items.Add(new ListViewItem(new[] { item.IssuerTo, item.IssuerBy, item.SerialNumber, item.ValidTo.ToShortDateString(), qualified ? "Tak" : "Nie" }) { Tag = item });
            // Each added row becomes the selection, so after loading the last certificate added is
            // preselected, and after loading from a file it is the certificate from that file.
            list.SelectedItems.Clear();
            row.Selected = true;
            return true;
        }

        private void LoadFromFile()
        {
            using (var dialog = new OpenFileDialog { Filter = "Certyfikat z kluczem prywatnym (*.pfx;*.p12)|*.pfx;*.p12|Wszystkie pliki (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // A null password means the password dialog was cancelled; an empty password is
                // passed on as a real password.
                string password = AskPassword();
                if (password == null)
                    return;
                try
                {
                    // A wrong password or an unreadable file throws CryptographicException, which
                    // is reported below.
                    var cert = new X509Certificate2(dialog.FileName, password, X509KeyStorageFlags.Exportable);
                    if (!cert.HasPrivateKey)
                        XtraMessageBox.Show(this, "Plik nie zawiera klucza prywatnego.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else if (!AddCertificate(cert))
                        XtraMessageBox.Show(this, "Certyfikat nie jest certyfikatem kwalifikowanym.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (CryptographicException ex)
                {
                    XtraMessageBox.Show(this, "Nie można odczytać certyfikatu.\r\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private string AskPassword()
        {
            using (var form = new XtraForm { Text = "Hasło do pliku certyfikatu", Size = new Size(340, 130), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false })
            {
                var box = new TextBox { Location = new Point(12, 14), Size = new Size(300, 22), UseSystemPasswordChar = true };
                var ok = new SimpleButton { Text = "OK", Location = new Point(130, 50), Size = new Size(85, 25), DialogResult = DialogResult.OK };
                var cancel = new SimpleButton { Text = "Anuluj", Location = new Point(227, 50), Size = new Size(85, 25), DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Returns the typed text, possibly empty, on OK and null on cancel, so callers can
                // tell the two apart.
                return form.ShowDialog(this) == DialogResult.OK ? box.Text : null;
            }
        }

        private void ShowSelectedCertificate()
        {
            if (SelectedCertificate != null)
                CertDetailsForm.ShowCertificate(SelectedCertificate);
        }

        /// <summary>
        /// Null when the user cancels. The counter-sign option decides whether number and date stay
        /// out of the signature.
        /// </summary>
        public static SignSettings GetSettings(bool qualifiedOnly, CounterSignOption couterSign, DateTime documentDate)
        {
            using (var form = new WinCertStorageForm(qualifiedOnly, true))
            {
                // Cancelling or closing the window returns null, which callers treat as the user
                // declining to sign.
                if (form.ShowDialog() != DialogResult.OK)
                    return null;
                return new SignSettings(documentDate)
                {
                    Certificate = form.SelectedCertificate,
                    QualifiedOnly = qualifiedOnly,
                    FirstCounterSignOption = couterSign,
                    CounterSignedOption = couterSign == CounterSignOption.ToFirstSignCounterSign,
                    SignerRole = form.signerRole.Text.Trim(),
                    City = form.city.Text.Trim(),
                    XAdESType = form.xadesType.SelectedIndex == 1 ? XadesType.T : XadesType.BES,
                };
            }
        }

        public static X509Certificate2 ChooseCertificate()
        {
            using (var form = new WinCertStorageForm(false, false))
            {
                // This list has no qualified filter and no signature-data fields.
                return form.ShowDialog() == DialogResult.OK ? form.SelectedCertificate.ToX509Certificate2(true) : null;
            }
        }

        /// <summary>
        /// The certificate with this serial number (hex) from the current user's personal store;
        /// null when there is none.
        /// </summary>
        public static TElX509Certificate GetCertificateBySerialNumber(string serialNumber)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                // The serial is matched as a hex string; validOnly false also finds expired
                // certificates, and a null serial searches for the empty string.
                var found = store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber ?? string.Empty, false);
                // When several certificates share the serial number, the first found is returned.
                return found.Count == 0 ? null : new TElX509Certificate(found[0]);
            }
            finally
            {
                // Unlike LoadStore, a store that cannot be opened throws from here instead of
                // yielding nothing.
                store.Close();
            }
        }
    }
}
