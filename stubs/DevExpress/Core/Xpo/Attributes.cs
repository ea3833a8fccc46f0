// Stand-in for DevExpress (written for this project): XPO attributes and metadata (DevExpress.Xpo, DevExpress.Xpo.Metadata).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
    public class PersistentAttribute : Attribute
    {
        public PersistentAttribute() { }
        public PersistentAttribute(string mapTo) { MapTo = mapTo; }
        public string MapTo { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
    public class NonPersistentAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SizeAttribute : Attribute
    {
        public const int Unlimited = -1, DefaultStringMappingFieldSize = 100;
        public SizeAttribute(int size) { Size = size; }
        public int Size { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class DisplayNameAttribute : Attribute
    {
        public DisplayNameAttribute(string displayName) { DisplayName = displayName; }
        public string DisplayName { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AssociationAttribute : Attribute
    {
        public AssociationAttribute() { }
        public AssociationAttribute(string name) { Name = name; }
        public AssociationAttribute(string name, Type elementType) : this(name) { ElementType = elementType; }
        public AssociationAttribute(Type elementType) { ElementType = elementType; }
        public string Name { get; }
        public Type ElementType { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)] public class AggregatedAttribute : Attribute { }
    /// <summary>
    /// In this stub the additionalFields argument is dropped, whereas XPO keeps it as the extra
    /// columns of a composite index.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)] public class IndexedAttribute : Attribute { public IndexedAttribute() { } public IndexedAttribute(string additionalFields) { } public bool Unique { get; set; } }
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)] public class KeyAttribute : Attribute { public KeyAttribute() { } public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; } public bool AutoGenerate { get; } }
    /// <summary>
    /// In this stub updateModifiedOnly is ignored, whereas XPO keeps it as the attribute's
    /// UpdateModifiedOnly setting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)] public class DelayedAttribute : Attribute { public DelayedAttribute() { } public DelayedAttribute(bool updateModifiedOnly) { } }
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)] public class NoForeignKeyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)] public class DbTypeAttribute : Attribute { public DbTypeAttribute(string dbColumnTypeName) { DbColumnTypeName = dbColumnTypeName; } public string DbColumnTypeName { get; } }
    [AttributeUsage(AttributeTargets.Class)] public class OptimisticLockingAttribute : Attribute { public OptimisticLockingAttribute() { } public OptimisticLockingAttribute(bool enabled) { Enabled = enabled; } public bool Enabled { get; } = true; }
    [AttributeUsage(AttributeTargets.Class)] public class DeferredDeletionAttribute : Attribute { public DeferredDeletionAttribute() { } public DeferredDeletionAttribute(bool enabled) { Enabled = enabled; } public bool Enabled { get; } = true; }
    [AttributeUsage(AttributeTargets.Class)] public class MapInheritanceAttribute : Attribute { public MapInheritanceAttribute(MapInheritanceType type) { MapType = type; } public MapInheritanceType MapType { get; } }
    public enum MapInheritanceType { OwnTable, ParentTable }

    /// <summary>A named value on a class or member; read back through XPTypeInfo.GetAttributeInfo(name).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class CustomAttribute : Attribute
    {
        public CustomAttribute(string name, string value) { Name = name; Value = value; }
        public string Name { get; }
        public string Value { get; }
    }
}

namespace DevExpress.Xpo.Metadata
{
    public abstract class XPTypeInfo
    {
        protected abstract IEnumerable<Attribute> AllAttributes { get; }
        /// <summary>A CustomAttribute with this name, else an attribute whose type is named so (with or without "Attribute").</summary>
        public Attribute GetAttributeInfo(string name) =>
            AllAttributes.OfType<CustomAttribute>().FirstOrDefault(a => a.Name == name) ??
            AllAttributes.FirstOrDefault(a => a.GetType().Name == name || a.GetType().Name == name + "Attribute");
        public Attribute GetAttributeInfo(Type attributeType) => AllAttributes.FirstOrDefault(attributeType.IsInstanceOfType);
        public bool HasAttribute(Type attributeType) => GetAttributeInfo(attributeType) != null;
        public bool HasAttribute(string name) => GetAttributeInfo(name) != null;
        public IEnumerable<Attribute> Attributes => AllAttributes;
    }

