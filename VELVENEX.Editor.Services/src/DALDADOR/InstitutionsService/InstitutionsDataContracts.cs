// Data contracts of the institutions service: their generated half is in no file, so they are written
// here with the members that the clients and callers read and set.
namespace VELVENEX.Editor.Services.DALDADOR.InstitutionsService
{
    using Solmeren.Common.Enumerations;

    public class Institution
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public TerritorialDistrictType Type { get; set; }
        public string TaxpayerId { get; set; }
        public string Regon { get; set; }
        public string StreetSymbol { get; set; }
        public string Street { get; set; }
        public string BuildingNo { get; set; }
        public string FlatNo { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string Voivodeship { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string Phone { get; set; }
        public string Www { get; set; }
        public string Bip { get; set; }
        public byte[] LogoImage { get; set; }
    }
    public class Institution1 { }
    public class InstitutionSettings { }
    public class InstitutionNotifyMail
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public bool NotifyUsers { get; set; }
    }
    public class UserCommon { }
}
