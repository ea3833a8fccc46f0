namespace VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService
{
    /// <summary>
    /// Represents the Local territorial unit to work with Polish Legal Acts.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JSTType", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common.Enumerations")]
    public enum JSTType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Parish = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TownAndCommune = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Municipality = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DistrictTown = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        District = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Province = 5,
    }
    
    /// <summary>
    /// Represents roles for collections.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CollectionsRole", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common.Enumerations")]
    public enum CollectionsRole : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Read = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Edit = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Add = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Remove = 4,
    }
    
    /// <summary>
    /// Represents roles for legal acts.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActRole", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common.Enumerations")]
    public enum LegalActRole : int
    {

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
}
