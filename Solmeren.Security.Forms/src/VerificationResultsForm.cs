/*
 * Shows the outcome of a signature check in a modal window. At the top are an icon and a headline
 * chosen from the overall result and the count of valid signatures. Below them FillMessages turns
 * the markup of ResultText into one coloured row per line. The details rows from
 * SignatureDetailsInfo.LoadData go into groups, one per signature and type. Each details row keeps
 * its SignatureDetailsInfo in its Tag, so the certificate button can find the certificate of the
 * selected signature.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Security.Forms.Properties;
using Solmeren.Security.SBXML.Verification;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Shows the outcome of a signature check: an overall status, the colour-coded messages of each
    /// signature and reference, and the details of every signature grouped by signature and kind.
    /// </summary>
    public class VerificationResultsForm : XtraForm
    {
        private readonly SignaturesVerifyInfo resultInfo;
        private readonly ListView details = new ListView();

        public VerificationResultsForm(SignaturesVerifyInfo resultInfo)
        {
            this.resultInfo = resultInfo;
            Text = "Weryfikacja podpisów";
            Icon = Resources.XAdES;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(820, 640);

            // Valid signatures are counted separately from the overall result, so the partial
            // message can report, for example, 2 of 3 when one check fails.
            int valid = resultInfo.Signatures.Count(s => s.Result == VerifyResult.vrOk);
            var picture = new PictureBox { Location = new Point(12, 12), Size = new Size(62, 62), SizeMode = PictureBoxSizeMode.Zoom };
            var status = new LabelControl { Location = new Point(86, 30), AutoSize = true, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            // The overall result takes precedence; a file with no signatures has no valid ones and
            // lands in the failure branch.
            if (resultInfo.Result == VerifyResult.vrOk)
            {
                picture.Image = Resources.VerifySignatureStatus_Correct62;
                status.Text = "Wszystkie podpisy zostały zweryfikowane poprawnie.";
            }
            else if (valid > 0)
            {
                picture.Image = Resources.VerifySignatureStatus_Incomplette62;
                status.Text = string.Format("Poprawnie zweryfikowano {0} z {1} podpisów.", valid, resultInfo.Signatures.Count);
            }
            else
            {
                picture.Image = Resources.VerifySignatureStatus_Incorrect62;
                status.Text = "Weryfikacja podpisów zakończyła się niepowodzeniem.";
            }

            var messages = new ListView { Location = new Point(12, 86), Size = new Size(780, 170), View = View.Details, HeaderStyle = ColumnHeaderStyle.None, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            // One wide column without a header makes the list read as lines of text.
            messages.Columns.Add(string.Empty, 760);
            FillMessages(messages, resultInfo.ResultText);

            details.Location = new Point(12, 266);
            details.Size = new Size(780, 280);
            details.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            details.View = View.Details;
            details.FullRowSelect = true;
            details.ShowGroups = true;
            details.Columns.Add("Pole", 220);
            details.Columns.Add("Wartość", 540);
            foreach (var row in SignatureDetailsInfo.LoadData(resultInfo))
            {
                string groupName = string.Format("Podpis nr {0} - {1}", row.SignatureNumber, row.Type);
                // Groups are looked up by header text, so rows of the same signature and type
                // share a group in the order they first appear; Groups.Add returns the index of
                // the new group.
                var group = details.Groups.Cast<ListViewGroup>().FirstOrDefault(g => g.Header == groupName) ?? details.Groups[details.Groups.Add(new ListViewGroup(groupName, groupName))];
                // Line breaks in a value are shown as " | " so a multi-line value fits on one row,
                // and the Tag links the row back to its data for the certificate button.
                var item = new ListViewItem(new[] { row.Name, (row.Value ?? string.Empty).Replace("\r\n", " | ") }, group) { Tag = row };
                details.Items.Add(item);
            }

            var btnCertificate = new SimpleButton { Text = "Certyfikat", Location = new Point(12, 560), Size = new Size(110, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnCertificate.Click += btnCertificate_Click;
            var btnClose = new SimpleButton { Text = "Zamknij", Location = new Point(692, 560), Size = new Size(100, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK };
            AcceptButton = btnClose;
            Controls.AddRange(new Control[] { picture, status, messages, details, btnCertificate, btnClose });
        }

        /// <summary>
        /// Shows the certificate of the signature whose row is selected, or of the first signature.
        /// </summary>
        private void btnCertificate_Click(object sender, EventArgs e)
        {
            // Falls back to the first row when nothing is selected; with no rows nothing is shown.
            var row = details.SelectedItems.Count > 0 ? (SignatureDetailsInfo)details.SelectedItems[0].Tag
                : details.Items.Count > 0 ? (SignatureDetailsInfo)details.Items[0].Tag : null;
            var certificate = row == null ? null : row.GetCertificate(resultInfo, row.SignatureNumber);
            // A certificate with an empty signature value is the placeholder of a signature whose
            // certificate was never read, so it is not shown.
            if (certificate != null && certificate.Signature.Length > 0)
            {
                CertDetailsForm.ShowCertificate(certificate);
            }
        }

        /// <summary>
        /// Lists the result text, whose markup is &lt;b&gt;, &lt;br&gt; and &lt;color=name&gt;, one line
        /// per row, in bold and colour.
        /// </summary>
        internal static void FillMessages(ListView box, string markup)
        {
            // Colour and bold persist across rows until the matching closing tag, and a row's font
            // is fixed when the row is created.
            Color color = SystemColors.WindowText;
            bool bold = false;
            ListViewItem line = null;
            // The pattern matches a tag with an optional slash and "=value", a run of text, or a
            // lone "<", so stray angle brackets come out as text and nothing is dropped.
            foreach (Match m in Regex.Matches(markup ?? string.Empty, @"<(/?)(\w+)(?:=(\w+))?>|[^<]+|<"))
            {
                // Only tags fill group 2; plain text starts a row if none is open. For
                // "<b>Sig</b><br> - <color=red>bad</color>" the first row is "Sig" in bold and the
                // second is " - bad" in red, regular weight.
                if (!m.Groups[2].Success)
                {
                    if (line == null)
                    {
                        line = box.Items.Add(string.Empty);
                        line.Font = new Font(box.Font, bold ? FontStyle.Bold : FontStyle.Regular);
                    }
                    // A row takes the colour of its coloured part (the " - " before it has none).
                    if (color != SystemColors.WindowText)
                        line.ForeColor = color;
                    line.Text += m.Value;
                }
                else if (m.Groups[2].Value == "br")
                    line = null;
                else if (m.Groups[2].Value == "b")
                    bold = m.Groups[1].Value.Length == 0;
                else if (m.Groups[2].Value == "color")
                    color = m.Groups[1].Value.Length == 0 ? Color.FromName(m.Groups[3].Value) : SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Modal, and the form is disposed as soon as it closes.
        /// </summary>
        public static void ShowResult(SignaturesVerifyInfo resultInfo)
        {
            using (var form = new VerificationResultsForm(resultInfo))
            {
                form.ShowDialog();
            }
        }
    }
}
