namespace VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KeywordType", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Model.Enumerations")]
    public enum KeywordType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Regular = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Refrence = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActAccessibility", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActCollectionContent", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
    public enum LegalActCollectionContent : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normative = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LegalBase = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActCollectionType", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
    public enum LegalActCollectionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Regular = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Project = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActStatus", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActsSearchMode", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.BusinessLogic.Enumerations")]
    public enum LegalActsSearchMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Advanced = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AmendmentBase = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BaseLegalAct = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TermType", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
    public enum TermType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CouncilSession = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BoardSession = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DietSession = 2,
    }
}
