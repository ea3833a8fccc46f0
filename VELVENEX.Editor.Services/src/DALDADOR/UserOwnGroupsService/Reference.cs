#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.UserOwnGroupsService {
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

#pragma warning restore 1591
