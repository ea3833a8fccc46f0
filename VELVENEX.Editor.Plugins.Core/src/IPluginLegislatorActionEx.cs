namespace VELVENEX.Editor.Plugins.Core
{
    /// <summary>
    /// Adds a flag placing a separator before the action's button.
    /// </summary>
    public interface IPluginLegislatorActionEx: IPluginLegislatorAction
    {
        bool SeparatorBefore { get; }
    }
}
