using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace System.Collections.Generic {
    /// <summary>
    /// Klasa umożliwia utworzenie kopii listy
    /// </summary>
    public class ClonableList<T>: List<T>{

        /// <summary>
        /// Initializes a new instance of the <see cref="ClonableList&lt;T&gt;"/> class.
        /// </summary>
        public ClonableList()
            : base(){
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClonableList&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="collection">The collection.</param>
        public ClonableList(IEnumerable<T> collection)
            : base(collection){
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClonableList&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        public ClonableList(int capacity)
            : base(capacity){

        }

        /// <summary>
        /// Clonables this instance.
        /// </summary>
        public ClonableList<T> Clone() {
            // Shallow copy: the items are shared with the source, so reference-type elements are
            // not duplicated.
            T[] data = new T[this.Count];
            CopyTo(data);
            ClonableList<T> l = new ClonableList<T>();
            foreach (T t in data) {
                l.Add(t);
            }
            return l;
        }
    }
}
