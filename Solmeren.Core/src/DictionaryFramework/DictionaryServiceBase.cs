/*
 * Extends the generic repository service with read queries over dictionary entries: orderings by
 * Name, Index or SortingIndex, each also in a variant that keeps only entries whose IsHidden is
 * false, plus a filter by any predicate. Every method starts from the base class's GetCollection,
 * so all queries read the same source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Solmeren.Core.RepositoryFramework;

namespace Solmeren.Core.DictionaryFramework
{
    public class DictionaryServiceBase<T> : RepositoryServiceBase<T>, IDictionaryService<T> 
        where T:XPDictionaryObject<T>
    {
        public DictionaryServiceBase(UnitOfWork unitOfWork) : base(unitOfWork)
        { 
        
        }

        #region IDictionaryService<T> Members

        public override IEnumerable<T> GetAllSorted()
        {
            // Unlike the other orderings, this one copies the sorted result into a list, so the
            // query runs once here instead of on each enumeration.
            return this.GetCollection().OrderBy(q => q.Name).OfType<T>().ToList();
        }

        public IEnumerable<T> GetAllOrderedByName()
        {
            // Returned lazily: the sort runs each time the caller enumerates the result.
            return this.GetCollection().OrderBy(q => q.Name);
        }

        public IEnumerable<T> GetAllOrderedByIndex()
        {
            return this.GetCollection().OrderBy(q => q.Index);
        }

        public IEnumerable<T> GetAllOrderedBySortingIndex()
        {
            // Hidden entries are included here, as in the other orderings;
            // GetAllVisibleOrderedBySortingIndex leaves them out.
            return this.GetCollection().OrderBy(q => q.SortingIndex);
        }

        public IEnumerable<T> GetAllVisibleOrderedByName()
        {
            // Filtering comes before ordering, so only visible entries are sorted.
            return this.GetCollection().Where(q => !q.IsHidden).OrderBy(q => q.Name);
        }

        public IEnumerable<T> GetAllVisibleOrderedByIndex()
        {
            return this.GetCollection().Where(q => !q.IsHidden)
                .OrderBy(q => q.Index);
        }

        public IEnumerable<T> GetAllVisibleOrderedBySortingIndex()
        {
            return this.GetCollection().Where(q => !q.IsHidden)
                .OrderBy(q => q.SortingIndex);
        }

        public IEnumerable<T> GetAllVisible()
        {
            return this.GetCollection().Where(q => !q.IsHidden);
        }

        public IEnumerable<T> GetResultsSatisfyingCondition(Func<T, bool> predicate)
        {
            // The predicate is a delegate, so it is applied entry by entry to the collection seen
            // as IEnumerable<T>.
            IEnumerable<T> entities = this.GetCollection() as IEnumerable<T>;
            return entities.Where(predicate);
        }

        #endregion
    }
}
