/*
 * Dictionary service for hierarchical entries, adding retrieval of the top-level entries that have
 * no parent.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Solmeren.Core.DictionaryFramework;

namespace Solmeren.Core.TreeFramework
{
    public interface ITreeService<T> : IDictionaryService<T> 
        where T:XPDictionaryObject<T>, ITree<T,T>
    {
        IEnumerable<T> GetMainEntities();
    }
}
