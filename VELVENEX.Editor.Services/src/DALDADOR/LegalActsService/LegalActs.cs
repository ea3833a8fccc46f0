namespace VELVENEX.Editor.Services.DALDADOR.LegalActsService {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Dostępność aktów własnych
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActAccessibility ", Namespace="http://schema.cyvera.pl/daldador/2012/09/18/")]
    public enum LegalActAccessibility : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Public = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Internal = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Private = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Owner = 30,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActRole", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common.Enumerations")]
    public enum LegalActRole : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Metric = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Body = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Edit = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Remove = 4,
    }
    
    /// <summary>
    /// Statusy aktów własnych
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActStatus ", Namespace="http://schema.cyvera.pl/daldador/2012/09/18/")]
    public enum LegalActStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Project = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Valid = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotValid = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Awaiting = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Published = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Executed = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Terminated = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidNotPublished = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotValidAwaiting = 8,
    }
}
