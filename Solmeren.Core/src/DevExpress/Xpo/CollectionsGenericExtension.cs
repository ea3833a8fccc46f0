using System.Text;
using Solmeren.Core.DictionaryFramework;
using DevExpress.Xpo;
using Solmeren.Core.RepositoryFramework;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Xpo
{
    public static class CollectionsGenericExtension
    {
        /// <summary>
        /// Joins item names with ", "; an empty collection gives an empty string.
        /// </summary>
        public static string ToNames<T>(this XPCollection<T> collection) where T : XPDictionaryObject<T>
        {
            var builder = new StringBuilder();

            foreach (var item in collection)
            {
                if (builder.Length > 0)
                    builder.Append(", ");

                builder.Append(item.Name);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Combine two collections, items included into newCollection but not included into collection are being added.
        /// Analogically, items included into collection but not included into newCollection are being removed.
        /// </summary>
        public static void Combine<T>(this XPCollection<T> collection, IEnumerable<T> newCollection)
            where T : XPRepositoryObject<T>
        {
            // Snapshot first so the collection can be changed while iterating.
            List<T> oldKeys = collection.ToList<T>();

            foreach (T newKey in newCollection)
            {
                if (!oldKeys.Contains(newKey))
                    collection.Add(newKey);
            }

            foreach (T oldKey in oldKeys)
            {
                if (!newCollection.Contains(oldKey))
                    collection.Remove(oldKey);
            }
        }
    }
}
