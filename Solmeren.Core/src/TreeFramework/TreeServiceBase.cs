/*
 * Builds tree views over dictionary entries that know their parent. The instance method lists the
 * roots of the stored collection, while the static helpers work on any sequence to find roots,
 * direct children, or a set completed with all ancestors. GetChildren compares parents by Oid,
 * GetEntities by list membership.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Core.DictionaryFramework;
using DevExpress.Xpo;
using Solmeren.Core.RepositoryFramework;

namespace Solmeren.Core.TreeFramework
{
    public abstract class TreeServiceBase<T> : DictionaryServiceBase<T>, ITreeService<T>
        where T:XPDictionaryObject<T>, ITree<T,T>
    {
        public TreeServiceBase(UnitOfWork unitOfWork) : base(unitOfWork) { }

        public IEnumerable<T> GetMainEntities()
        {
            return TreeServiceBase<T>.GetMainEntities(this.GetCollection());
        }

        #region methods

        public static IEnumerable<T> GetMainEntities(IEnumerable<T> entities)
        {
            // Roots are entries whose parent is null, sorted by Name; Distinct then drops repeated
            // entries.
            return entities.Where(e => e.GetParent == null).OrderBy(e => e.Name).Distinct();
        }

        public static IEnumerable<T> GetChildren(IEnumerable<T> entities, T root)
        {
            // Entries without a parent are left out rather than dereferenced; matching by Oid lets
            // a separate instance with the same key count as the parent.
            return entities.Where(k => 
                (k.GetParent != null ? k.GetParent.Oid == root.Oid : false)
            ).ToList();
        }

        public static List<T> GetEntities(IEnumerable<T> entities)
        {
            List<T> treeEntities = new List<T>();

            // Example: for input [C] where C's parent is B and B's parent is A, the result is [C,
            // B, A]; an A appearing later in the input is skipped by the Contains check.
            foreach (T k in entities)
            {
                if (!treeEntities.Contains(k))
                {
                    treeEntities.Add(k);
                    AddParent(treeEntities, k);
                }
            }

            return treeEntities;
        }

        private static void AddParent(List<T> list, T source)
        {
            if (source.GetParent != null)
            {
                // Climbing stops at the first parent already in the list, since its ancestors were
                // added along with it; this also ends the recursion if parents loop.
                if (!list.Contains(source.GetParent))
                {
                    list.Add(source.GetParent);
                    AddParent(list, source.GetParent);
                }
            }
        }

        #endregion
    }
}
