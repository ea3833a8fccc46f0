/*
 * Declares read-only contracts for an institution's configuration data and its postal addresses,
 * together with the enumeration of address kinds. Each address states its kind through
 * InstitutionAddressType, and an institution may hold several addresses.
 */
namespace VELVENEX.Configuration.ConfigFileElements {
    
    
    public interface IInstitutionAddress {
        
        InstitutionAddressType AddressType { get; }
        
        string BuildingNumber { get; }
        
        string CountryCode { get; }
        
        string FlatNumber { get; }
        
        string Post { get; }
        
        string PostBoxNumber { get; }
        
        string StreetSymbol { get; }
        
        string Voivodeship { get; }
        
        string Street { get; }
        
        string Country { get; }
        
        string District { get; }
        
        string PostCode { get; }
        
        string City { get; }
    }

    public interface IInstitutionData {
        
        /// <summary>
        /// The property has no setter, but the List type it returns permits Add and Remove; whether
        /// that changes the institution depends on the implementer.
        /// </summary>
        System.Collections.Generic.List<IInstitutionAddress> Addresses { get; }
        
        string Email { get; }
        
        int InstitutionId { get; }
        
        string InstitutionName { get; }
        
        bool IsMain { get; }
        
        string Name { get; }
        
        string NameGenitive { get; }
        
        string Regon { get; }
        
        string TaxId { get; }
    }
}

namespace VELVENEX.Configuration.ConfigFileElements {
    
    
    /// <summary>
    /// Members have implicit values, so Correspondence is 0 and is the default; Invalid is an
    /// ordinary member with value 3.
    /// </summary>
    public enum InstitutionAddressType {
        
        Correspondence,
        
        General,
        
        Home,
        
        Invalid,
    }
}
