/*
 * Picks the citation style manager for a pause from the name of the element that precedes it.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager.PauseCitation
{
    public class PauseCitationManagerFactory
    {
        public static PauseCitationStyleManager GetStyleManager(string pausePrevElementName)
        {
            // Matching is exact: "tiret", "litera" and "punkt" get their own managers, and any
            // other name, including null, gets the not-determined manager. A new manager is
            // created on every call.
            switch (pausePrevElementName)
            {
                case "tiret":
                    return new PauseForTiretCitationStyleManger();
                case "litera":
                    return new PauseForLetterCitationStyleManger();
                case "punkt":
                    return new PauseForPointCitationStyleManger();
                default:
                    return new PauseNotDeterminedCitationStyleManger();
            }
        }
    }
}
