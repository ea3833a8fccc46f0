using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.JournalPackages.Position
{
    /// <summary>
    /// Eksportujaca Instytucja w metryce Aktu Prawnego
    /// </summary>
    public class PositionInstitution
    {
        /// <summary>
        /// Element and attribute names are matched exactly and with case, including the capitalised
        /// "Instytucja" and "Name".
        /// </summary>
        private const string INSTITUTION = "Instytucja";
        private const string FLAT_NUMBER = "numer-lokalu";
        private const string BUILDING_NUMBER = "numer-budynku";
        private const string CITY = "miejscowosc";
        private const string COMMUNITY = "gmina";
        private const string DISTRICT = "powiat";
        private const string VOIVODESHIP = "wojewodztwo";
        private const string POSTCODE = "kod-pocztowy";
        private const string STREET_PREFIX = "ulica-prefiks";
        private const string STREET_NAME = "ulica-nazwa";
        private const string POST = "poczta";
        private const string TAXPAYER_NUMBER = "nip";
        private const string NAME = "Name";
        private const string ID = "id";
        private const string EMAIL = "email";

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id { get; private set; }
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        public string Email { get; private set; }
        /// <summary>
        /// Gets the community.
        /// </summary>
        /// <value>The community.</value>
        public string Community { get; private set; }
        /// <summary>
        /// Gets the district.
        /// </summary>
        /// <value>The district.</value>
        public string District { get; private set; }
        /// <summary>
        /// Gets the voivodeship.
        /// </summary>
        /// <value>The voivodeship.</value>
        public string Voivodeship { get; private set; }
        /// <summary>
        /// Gets the appartment no.
        /// </summary>
        /// <value>The appartment no.</value>
        public string AppartmentNo { get; private set; }
        /// <summary>
        /// Gets the building no.
        /// </summary>
        /// <value>The building no.</value>
        public string BuildingNo { get; private set; }
        /// <summary>
        /// Gets the name of the street.
        /// </summary>
        /// <value>The name of the street.</value>
        public string StreetName { get; private set; }
        /// <summary>
        /// Gets the street prefix.
        /// </summary>
        /// <value>The street prefix.</value>
        public string StreetPrefix { get; private set; }
        /// <summary>
        /// Gets the city.
        /// </summary>
        /// <value>The city.</value>
        public string City { get; private set; }
        /// <summary>
        /// Gets the post.
        /// </summary>
        /// <value>The post.</value>
        public string Post { get; private set; }
        /// <summary>
        /// Gets the zip.
        /// </summary>
        /// <value>The zip.</value>
        public string Zip { get; private set; }
        /// <summary>
        /// Gets the taxpayer number.
        /// </summary>
        /// <value>The taxpayer number.</value>
        public string TaxpayerNumber { get; private set; }
        /// <summary>
        /// Gets or sets the name of the institution.
        /// </summary>
        /// <value>The name of the institution.</value>
        public string Name { get; private set; }

        /// <summary>
        /// With no "Instytucja" element every property stays null.
        /// </summary>
        public PositionInstitution(XElement metadata)
        {
            var parts = from xe in metadata.Elements()
                        where xe.Name.LocalName == INSTITUTION
                        select xe;
            if (parts.Count() > 0)
            {
                // Only the first matching element is read; each missing attribute is handled by
                // the Value() extension.
                var part = parts.First();
                this.AppartmentNo = part.Attribute(FLAT_NUMBER).Value();
                this.BuildingNo = part.Attribute(BUILDING_NUMBER).Value();
                this.City = part.Attribute(CITY).Value();
                this.Community = part.Attribute(COMMUNITY).Value();
                this.District = part.Attribute(DISTRICT).Value();
                this.Voivodeship = part.Attribute(VOIVODESHIP).Value();
                this.Zip = part.Attribute(POSTCODE).Value();
                this.StreetPrefix = part.Attribute(STREET_PREFIX).Value();
                this.StreetName = part.Attribute(STREET_NAME).Value();
                this.Post = part.Attribute(POST).Value();
                this.TaxpayerNumber = part.Attribute(TAXPAYER_NUMBER).Value();
                this.Name = part.Attribute(NAME).Value();
                this.Id = part.Attribute(ID).Value();
                this.Email = part.Attribute(EMAIL).Value();
            }
        }
    }
}
