/*
 * Declares settable dictionary item properties: Oid, Name, hidden flag, optional Index and
 * SortingIndex.
 */
namespace Solmeren.Core.DictionaryFramework
{
    public interface IXPDictionaryObject
    {
        int Oid { get; set; }
        int? Index { get; set; }

        bool IsHidden { get; set; }
        string Name { get; set; }
        int? SortingIndex { get; set; }
    }
}
