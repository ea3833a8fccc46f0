namespace VELVENEX.Editor.Plugins.Core
{
    /// <summary>
    /// Two flags: whether the plugin is used, and whether saving is always full.
    /// </summary>
    public interface IPluginLegislatorCustomBehavior
    {
        bool UsePlugin { get; }
        bool AlwaysFullSaveDocument { get; }
    }
}
