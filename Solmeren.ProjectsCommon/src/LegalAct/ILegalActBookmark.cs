namespace Solmeren.ProjectsCommon.LegalAct
{
    /// <summary>
    /// Interfejs zakładki (punktu zakładkowego) z danymi aktu prawnego
    /// </summary>
    public interface ILegalActBookmark
    {
        /// <summary>
        /// Nazwa punktu zakładkowego
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Wartość punktu zakładkowego
        /// </summary>
        string Value { get; }
        /// <summary>
        /// Nazwa elementu, do którego odnosi się wartość punktu zakładkowego
        /// </summary>
        string ElementName { get; }
        /// <summary>
        /// Numer strony, na której znajduje się element z wartością punktu zakładkowego
        /// </summary>
        int PageNumber { get; }
    }
}
