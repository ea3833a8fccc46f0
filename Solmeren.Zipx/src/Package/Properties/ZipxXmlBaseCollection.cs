/*
 * Keeps the items in a plain List<T> and forwards every IList<T> member to it, with no checks,
 * events or ordering of its own. The non-generic Add and GetItemType from IZipxList let LoadXml
 * create and append the Item children without knowing T.
 */
namespace Solmeren.Zipx.Package.Properties
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// A ZipxXmlBase that is also a list of ZipxXmlBase items. GetXml writes the items as "Item"
    /// children and the list's own plain values as attributes; LoadXml reads them back.
    /// </summary>
    public abstract class ZipxXmlBaseCollection<T> : ZipxXmlBase, IZipxList, IList<T> where T : ZipxXmlBase
    {
        /// <summary>
        /// Protected, so subclasses read the items directly, as UnitAnnotations.Areas does.
        /// </summary>
        protected List<T> list = new List<T>();

        protected ZipxXmlBaseCollection()
        {
        }

        /// <summary>
        /// The list field is set up before this body runs, so the items read by LoadXml land in it.
        /// </summary>
        protected ZipxXmlBaseCollection(XElement xml) : this()
        {
            LoadXml(xml);
        }

        public T this[int index]
        {
            get { return list[index]; }
            set { list[index] = value; }
        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(T item)
        {
            list.Add(item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            list.AddRange(items);
        }

        /// <summary>
        /// Used by LoadXml; an item that is not a T throws InvalidCastException.
        /// </summary>
        void IZipxList.Add(ZipxXmlBase item)
        {
            list.Add((T)item);
        }

        /// <summary>
        /// Tells LoadXml which type to create for each Item child.
        /// </summary>
        public Type GetItemType()
        {
            return typeof(T);
        }

        public void Clear()
        {
            list.Clear();
        }

        public bool Contains(T item)
        {
            return list.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        public int IndexOf(T item)
        {
            return list.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            list.Insert(index, item);
        }

        public bool Remove(T item)
        {
            return list.Remove(item);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
