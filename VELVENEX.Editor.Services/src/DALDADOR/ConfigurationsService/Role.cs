namespace VELVENEX.Editor.Services.DALDADOR.ConfigurationsService {
using System.Runtime.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="Role", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common.Enumerations")]
public enum Role : int {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    None = -1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Observer = 0,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ExternalUser = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    InternalUser = 2,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Meritoric = 3,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Signer = 4,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Legislator = 5,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    MeritoricAdmin = 6,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    InstitutionAdmin = 7,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    SuperAdmin = 999,
}
}
