using VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.WPFProject;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument
{
    /// <summary>
    ///   <para> Reprezentuje strukture Polki Organizacyjnej </para>
    /// </summary>
    public class Unit : UnitBase
    {
        /// <summary>
        /// Concrete unit used for planning documents; adds nothing to the base.
        /// </summary>
        public Unit() : base() { }        
    }
}
