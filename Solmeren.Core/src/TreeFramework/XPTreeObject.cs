/*
 * Base for tree-shaped dictionary entries: subclasses supply parent and children, which XPO does
 * not store; ConvertToInterface casts to T, giving null for other types.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Solmeren.Core.DictionaryFramework;

namespace Solmeren.Core.TreeFramework
{
    public abstract class XPTreeObject<T> : XPDictionaryObject<T>
        where T:XPDictionaryObject<T>
    {
        public XPTreeObject(Session session) : base(session) { }

        [NonPersistent]
        public abstract T GetParent { get; }

        [NonPersistent]
        public abstract IEnumerable<T> GetChildren { get; }

        protected T ConvertToInterface(object entity)
        {
            return entity as T;
        }
    }
}
