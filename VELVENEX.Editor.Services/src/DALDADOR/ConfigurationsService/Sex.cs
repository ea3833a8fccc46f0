namespace VELVENEX.Editor.Services.DALDADOR.ConfigurationsService {
using System.Runtime.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="Sex", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Model.Enumerations")]
public enum Sex : int {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NotDefined = -1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Women = 0,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Men = 1,
}
}