    public class XPMemberInfo : XPTypeInfo
    {
        readonly PropertyInfo property;
        internal XPMemberInfo(XPClassInfo owner, PropertyInfo property) { Owner = owner; this.property = property; }
        public XPClassInfo Owner { get; }
        public string Name => property.Name;
        public Type MemberType => property.PropertyType;
        public bool IsPersistent => XPClassInfo.IsPersistentProperty(property);
        public string DisplayName => property.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? property.Name;
        public object GetValue(object obj) => property.GetValue(obj, null);
        public void SetValue(object obj, object value) { if (property.CanWrite) property.SetValue(obj, value, null); }
        protected override IEnumerable<Attribute> AllAttributes => property.GetCustomAttributes(true).Cast<Attribute>();
    }

    /// <summary>What the store knows of a persistent class.</summary>
    public class XPClassInfo : XPTypeInfo
    {
        static readonly Dictionary<Type, XPClassInfo> cache = new Dictionary<Type, XPClassInfo>();
        List<XPMemberInfo> members;

        XPClassInfo(Type type) { ClassType = type; }
        public static XPClassInfo Get(Type type) { lock (cache) { if (!cache.TryGetValue(type, out var ci)) cache[type] = ci = new XPClassInfo(type); return ci; } }

        public Type ClassType { get; }
        public string FullName => ClassType.FullName;
        public bool IsPersistent => !ClassType.IsDefined(typeof(NonPersistentAttribute), false) && typeof(XPBaseObject).IsAssignableFrom(ClassType);
        public bool IsAbstract => ClassType.IsAbstract;
        public XPClassInfo BaseClass => ClassType.BaseType != null && typeof(XPBaseObject).IsAssignableFrom(ClassType.BaseType) ? Get(ClassType.BaseType) : null;
        public XPDictionary Dictionary => XPDictionary.Default;

        public IList<XPMemberInfo> Members
        {
            get
            {
                // In this stub only public instance properties become members, unlike XPO, which
                // also maps the public fields of a persistent class.
                if (members == null)
                    members = ClassType.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.GetIndexParameters().Length == 0)
                        .GroupBy(p => p.Name).Select(g => g.First()).Select(p => new XPMemberInfo(this, p)).ToList();
                return members;
            }
        }
        public IEnumerable<XPMemberInfo> PersistentProperties => Members.Where(m => m.IsPersistent);
        public XPMemberInfo FindMember(string name) => Members.FirstOrDefault(m => m.Name == name);
        public XPMemberInfo GetMember(string name) => FindMember(name);

        /// <summary>Read/write public properties not marked [NonPersistent] and not declared by the XPO base classes.</summary>
        internal static bool IsPersistentProperty(PropertyInfo p)
        {
            // In this stub persistence needs both a public getter and a public setter, and
            // [Persistent] is never consulted. So a read-only property marked [Persistent] is not
            // stored here, unlike XPO, which stores such a property's value.
            if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0) return false;
            if (p.GetGetMethod() == null || p.GetSetMethod() == null) return false;
            if (p.DeclaringType == typeof(XPBaseObject) || p.DeclaringType == typeof(XPObject) || p.DeclaringType == typeof(PersistentBase)) return false;
            if (p.IsDefined(typeof(NonPersistentAttribute), true)) return false;
            var baseDef = p.GetGetMethod().GetBaseDefinition();
            if (baseDef.DeclaringType != p.DeclaringType)
            {
                var bp = baseDef.DeclaringType.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (bp != null && bp.IsDefined(typeof(NonPersistentAttribute), false)) return false;
            }
            return true;
        }

        protected override IEnumerable<Attribute> AllAttributes
        {
            get { for (var t = ClassType; t != null && t != typeof(object); t = t.BaseType) foreach (Attribute a in t.GetCustomAttributes(false)) yield return a; }
        }
        public override string ToString() => FullName;
    }

    public class XPDictionary
    {
        public static XPDictionary Default { get; } = new XPDictionary();
        public XPClassInfo GetClassInfo(Type type) => XPClassInfo.Get(type);
    }

    public class ReflectionDictionary : XPDictionary { }
}
