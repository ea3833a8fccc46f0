/*
 * Holds the values a licence order printout needs: the ordering institution and its address, the
 * contact person, and the ordered product with licence count, prices and a description. It is a
 * plain settable holder with no checks, so any string may be null.
 */
namespace VELVENEX.UI.Reports {
    /// <summary>
    /// What a licence order form prints: the ordering institution, the person ordering and the
    /// order itself (written from OrderReport's reads).
    /// </summary>
    public class OrderReportData {
        public string InstitutionName { get; set; }
        public string Regon { get; set; }
        public string TaxID { get; set; }
        public string CustomerName { get; set; }
        public string Street { get; set; }
        public string BuildingNumber { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Commune { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Function { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string ApplicationType { get; set; }
        public int LicenseCount { get; set; }
        /// <summary>
        /// Prices are decimal, so amounts keep exact decimal fractions.
        /// </summary>
        public decimal PriceNetto { get; set; }
        public decimal PriceGross { get; set; }
        public string Description { get; set; }
    }
}
