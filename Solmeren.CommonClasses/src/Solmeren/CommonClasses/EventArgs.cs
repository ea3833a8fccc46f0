using System;

namespace Solmeren.CommonClasses {
    /// <summary>
    /// Event data carrying one typed value. The subclasses add a second and a third value, and all
    /// values are set only through constructors.
    /// </summary>
    public class EventArgs<T> : EventArgs {
        #region [CONSTRUCTORs]

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="entity">Entity.</param>
        public EventArgs(T entity) {
            this.Entity = entity;
        }

        /// <summary>
        /// Used only by Empty, which leaves Entity at default(T).
        /// </summary>
        protected EventArgs() { }

        #endregion
        #region [Helper methods]

        /// <summary>
        /// Gets the empty instance of the EventArgs.
        /// </summary>
        public static new EventArgs<T> Empty {
            // Builds a new instance on every access, unlike EventArgs.Empty, so two reads are
            // never the same reference.
            get { return new EventArgs<T>(); }
        }

        #endregion
        #region [Properties]

        /// <summary>
        /// Entity.
        /// </summary>
        public T Entity { get; private set; }

        #endregion
    }

    /// <summary>
    /// Provides EventArgs to pass 2 objects.
    /// </summary>
    /// <typeparam name="T">Type of the first object.</typeparam>
    /// <typeparam name="V">Type of the second object.</typeparam>
    public class EventArgs<T, V> : EventArgs<T> {
        #region [CONSTRUCTORs]

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="entity1">Object one to pass.</param>
        /// <param name="entity2">Object two to pass.</param>
        public EventArgs(T entity1, V entity2)
            : base(entity1) {
            // Sets the properties values.
            this.Entity2 = entity2;
        }

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        protected EventArgs() { }

        #endregion
        #region [Helper methods]

        /// <summary>
        /// Gets the empty instance of the EventArgs.
        /// </summary>
        public new static EventArgs<T, V> Empty {
            // A new instance each time, with both values at their defaults.
            get { return new EventArgs<T, V>(); }
        }

        #endregion
        #region [Properties]

        /// <summary>
        /// Entity 2.
        /// </summary>
        public V Entity2 { get; private set; }

        #endregion
    }

    /// <summary>
    /// Provides EventArgs to pass 3 objects.
    /// </summary>
    /// <typeparam name="T">Type of the object one.</typeparam>
    /// <typeparam name="V">Type of the object two.</typeparam>
    /// <typeparam name="Y">Type of the object three.</typeparam>
    public class EventArgs<T, V, Y> : EventArgs<T, V> {
        #region [CONSTRUCTORs]

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="entity1">Entity one.</param>
        /// <param name="entity2">Entity two.</param>
        /// <param name="entity3">Entity three.</param>
        public EventArgs(T entity1, V entity2, Y entity3)
            : base(entity1, entity2) {
            // Sets the properties values.
            this.Entity3 = entity3;
        }

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        protected EventArgs() { }

        #endregion
        #region [Helper methods]

        /// <summary>
        /// Gets the empty instance of the EventArgs.
        /// </summary>
        public new static EventArgs<T, V, Y> Empty {
            // A new instance each time, with all three values at their defaults.
            get { return new EventArgs<T, V, Y>(); }
        }

        #endregion
        #region [Properties]

        /// <summary>
        /// Entity 3.
        /// </summary>
        public Y Entity3 { get; private set; }

        #endregion
    }
}
