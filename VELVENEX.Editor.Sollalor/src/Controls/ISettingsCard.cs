namespace VELVENEX.Editor.Sollalor.Controls
{
    /// <summary>
    /// A card of the Sollalor settings form (in no file of the first commit): the form keeps it in
    /// a tab's Tag and shows it as a user control the first time the tab opens.
    /// </summary>
    public interface ISettingsCard
    {
    }
}
