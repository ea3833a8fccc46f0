/*
 * Declares a settable Name and integer Oid pair.
 */
namespace Solmeren.Core.TreeFramework
{
    public interface IXPTreeObject
    {
        string Name { get; set; }
        int Oid { get; set; }
    }
}
