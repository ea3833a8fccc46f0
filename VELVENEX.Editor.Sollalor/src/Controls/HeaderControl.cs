/*
 * Builds a fixed-height strip showing an institution's logo on the left, with its name, first
 * address and contact line beside it. Everything is filled once in the constructor from the
 * Institution object passed in. Parts that are null or empty are dropped before joining, so no
 * stray separators appear. The logo is decoded only when bytes are present.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace VELVENEX.Editor.Sollalor.Controls
{
    /// <summary>
    /// The institution header of the Sollalor module's windows (in no file of the first commit; the
    /// older windows name it SollalorHeaderControl): the institution's logo, name, address and contacts.
    /// </summary>
    internal class HeaderControl : XtraUserControl
    {
        private readonly PictureBox picLogo;
        private readonly LabelControl lblName;
        private readonly LabelControl lblAddress;
        private readonly LabelControl lblContacts;

        public HeaderControl(Institution institution)
        {
            picLogo = new PictureBox { Location = new Point(8, 8), Size = new Size(80, 80), SizeMode = PictureBoxSizeMode.Zoom };
            lblName = new LabelControl { Location = new Point(100, 10), AutoSize = true };
            lblName.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            lblAddress = new LabelControl { Location = new Point(100, 42), AutoSize = true };
            lblContacts = new LabelControl { Location = new Point(100, 62), AutoSize = true, ForeColor = Color.DimGray };
            Controls.AddRange(new Control[] { picLogo, lblName, lblAddress, lblContacts });
            Height = 96;

            lblName.Text = institution.Name;
            // Only the first address is shown; if Addresses is null or empty, the address label
            // stays blank.
            var address = institution.Addresses == null ? null : institution.Addresses.FirstOrDefault();
            if (address != null)
            {
                // Example: street Długa, building 5 and flat 3 give the symbol's enum name with a
                // dot, then "Długa 5/3"; with StreetSymbol.none and no flat this becomes just
                // "Długa 5".
                string street = string.Join(" ", new[] { address.StreetSymbol == StreetSymbol.none ? null : address.StreetSymbol + ".", address.StreetName,
                    string.IsNullOrEmpty(address.FlatNo) ? address.BuildingNo : address.BuildingNo + "/" + address.FlatNo }.Where(x => !string.IsNullOrEmpty(x)));
                // Trim removes the space left when the post code or the city is missing; if both
                // are missing, the empty result is filtered out like any other empty part.
                lblAddress.Text = string.Join(", ", new[] { street, (address.PostCode + " " + address.City).Trim(), address.Voivodeship }.Where(x => !string.IsNullOrEmpty(x)));
            }
            // A null Contacts is treated as an empty array; the BIP address is appended as the
            // last item, and the items are separated by three spaces.
            lblContacts.Text = string.Join("   ", (institution.Contacts ?? new Contact[0]).Select(x => x.ContactData)
                .Concat(new[] { institution.BIPUrl }).Where(x => !string.IsNullOrEmpty(x)));
            if (institution.LogoBytes != null && institution.LogoBytes.Length > 0)
            {
                // The decoded image is copied into a new Bitmap because an Image loaded from a
                // stream needs that stream to stay open; the copy remains valid after the stream
                // is disposed.
                using (var stream = new MemoryStream(institution.LogoBytes))
                    picLogo.Image = new Bitmap(Image.FromStream(stream));
            }
        }
    }
}
