/*
 * Options page contract: load data, report whether it is loaded, expose a name, and save with a
 * bool result.
 */
namespace VELVENEX.Editor.Common.Options
{
    public interface IOptionsCard
    {
        bool IsDataLoaded { get; }
        string CardName { get; }
        bool SaveOptions();
        void LoadData();
    }
}
