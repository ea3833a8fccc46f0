// Stand-in for DevExpress (written for this project): XPO as an in-process object store (Session, UnitOfWork, XPBaseObject/XPObject, XPCollection, XPQuery).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    /// <summary>
    /// The process-wide store: for each persistent class, rows of persistent member values keyed by Oid.
    /// References to other persistent objects are kept as (type, Oid) and resolved by the reading session.
    /// </summary>
    internal static class ObjectStore
    {
        internal sealed class Row
        {
            public Dictionary<string, object> Values = new Dictionary<string, object>();
            public int? GCRecord;
        }
        internal struct ObjRef { public Type Type; public int Oid; }

        static readonly object sync = new object();
        static readonly Dictionary<Type, SortedDictionary<int, Row>> tables = new Dictionary<Type, SortedDictionary<int, Row>>();
        static int nextOid = 1, nextGc = 1;

        public static int NewOid() { lock (sync) return nextOid++; }
        public static int NewGCRecord() { lock (sync) return nextGc++; }
        public static void Reserve(int oid) { lock (sync) if (oid >= nextOid) nextOid = oid + 1; }

        public static void Write(Type type, int oid, Row row)
        {
            lock (sync)
            {
                if (!tables.TryGetValue(type, out var t)) tables[type] = t = new SortedDictionary<int, Row>();
                t[oid] = row;
            }
        }

        public static Row Read(Type type, int oid, out Type concrete)
        {
            lock (sync)
            {
                foreach (var kv in tables)
                    if (type.IsAssignableFrom(kv.Key) && kv.Value.TryGetValue(oid, out var r)) { concrete = kv.Key; return r; }
            }
            concrete = null;
            return null;
        }

        public static List<KeyValuePair<Type, KeyValuePair<int, Row>>> Rows(Type type, bool selectDeleted)
        {
            lock (sync)
                return tables.Where(kv => type.IsAssignableFrom(kv.Key))
                    .SelectMany(kv => kv.Value.Where(r => selectDeleted || r.Value.GCRecord == null).Select(r => new KeyValuePair<Type, KeyValuePair<int, Row>>(kv.Key, r)))
                    .OrderBy(r => r.Value.Key).ToList();
        }
    }

    public interface IDataLayer : IDisposable { }
    public enum AutoCreateOption { None, SchemaOnly, DatabaseAndSchema, SchemaAlreadyExists }
    public enum SortingDirection { Ascending, Descending }

    public class SortProperty
    {
        public SortProperty() { }
        public SortProperty(string propertyName, SortingDirection direction) { PropertyName = propertyName; Direction = direction; }
        public SortProperty(CriteriaOperator property, SortingDirection direction) { Property = property; Direction = direction; }
        public string PropertyName { get => (Property as OperandProperty)?.PropertyName; set => Property = new OperandProperty(value); }
        public CriteriaOperator Property { get; set; }
        public SortingDirection Direction { get; set; }
    }

    public class SortingCollection : List<SortProperty>
    {
        public SortingCollection() { }
        public SortingCollection(params SortProperty[] sortProperties) : base(sortProperties) { }
        internal IEnumerable<T> Apply<T>(IEnumerable<T> items)
        {
            IOrderedEnumerable<T> ordered = null;
            foreach (var s in this)
            {
                Func<T, object> key = o => s.Property?.Evaluate(o);
                var cmp = Comparer<object>.Create((a, b) => CriteriaOperatorCompare(a, b));
                ordered = ordered == null
                    ? (s.Direction == SortingDirection.Ascending ? items.OrderBy(key, cmp) : items.OrderByDescending(key, cmp))
                    : (s.Direction == SortingDirection.Ascending ? ordered.ThenBy(key, cmp) : ordered.ThenByDescending(key, cmp));
            }
            return ordered ?? items;
        }
        static int CriteriaOperatorCompare(object a, object b) => new BinaryOperator(new OperandValue(a), new OperandValue(b), BinaryOperatorType.Greater).Fit(null) ? 1 : new BinaryOperator(new OperandValue(a), new OperandValue(b), BinaryOperatorType.Less).Fit(null) ? -1 : 0;
    }

    /// <summary>
    /// Loads objects from the in-process store (one instance per object and session) and writes them back.
    /// A plain Session writes on Save/Delete unless a transaction is open; a UnitOfWork collects changes until CommitChanges.
    /// </summary>
    public class Session : Component, IServiceProvider
    {
        static Session defaultSession;
        [ThreadStatic] static int materializing;

        readonly Dictionary<KeyValuePair<Type, int>, XPBaseObject> identity = new Dictionary<KeyValuePair<Type, int>, XPBaseObject>();
        readonly List<XPBaseObject> toSave = new List<XPBaseObject>();
        readonly List<XPBaseObject> toDelete = new List<XPBaseObject>();
        bool inTransaction;

        public Session() { }
        public Session(IDataLayer layer) { DataLayer = layer; }
        public Session(IContainer container) { container?.Add(this); }

        public static Session DefaultSession { get => defaultSession ?? (defaultSession = new Session()); set => defaultSession = value; }
        public IDataLayer DataLayer { get; }
        public XPDictionary Dictionary => XPDictionary.Default;
        public string ConnectionString { get; set; }
        public AutoCreateOption AutoCreateOption { get; set; }
        /// <summary>
        /// This stub keeps all data in the static ObjectStore of this process. The data layer,
        /// ConnectionString and AutoCreateOption are never used, IsConnected is fixed at true and
        /// Connect/Disconnect do nothing, whereas XPO reads and writes a database through its data
        /// layer.
        /// </summary>
        public bool IsConnected => true;

        public virtual bool InTransaction => inTransaction;
        protected virtual bool DelaysWrites => InTransaction;
        internal static bool IsMaterializing => materializing > 0;

        public event EventHandler BeforeCommitTransaction;
        public event EventHandler AfterCommitTransaction;
        public event EventHandler AfterRollbackTransaction;

        public XPClassInfo GetClassInfo<T>() => XPClassInfo.Get(typeof(T));
        public XPClassInfo GetClassInfo(Type type) => XPClassInfo.Get(type);
        public XPClassInfo GetClassInfo(object obj) => obj == null ? null : XPClassInfo.Get(obj.GetType());
        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        internal virtual void RegisterNew(XPBaseObject obj) { }

        public void Save(object obj)
        {
            if (!(obj is XPBaseObject o)) return;
            if (!toSave.Contains(o)) toSave.Add(o);
            if (!DelaysWrites) Flush();
        }
        public void Save(ICollection objects) { foreach (var o in objects) Save(o); }

        public void Delete(object obj)
        {
            if (!(obj is XPBaseObject o) || o.IsDeleted) return;
            o.RaiseDeleting();
            o.MarkDeleted();
            if (!toDelete.Contains(o)) toDelete.Add(o);
            if (!DelaysWrites) Flush();
        }
        public void Delete(ICollection objects) { foreach (var o in objects.Cast<object>().ToList()) Delete(o); }

        public ICollection GetObjectsToSave() => toSave.ToList();

        /// <summary>Writes pending saves and deletes (handlers may queue more while this runs).</summary>
        protected void Flush()
        {
            while (toSave.Count > 0 || toDelete.Count > 0)
            {
                if (toDelete.Count > 0)
                {
                    var d = toDelete[0]; toDelete.RemoveAt(0); toSave.Remove(d);
                    // In this stub deletion always only stamps a GCRecord and rewrites the row,
                    // even for a class marked [DeferredDeletion(false)], which XPO removes from
                    // its table outright.
                    if (d.StoreOid > 0) { if (d.GCRecord == null) d.GCRecord = ObjectStore.NewGCRecord(); Write(d); }
                    d.RaiseDeleted();
                    continue;
                }
                var o = toSave[0]; toSave.RemoveAt(0);
                Write(o);
            }
        }

        void Write(XPBaseObject o)
        {
            o.RaiseSaving();
            if (!o.ClassInfo.IsPersistent) { o.RaiseSaved(); return; }
            if (o.StoreOid <= 0) o.StoreOid = ObjectStore.NewOid(); else ObjectStore.Reserve(o.StoreOid);
            identity[new KeyValuePair<Type, int>(o.GetType(), o.StoreOid)] = o;
            var row = new ObjectStore.Row { GCRecord = o.GCRecord };
            foreach (var m in o.ClassInfo.PersistentProperties)
            {
                object v;
                try { v = m.GetValue(o); } catch (Exception) { continue; }
                if (v is XPBaseObject r)
                {
                    if (r.StoreOid <= 0 && r.ClassInfo.IsPersistent) { r.StoreOid = ObjectStore.NewOid(); if (!toSave.Contains(r)) toSave.Add(r); }
                    v = new ObjectStore.ObjRef { Type = r.GetType(), Oid = r.StoreOid };
                }
                row.Values[m.Name] = v;
            }
            // The stored row is overwritten with no version check, because this stub has no
            // optimistic locking. XPO by default compares a lock field and throws when another
            // session has changed the object since it was read.
            ObjectStore.Write(o.GetType(), o.StoreOid, row);
            o.RaiseSaved();
        }

        /// <summary>The session's instance of a stored object, read from the store on first use.</summary>
        internal XPBaseObject Materialize(Type type, int oid, ObjectStore.Row row)
        {
            var key = new KeyValuePair<Type, int>(type, oid);
            if (identity.TryGetValue(key, out var existing)) return existing;
            materializing++;
            XPBaseObject o;
            try { o = (XPBaseObject)Activator.CreateInstance(type, this); }
            finally { materializing--; }
            o.StoreOid = oid;
            identity[key] = o;
            Fill(o, row);
            return o;
        }

        void Fill(XPBaseObject o, ObjectStore.Row row)
        {
            o.BeginLoading();
            try
            {
                o.GCRecord = row.GCRecord;
                foreach (var m in o.ClassInfo.PersistentProperties)
                {
                    if (!row.Values.TryGetValue(m.Name, out var v)) continue;
                    if (v is ObjectStore.ObjRef r) v = GetObjectByKey(r.Type, r.Oid);
                    try { m.SetValue(o, v); } catch (Exception) { }
                }
            }
            finally { o.EndLoading(); }
        }

        /// <summary>Reads the object's stored values again (changes not saved are lost).</summary>
        public void Reload(object obj)
        {
            if (!(obj is XPBaseObject o) || o.StoreOid <= 0) return;
            var row = ObjectStore.Read(o.GetType(), o.StoreOid, out _);
            if (row != null) Fill(o, row);
        }
        /// <summary>
        /// In this stub forceAggregatesReload is ignored, whereas XPO uses it to reload the
        /// aggregated objects as well.
        /// </summary>
        public void Reload(object obj, bool forceAggregatesReload) => Reload(obj);

        internal IEnumerable<XPBaseObject> Load(Type type, bool selectDeleted)
        {
            foreach (var r in ObjectStore.Rows(type, selectDeleted))
            {
                var o = Materialize(r.Key, r.Value.Key, r.Value.Value);
                if (selectDeleted || !o.IsDeleted) yield return o;
            }
        }

        public ICollection GetObjects(XPClassInfo classInfo, CriteriaOperator criteria, SortingCollection sorting, int topReturnedObjects, bool selectDeleted, bool force)
        {
            IEnumerable<XPBaseObject> items = Load(classInfo.ClassType, selectDeleted).Where(o => CriteriaOperator.Criterion(o, criteria)).ToList();
            if (sorting != null) items = sorting.Apply(items);
            if (topReturnedObjects > 0) items = items.Take(topReturnedObjects);
            return items.ToList();
        }
        public ICollection GetObjects(XPClassInfo classInfo, CriteriaOperator criteria, SortingCollection sorting, int topReturnedObjects, bool selectDeleted) => GetObjects(classInfo, criteria, sorting, topReturnedObjects, selectDeleted, false);
        public ICollection<T> GetObjects<T>(CriteriaOperator criteria) => GetObjects(GetClassInfo<T>(), criteria, null, 0, false, false).Cast<T>().ToList();

        public object GetObjectByKey(Type type, object key)
        {
            if (key == null) return null;
            int oid = Convert.ToInt32(key, System.Globalization.CultureInfo.InvariantCulture);
            foreach (var kv in identity) if (kv.Key.Value == oid && type.IsAssignableFrom(kv.Key.Key)) return kv.Value;
            var row = ObjectStore.Read(type, oid, out var concrete);
            return row == null ? null : Materialize(concrete, oid, row);
        }
        public object GetObjectByKey(XPClassInfo classInfo, object key) => GetObjectByKey(classInfo.ClassType, key);
        public T GetObjectByKey<T>(object key) => (T)GetObjectByKey(typeof(T), key);
        /// <summary>
        /// In this stub alwaysGetFromStore is ignored, so an instance already in the session's
        /// identity map is returned unchanged, whereas XPO given true reads its values from the
        /// data store again.
        /// </summary>
        public T GetObjectByKey<T>(object key, bool alwaysGetFromStore) => GetObjectByKey<T>(key);

        public object FindObject(Type type, CriteriaOperator criteria) => FindObject(type, criteria, false);
        public object FindObject(Type type, CriteriaOperator criteria, bool selectDeleted) => Load(type, selectDeleted).FirstOrDefault(o => CriteriaOperator.Criterion(o, criteria));
        public object FindObject(XPClassInfo classInfo, CriteriaOperator criteria) => FindObject(classInfo.ClassType, criteria);
        public T FindObject<T>(CriteriaOperator criteria) => (T)FindObject(typeof(T), criteria);
        public T FindObject<T>(CriteriaOperator criteria, bool selectDeleted) => (T)FindObject(typeof(T), criteria, selectDeleted);

        public XPQuery<T> Query<T>() => new XPQuery<T>(this);
        public object GetKeyValue(object obj) => (obj as XPBaseObject)?.StoreOid;

        public virtual void BeginTransaction() => inTransaction = true;
        public virtual void CommitTransaction()
        {
            BeforeCommitTransaction?.Invoke(this, EventArgs.Empty);
            Flush();
            inTransaction = false;
            AfterCommitTransaction?.Invoke(this, EventArgs.Empty);
        }
        public virtual void RollbackTransaction()
        {
            var touched = toSave.Concat(toDelete).Distinct().ToList();
            toSave.Clear(); toDelete.Clear();
            foreach (var o in touched) { if (o.StoreOid > 0) Reload(o); }
            inTransaction = false;
            AfterRollbackTransaction?.Invoke(this, EventArgs.Empty);
        }
        public void Connect() { }
        public void Disconnect() { }
        public void DropChanges() { toSave.Clear(); toDelete.Clear(); }
    }

    /// <summary>A Session that keeps all saves and deletes (and new objects) until CommitChanges.</summary>
    public class UnitOfWork : Session
    {
        public UnitOfWork() { }
        public UnitOfWork(IDataLayer layer) : base(layer) { }
        public UnitOfWork(IContainer container) : base(container) { }

        public override bool InTransaction => true;
        protected override bool DelaysWrites => true;
        internal override void RegisterNew(XPBaseObject obj) { if (!IsMaterializing) Save(obj); }

        public void CommitChanges() => CommitTransaction();
        public override void BeginTransaction() { }
        public event EventHandler<EventArgs> Committed;
        public override void CommitTransaction() { base.CommitTransaction(); Committed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>
    /// Unlike XPO's NestedUnitOfWork, which is built on a parent session and commits into it, this
    /// one has no parent, so CommitChanges writes straight to the process-wide store.
    /// </summary>
    public class NestedUnitOfWork : UnitOfWork { }

    /// <summary>Base of persistent objects: belongs to a Session, is saved/deleted through it and gets the OnSaving/OnSaved/... calls.</summary>
    [NonPersistent]
    public abstract class XPBaseObject : IXPObject, INotifyPropertyChanged
    {
        readonly Dictionary<string, object> hiddenMembers = new Dictionary<string, object>();
        int loading;
        bool deleted;

        protected XPBaseObject() : this(Session.DefaultSession) { }
        protected XPBaseObject(Session session)
        {
            Session = session ?? Session.DefaultSession;
            if (!Session.IsMaterializing)
            {
                Session.RegisterNew(this);
                AfterConstruction();
            }
        }

        [NonPersistent, Browsable(false)] public Session Session { get; }
        [NonPersistent, Browsable(false)] public XPClassInfo ClassInfo => XPClassInfo.Get(GetType());
        [NonPersistent, Browsable(false)] public bool IsDeleted => deleted;
        [NonPersistent, Browsable(false)] public bool IsLoading => loading > 0;
        [NonPersistent, Browsable(false)] public object This => this;
        [NonPersistent, Browsable(false)] public XPDictionary Dictionary => XPDictionary.Default;

        internal int StoreOid;
        internal int? GCRecord { get => hiddenMembers.TryGetValue("GCRecord", out var v) ? (int?)v : null; set { hiddenMembers["GCRecord"] = value; deleted = value != null; } }
        internal void MarkDeleted() { deleted = true; }
        internal void BeginLoading() { loading++; OnLoading(); }
        internal void EndLoading() { loading--; OnLoaded(); }

        public event PropertyChangedEventHandler PropertyChanged;
        public event ObjectChangeEventHandler Changed;

        public virtual void AfterConstruction() { }
        protected virtual void OnSaving() { }
        protected virtual void OnSaved() { }
        protected virtual void OnDeleting() { }
        protected virtual void OnDeleted() { }
        protected virtual void OnLoading() { }
        protected virtual void OnLoaded() { }
        internal void RaiseSaving() => OnSaving();
        internal void RaiseSaved() => OnSaved();
        internal void RaiseDeleting() => OnDeleting();
        internal void RaiseDeleted() => OnDeleted();

        public virtual void Save() => Session.Save(this);
        public virtual void Delete() => Session.Delete(this);
        public void Reload() => Session.Reload(this);

        /// <summary>A persistent property's value, or a hidden member's (e.g. GCRecord).</summary>
        public object GetMemberValue(string propertyName)
        {
            var m = ClassInfo.FindMember(propertyName);
            if (m != null) return m.GetValue(this);
            return hiddenMembers.TryGetValue(propertyName, out var v) ? v : null;
        }
        public void SetMemberValue(string propertyName, object newValue)
        {
            var m = ClassInfo.FindMember(propertyName);
            if (m != null) { m.SetValue(this, newValue); return; }
            if (propertyName == "GCRecord") GCRecord = newValue == null ? (int?)null : Convert.ToInt32(newValue, System.Globalization.CultureInfo.InvariantCulture);
            else hiddenMembers[propertyName] = newValue;
            if (!IsLoading) Session.Save(this);
        }

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue)) return false;
            var old = propertyValueHolder;
            propertyValueHolder = newValue;
            if (!IsLoading) OnChanged(propertyName, old, newValue);
            return true;
        }
        protected void OnChanged(string propertyName, object oldValue, object newValue)
        {
            Changed?.Invoke(this, new ObjectChangeEventArgs(propertyName, oldValue, newValue));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        protected void OnChanged(string propertyName) => OnChanged(propertyName, null, null);

        /// <summary>The objects of type T whose members satisfy the association with this object (or a loose collection when none is declared).</summary>
        protected XPCollection<T> GetCollection<T>(string propertyName) where T : class
        {
            if (!collections.TryGetValue(propertyName, out var c))
            {
                var assoc = GetType().GetProperty(propertyName)?.GetCustomAttributes(typeof(AssociationAttribute), true).OfType<AssociationAttribute>().FirstOrDefault();
                var back = assoc == null ? null : typeof(T).GetProperties().FirstOrDefault(p => p.PropertyType.IsInstanceOfType(this) && p.GetCustomAttributes(typeof(AssociationAttribute), true).OfType<AssociationAttribute>().Any(a => a.Name == assoc.Name));
                var coll = back == null ? new XPCollection<T>(Session, false) : new XPCollection<T>(Session, new BinaryOperator(new OperandProperty(back.Name), new OperandValue(this), BinaryOperatorType.Equal));
                if (back != null) coll.OwnerLink = (item, add) => back.SetValue(item, add ? this : null, null);
                collections[propertyName] = c = coll;
            }
            return (XPCollection<T>)c;
        }
        readonly Dictionary<string, XPBaseCollection> collections = new Dictionary<string, XPBaseCollection>();
    }

    public interface IXPObject { Session Session { get; } }
    public interface IXPSimpleObject : IXPObject { }

    public class ObjectChangeEventArgs : EventArgs
    {
        public ObjectChangeEventArgs(string propertyName, object oldValue, object newValue) { PropertyName = propertyName; OldValue = oldValue; NewValue = newValue; }
        public string PropertyName { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }
    public delegate void ObjectChangeEventHandler(object sender, ObjectChangeEventArgs e);

    [NonPersistent]
    public abstract class PersistentBase : XPBaseObject
    {
        protected PersistentBase() { }
        protected PersistentBase(Session session) : base(session) { }
    }

    [NonPersistent]
    public abstract class XPCustomObject : XPBaseObject
    {
        protected XPCustomObject() { }
        protected XPCustomObject(Session session) : base(session) { }
    }

    /// <summary>A persistent object with an int key (Oid) the store assigns on first save.</summary>
    [NonPersistent]
    public abstract class XPObject : XPCustomObject
    {
        protected XPObject() { }
        protected XPObject(Session session) : base(session) { }
        [Key(true)]
        public int Oid { get => StoreOid <= 0 ? -1 : StoreOid; set => StoreOid = value; }
    }

    public class XPCollectionChangedEventArgs : EventArgs
    {
        public XPCollectionChangedEventArgs(XPCollectionChangedType type, object obj) { CollectionChangedType = type; ChangedObject = obj; }
        public XPCollectionChangedType CollectionChangedType { get; }
        public object ChangedObject { get; }
    }
    public enum XPCollectionChangedType { BeforeAdd, AfterAdd, BeforeRemove, AfterRemove }
    public delegate void XPCollectionChangedEventHandler(object sender, XPCollectionChangedEventArgs e);

    /// <summary>Objects of one class from a session, filtered by Criteria and sorted by Sorting; loaded on first use.</summary>
    public abstract class XPBaseCollection : IList, IDisposable
    {
        readonly List<object> items = new List<object>();
        bool loaded;
        CriteriaOperator criteria;

        protected XPBaseCollection(Session session, Type objectType, bool loadingEnabled)
        {
            Session = session ?? Session.DefaultSession;
            ObjectType = objectType;
            LoadingEnabled = loadingEnabled;
        }

        public Session Session { get; }
        public Type ObjectType { get; }
        public XPClassInfo GetObjectClassInfo() => XPClassInfo.Get(ObjectType);
        public bool LoadingEnabled { get; set; }
        public bool IsLoaded => loaded;
        public bool SelectDeleted { get; set; }
        public int TopReturnedObjects { get; set; }
        public SortingCollection Sorting { get; set; } = new SortingCollection();
        public CriteriaOperator Criteria { get => criteria; set { criteria = value; Reload(); } }
        public CriteriaOperator Filter { get; set; }
        public event XPCollectionChangedEventHandler CollectionChanged;
        internal Action<object, bool> OwnerLink;

        protected List<object> Items { get { Load(); return items; } }

        public void Load()
        {
            if (loaded) return;
            loaded = true;
            if (!LoadingEnabled) return;
            items.AddRange(Session.GetObjects(GetObjectClassInfo(), criteria, Sorting.Count > 0 ? Sorting : null, TopReturnedObjects, SelectDeleted, false).Cast<object>());
        }
        public void Reload() { items.Clear(); loaded = false; }

        IEnumerable<object> Visible => ReferenceEquals(Filter, null) ? Items : Items.Where(o => Filter.Fit(o));
        public int Count => Visible.Count();
        public object this[int index] { get => Visible.ElementAt(index); set => Items[Items.IndexOf(Visible.ElementAt(index))] = value; }

        public int BaseAdd(object obj)
        {
            if (Items.Contains(obj)) return Items.IndexOf(obj);
            CollectionChanged?.Invoke(this, new XPCollectionChangedEventArgs(XPCollectionChangedType.BeforeAdd, obj));
            Items.Add(obj);
            OwnerLink?.Invoke(obj, true);
            CollectionChanged?.Invoke(this, new XPCollectionChangedEventArgs(XPCollectionChangedType.AfterAdd, obj));
            return Items.Count - 1;
        }
        public bool BaseRemove(object obj)
        {
            if (!Items.Contains(obj)) return false;
            CollectionChanged?.Invoke(this, new XPCollectionChangedEventArgs(XPCollectionChangedType.BeforeRemove, obj));
            Items.Remove(obj);
            OwnerLink?.Invoke(obj, false);
            CollectionChanged?.Invoke(this, new XPCollectionChangedEventArgs(XPCollectionChangedType.AfterRemove, obj));
            return true;
        }
        public void BaseAddRange(IEnumerable objects) { foreach (var o in objects) BaseAdd(o); }
        public void Dispose() { }

        int IList.Add(object value) => BaseAdd(value);
        void IList.Remove(object value) => BaseRemove(value);
        bool IList.Contains(object value) => Items.Contains(value);
        int IList.IndexOf(object value) => Visible.ToList().IndexOf(value);
        void IList.Insert(int index, object value) { Items.Insert(Math.Min(index, Items.Count), value); OwnerLink?.Invoke(value, true); }
        void IList.RemoveAt(int index) => BaseRemove(this[index]);
        void IList.Clear() { foreach (var o in Items.ToList()) BaseRemove(o); }
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        void ICollection.CopyTo(Array array, int index) => Visible.ToArray().CopyTo(array, index);
        object ICollection.SyncRoot => this;
        bool ICollection.IsSynchronized => false;
        public IEnumerator GetEnumerator() => Visible.ToList().GetEnumerator();
    }

    public class XPCollection : XPBaseCollection
    {
        public XPCollection(Session session, Type objType) : base(session, objType, true) { }
        public XPCollection(Session session, Type objType, CriteriaOperator criteria, params SortProperty[] sortProperties) : base(session, objType, true) { Criteria = criteria; Sorting.AddRange(sortProperties); }
        public XPCollection(Session session, XPClassInfo classInfo) : this(session, classInfo.ClassType) { }
        public int Add(object obj) => BaseAdd(obj);
        public void Remove(object obj) => BaseRemove(obj);
    }

    public class XPCollection<T> : XPBaseCollection, IList<T>, ICollection<T>, IEnumerable<T>
    {
        public XPCollection() : this(Session.DefaultSession) { }
        public XPCollection(Session session) : base(session, typeof(T), true) { }
        public XPCollection(Session session, bool loadingEnabled) : base(session, typeof(T), loadingEnabled) { }
        public XPCollection(Session session, CriteriaOperator criteria, params SortProperty[] sortProperties) : base(session, typeof(T), true) { Criteria = criteria; Sorting.AddRange(sortProperties); }
        public XPCollection(Session session, IEnumerable<T> originalCollection) : base(session, typeof(T), false) { BaseAddRange(originalCollection); }
        public XPCollection(IEnumerable<T> originalCollection) : this(Session.DefaultSession, originalCollection) { }

        public new T this[int index] { get => (T)base[index]; set => base[index] = value; }
        public void Add(T item) => BaseAdd(item);
        public bool Remove(T item) => BaseRemove(item);
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
        public bool Contains(T item) => Items.Contains(item);
        public int IndexOf(T item) => ((IList)this).IndexOf(item);
        public void Insert(int index, T item) => ((IList)this).Insert(index, item);
        public void RemoveAt(int index) => ((IList)this).RemoveAt(index);
        public void Clear() => ((IList)this).Clear();
        public void CopyTo(T[] array, int arrayIndex) => ((ICollection)this).CopyTo(array, arrayIndex);
        public T Lookup(object key) => this.FirstOrDefault(o => Equals((o as XPBaseObject)?.StoreOid, Convert.ToInt32(key, System.Globalization.CultureInfo.InvariantCulture)));
        bool ICollection<T>.IsReadOnly => false;
        public new IEnumerator<T> GetEnumerator() { var e = base.GetEnumerator(); while (e.MoveNext()) yield return (T)e.Current; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>LINQ over the session's stored objects of T (not deleted), read when the query runs.</summary>
    public class XPQuery<T> : EnumerableQuery<T>
    {
        public XPQuery(Session session) : base(Read(session)) { Session = session; }
        public Session Session { get; }
        static IEnumerable<T> Read(Session session) { foreach (var o in session.Load(typeof(T), false)) yield return (T)(object)o; }
    }

}
