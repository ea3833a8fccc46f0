#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationalStructureElementType", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
    public enum OrganizationalStructureElementType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Office = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Management = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cells = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Counsel = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Units = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        External = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Institutions = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Single = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Commissions = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unions = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CouncilBodies = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Committee = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrecinctCouncil = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParishCouncil = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Precincts = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Parishes = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParishMayor = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mayor = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BoardMembers = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BoardChairman = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BoardViceChairman = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonGovernmentalInstitutions = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExternalUsers = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CouncilChairman = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CouncilViceChairman = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Administrators = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cell = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Position = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Person = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Council = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unit = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Institution = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Board = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Commission = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Union = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CouncilBody = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Councillor = 110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Precinct = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Parish = 112,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BoardTerm = 113,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrecinctTerm = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParishTerm = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonGovernmentalInstitution = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Employee = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Jst = 118,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExternalUser = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GroupingElement = 120,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationalStructureType", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common.Enumerations")]
    public enum OrganizationalStructureType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MunicipalityTownMayorReferaty = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MunicipalityTownMayorDepartments = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MunicipalityMayorReferaty = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MunicipalityMayorDepartments = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MunicipalityPresidentReferaty = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MunicipalityPresidentDepartments = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        District = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PositionType", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common.Enumerations")]
    public enum PositionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        President = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VicePresident = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TownMayor = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ViceTownMayor = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mayor = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ViceMayor = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VillageMayor = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ViceVillageMayor = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Foreman = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ViceForeman = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manager = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ViceManager = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReferatManager = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReferatViceManager = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FacultyManager = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FacultyViceManager = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Director = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Worker = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BoardChairMan = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BoardViceChairMan = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BoardMember = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CouncilChairMan = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CouncilViceChairMan = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Councilor = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlonePosition = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Secretary = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Treasurer = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Solicitor = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DepartmentManager = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DepartmentViceManager = 30,
    }
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TerritorialType", Namespace="http://schemas.vendor.example/daldador/2012/09/18/")]
    public enum TerritorialType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voivodeship = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Commune = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        District = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 3,
    }
}

#pragma warning restore 1591
