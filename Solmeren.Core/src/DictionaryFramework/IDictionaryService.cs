/*
 * Contract for read access to dictionary entries: full listings by Name, Index or SortingIndex,
 * each with a variant limited to entries not marked hidden, and filtering by a caller-supplied
 * predicate.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Solmeren.Core.RepositoryFramework;

namespace Solmeren.Core.DictionaryFramework
{
    public interface IDictionaryService<T> : IRepositoryService<T>
        where T:XPDictionaryObject<T>
    {
        IEnumerable<T> GetAllVisible();
        IEnumerable<T> GetAllOrderedByName();
        IEnumerable<T> GetAllOrderedByIndex();
        IEnumerable<T> GetAllOrderedBySortingIndex();
        IEnumerable<T> GetAllVisibleOrderedByName();
        IEnumerable<T> GetAllVisibleOrderedByIndex();
        IEnumerable<T> GetAllVisibleOrderedBySortingIndex();
        IEnumerable<T> GetResultsSatisfyingCondition(Func<T, bool> predicate);
    }
}
