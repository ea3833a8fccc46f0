using System.Runtime.Serialization;

namespace DALDADOR.Common
{
    /// <summary>
    /// Dostępność aktu prawnego. The service contracts of VELVENEX.Editor.Services carry the same
    /// values under this data contract name.
    /// </summary>
    [DataContract(Name = "LegalActAccessibility", Namespace = "http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
    public enum LegalActAccessibility
    {
        [EnumMember] Public = 0,
        [EnumMember] Internal = 10,
        [EnumMember] Private = 20,
        [EnumMember] Owner = 30
    }

    /// <summary>
    /// Status aktu prawnego w systemie SOLLALOR.
    /// </summary>
    [DataContract(Name = "LegalActStatus", Namespace = "http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
    public enum LegalActStatus
    {
        [EnumMember] None = -1,
        [EnumMember] Project = 0,
        [EnumMember] Valid = 1,
        [EnumMember] NotValid = 2,
        [EnumMember] Awaiting = 3,
        [EnumMember] Published = 4
    }

    /// <summary>
    /// Rodzaj posiedzenia (sesja rady, posiedzenie zarządu, sesja sejmiku).
    /// </summary>
    [DataContract(Name = "TermType", Namespace = "http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
    public enum TermType
    {
        [EnumMember] CouncilSession = 0,
        [EnumMember] BoardSession = 1,
        [EnumMember] DietSession = 2
    }

    /// <summary>
    /// Element of the organizational structure: the groups (below 100) and the single elements
    /// they hold (from 100).
    /// </summary>
    [DataContract(Name = "OrganizationalStructureElementType", Namespace = "http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
    public enum OrganizationalStructureElementType
    {
        [EnumMember] Office = 0,
        [EnumMember] Management = 1,
        [EnumMember] Cells = 2,
        [EnumMember] Cousel = 3,
        [EnumMember] Units = 4,
        [EnumMember] External = 5,
        [EnumMember] Institutions = 6,
        [EnumMember] Single = 7,
        [EnumMember] Commissions = 8,
        [EnumMember] Unions = 9,
        [EnumMember] CouncilBodies = 10,
        [EnumMember] Committee = 11,
        [EnumMember] Cell = 100,
        [EnumMember] Position = 101,
        [EnumMember] Person = 102,
        [EnumMember] Council = 103,
        [EnumMember] Unit = 104,
        [EnumMember] Institution = 105,
        [EnumMember] Board = 106,
        [EnumMember] Commission = 107,
        [EnumMember] Union = 108,
        [EnumMember] CouncilBody = 109,
        [EnumMember] Councillor = 110
    }
}
