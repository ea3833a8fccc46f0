/*
 * Contract for a unit that exposes its name through UnitName.
 */
namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units
{
    public interface IOrderUnit
    {
        string UnitName { get; }
    }
}
