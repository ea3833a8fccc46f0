/*
 * Base class for persistent entities that stamps creation and update times, validates before
 * saving and records changes as ActivityLog entries. SetEditMode takes a snapshot: Clone builds a
 * detached copy of T in a new Session, copies the writable properties into it and records each
 * collection's members in entityCloneCollections. On save, OnSaving validates and stamps the
 * dates, SetLog compares the current state with the snapshot to queue logs, and SaveActivityLog
 * saves them. OnSaved then clears the queue and takes a new snapshot. HasBeenModified uses the
 * same snapshot to answer IsModified without saving, and Reload can also refresh collection
 * properties before raising Reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Solmeren.Common;
using Solmeren.Core.ActivityLogs;
using DevExpress.Xpo;
using Solmeren.CommonClasses;

namespace Solmeren.Core.RepositoryFramework
{
	[NonPersistent]
	public abstract class XPRepositoryObject<T> : XPObject, IXPRepositoryObject
        where T : XPRepositoryObject<T>
	{
        /// <summary>
        /// Raised at the end of every Reload, with this object passed as T.
        /// </summary>
        public event EventHandler<EventArgs<T>> Reloaded;

		/// <summary>
		/// Logs queued during one save cycle; cleared in OnSaved and OnDeleted.
		/// </summary>
		private List<ActivityLog> activityLog = new List<ActivityLog>();
		/// <summary>
		/// Snapshot of the last saved or edit-start state; null means the object is not in edit
		/// mode, and all change detection is then skipped.
		/// </summary>
		private T entityClone = default(T);
		/// <summary>
		/// Maps a collection property name to the items it held when the snapshot was taken;
		/// created by Clone.
		/// </summary>
		private Dictionary<string, List<XPObject>> entityCloneCollections;


		public XPRepositoryObject(Session session) : base(session) { }

		public abstract void Validate();

		public DateTime? UpdatedOn
		{
			get;
			set;
		}

		public DateTime CreatedOn
		{
			get;
			set;
		}

		public override void AfterConstruction() 
		{
			base.AfterConstruction();
		}

		public void Reload()
		{
			Reload(false);
		}

		/// <summary>
		/// With false it only reloads the object's own data, leaving the collection properties as
		/// they were.
		/// </summary>
		public void Reload(bool updateXPCollections)
		{
			base.Reload();

			if (updateXPCollections)
			{
				var properties = this.GetType().GetProperties();

				foreach (var property in properties)
				{
					try
					{
						// GetProperty by name throws AmbiguousMatchException when a derived class
						// hides a property with new; the catch below logs this and moves on to the
						// next property.
						var propertyInfo = this.GetType().GetProperty(property.Name);
						if (propertyInfo == null)
							continue;


						// Only the immediate base type name is checked, so a collection type whose
						// direct parent is not named XPBaseCollection is not reloaded.
						if ((property.PropertyType.BaseType != null) && property.PropertyType.BaseType.Name == "XPBaseCollection")
						{
							var baseCollection = property.GetValue(this, null) as XPBaseCollection;
                            baseCollection.Reload();
						}
					}
					catch (AmbiguousMatchException e)
					{
						SolmerenLogger.Log(ErrorLevels.Log, e);
					}
				}
			}

            if (Reloaded != null)
                Reloaded(this, new EventArgs<T>(this as T));
		}

		/// <summary>
		/// The steps run in a fixed order: SetLog relies on UpdatedOn already being stamped, and
		/// the queued logs are saved only after base.OnSaving.
		/// </summary>
		protected override void OnSaving()
		{
            // Deleted objects also pass through here, and they are not validated, so a delete
            // cannot fail on validation rules.
            if (!IsDeleted)
            {
                Validate();
            }

			// The first save only sets CreatedOn and leaves UpdatedOn null, which SetLog reads as
			// a newly created object; later saves stamp UpdatedOn unless IsImportObject is set.
			if (CreatedOn == DateTime.MinValue) 
			{
				CreatedOn = DateTime.Now;
			}
            else if (IsImportObject == false)
            {
                UpdatedOn = DateTime.Now;
            }
            
			base.OnSaving();
			// Diffs against the snapshot and queues logs; SaveActivityLog then saves each one in
			// this object's session.
			SetLog();
			SaveActivityLog();
		}

		private void SaveActivityLog()
		{
			foreach (var log in activityLog)
			{
			    log.Save();
			}
		}

		protected override void OnSaved()
		{
			base.OnSaved();
			// Clearing after the save stops the same logs from being saved again on the next save.
			activityLog.Clear();
			// Outside edit mode no snapshot is taken here; inside edit mode the just-saved state
			// becomes the new baseline.
			if (entityClone != null)
				entityClone = Clone();
		}

		protected override void OnDeleted()
		{
			base.OnDeleted();
			// The Deleted log is queued after the clear, so it stays pending until SaveActivityLog
			// runs in a later OnSaving.
			activityLog.Clear();

			if (typeof(T).Name != typeof(ActivityLog).Name)
			{
				var log = new ActivityLog(Session) { EntityOid = Oid, EntityName = GetType().Name, Type = ActivityLog.ModificationTypes.Deleted };
				AddLog(log);
			}
		}

	    [NonPersistent]
	    public bool IsDirty
	    {
	        get
			{
                // Looks up the stored copy by Oid through a new UnitOfWork and compares the
                // UpdatedOn texts. Default DateTime text shows whole seconds, so 10:00:00.1 and
                // 10:00:00.9 count as equal. An unsaved Oid gives false.
                var repositoryObject = new RepositoryServiceBase<T>(new UnitOfWork()).GetBy(Oid);
                if (repositoryObject != null)
                    return repositoryObject.UpdatedOn.ToString() != UpdatedOn.ToString();
				return false;
			}
		}

        [NonPersistent]
        public bool IsModified
        {
            get
            {
                return HasBeenModified();
            }
        }

        /// <summary>
        /// True between SetEditMode and the end of the object's life, unless Clone returned null,
        /// as it does for ActivityLog types.
        /// </summary>
        public bool IsEditMode
        {
            get
            {
                return entityClone != null;
            }
        }

        /// <summary>
        /// Null here; XPDictionaryObject overrides it to return a message that blocks deletion.
        /// </summary>
        [NonPersistent]
        public virtual string CanBeDeleted
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// When true, saves after the first one leave UpdatedOn unchanged.
        /// </summary>
        [NonPersistent]
        public bool IsImportObject
        {
            get;
            set;
        }

        /// <summary>
        /// CreatedOn stays at DateTime.MinValue until the first OnSaving, so an object is new only
        /// until it is first saved.
        /// </summary>
        public bool IsNew
        {
            get
            {
                if (CreatedOn == DateTime.MinValue)
                    return true;
                return false;
            }
        }

        public bool IsLocked
        {
            get;
            set;
        }

        public string LockedObject
        {
            get;
            set;
        }

		#region Private Methods
		/// <summary>
		/// Returns at the first difference it finds: a scalar property, an added collection member
		/// or a removed one. Without a snapshot, the object is never considered modified.
		/// </summary>
		private bool HasBeenModified()
		{
			if (entityClone == null) 
			{
				return false;
			}

			var properties = this.GetType().GetProperties();
			foreach (var property in properties)
			{
				try
				{
					var propertyInfo = this.GetType().GetProperty(property.Name);
					if (propertyInfo == null)
						continue;

					if (propertyInfo.CanWrite)
					{
						var differ = false;
						if (property.PropertyType == typeof(string))
						{
							// On a new object, any non-empty string counts as a change at once,
							// while an empty or null string is not compared at all.
							if (IsNew)
							{
								if (property.GetValue(this, null) != null && !String.IsNullOrEmpty(property.GetValue(this, null).ToString()))
									return true;
							}
                            else 
                            {
                                differ = true;
                            }
						}
                        else 
                        {
                            differ = true;
                        }

                        if (differ)
                        {
                            // The three conditions cover null to value, value to null, and two
                            // values that Equals calls different.
                            if (((property.GetValue(entityClone, null) == null) && (property.GetValue(this, null) != null)) ||
                                    ((property.GetValue(entityClone, null) != null) && (property.GetValue(this, null) == null)) ||
                                        ((property.GetValue(entityClone, null) != null && property.GetValue(this, null) != null) && !(property.GetValue(entityClone, null).Equals(property.GetValue(this, null)))))
                            {

                                return true;
                            }
                        }
					}

					if ((property.PropertyType.BaseType != null) && property.PropertyType.BaseType.Name == "XPBaseCollection")
					{
						// Collections are compared by Oid in both directions, so reordering does
						// not count as a change but a swapped member does.
						if (entityCloneCollections.ContainsKey(property.Name))
						{
							var baseCollection = property.GetValue(this, null) as XPBaseCollection;
							foreach (XPObject obj in baseCollection)
							{
								var added = false;
								foreach (var o in entityCloneCollections[property.Name])
								{
									if (obj.Oid == o.Oid)
									{
										added = true;
										break;
									}
								}

								if (!added)
								{
									return true;
								}
							}

							foreach (var o in entityCloneCollections[property.Name])
							{
								var removed = false;
								foreach (XPObject obj in baseCollection)
								{
									if (obj.Oid == o.Oid)
									{
										removed = true;
										break;
									}
								}

								if (!removed)
								{
									return true;
								}
							}

						}
					}

				}
				catch(AmbiguousMatchException e)
				{
					SolmerenLogger.Log(ErrorLevels.Log, e);
				}
			}

			return false;
		}

		/// <summary>
		/// Logs describing an ActivityLog are dropped, so log records never produce logs about
		/// themselves.
		/// </summary>
		public void AddLog(ActivityLog log)
		{
			if (log.EntityName == typeof(ActivityLog).Name)
				return;

			if (activityLog == null)
				activityLog = new List<ActivityLog>();

			activityLog.Add(log);
		}
        
		/// <summary>
		/// Returns the pending list itself, which is empty again after OnSaved.
		/// </summary>
		public IEnumerable<ActivityLog> GetLogs()
		{
			return activityLog;
		}

		private T Clone()
		{
			var entClone = GetCloneEntity();

			// Reset before the null check, so even a failed snapshot leaves an empty map rather
			// than stale entries.
			entityCloneCollections = new Dictionary<string, List<XPObject>>();

			if (entClone == null)
				return default(T);

			var properties = this.GetType().GetProperties();
			foreach (var property in properties)
			{
				try
				{
					var propertyInfo = this.GetType().GetProperty(property.Name);
					if (propertyInfo == null)
						continue;

					if (propertyInfo.CanWrite)
					{
						// Property values are copied as they are, so a reference-type value is
						// shared by the object and its snapshot.
						property.SetValue(entClone, propertyInfo.GetValue(this, null), null);
					}

					if ((property.PropertyType.BaseType != null) && property.PropertyType.BaseType.Name == "XPBaseCollection")
					{
						var baseCollection = property.GetValue(this, null) as XPBaseCollection;
						if (baseCollection != null && !entityCloneCollections.ContainsKey(property.Name))
							entityCloneCollections.Add(property.Name, new List<XPObject>());

                        // Items of classes without CanBeModified are stored as the same instances,
                        // which is enough because only their Oids are compared. Items that can be
                        // modified are copied instead, so the later ToString comparison sees their
                        // old state.
                        if (!CollectionCanBeModified(baseCollection))
                        {
                            if (baseCollection != null)
                                foreach (XPObject obj in baseCollection)
                                {
                                    AddToEntityCloneCollections(property.Name, obj);
                                }
                        }
                        else
                        {
                            try
                            {
                                foreach (XPObject obj in baseCollection)
                                {
                                    // Any exception while copying an item is swallowed, which can
                                    // leave the snapshot list for this property incomplete.
                                    var cloneObject = CloneXPObject(obj, baseCollection.GetObjectClassInfo()) as XPObject;
                                    AddToEntityCloneCollections(property.Name, cloneObject);
                                }
                            }
                            catch { }
                        }
					}
				}
				catch (AmbiguousMatchException e)
				{
					SolmerenLogger.Log(ErrorLevels.Log, e);
				}
			}
			
			return entClone;
		}

		/// <summary>
		/// Builds a shallow copy of one collection item in a new Session, copying every writable
		/// property; a property that throws is skipped.
		/// </summary>
		private object CloneXPObject(object baseItem, DevExpress.Xpo.Metadata.XPClassInfo classInfo)
		{
			var type = classInfo.ClassType;

			var entClone = GetObjectCloneEntity(type) as XPObject;

			var properties = type.GetProperties();
			foreach (var property in properties)
			{
				try
				{
					var propertyInfo = type.GetProperty(property.Name);
					if (propertyInfo == null)
						continue;

					if (propertyInfo.CanWrite)
					{
						property.SetValue(entClone, propertyInfo.GetValue(baseItem, null), null);
					}
				}
				catch { }
			}
			
			return entClone;

		}

		private void AddToEntityCloneCollections(string propertyName, XPObject item)
		{
			if (!entityCloneCollections.ContainsKey(propertyName))
			{
				entityCloneCollections.Add(propertyName, new List<XPObject>());
			}
			entityCloneCollections[propertyName].Add(item);
		}

		/// <summary>
		/// Returns null for ActivityLog types, which keeps logs out of edit mode. T must have a
		/// public constructor taking a Session, or Invoke is called on a null constructor and
		/// throws.
		/// </summary>
		private T GetCloneEntity()
		{
			if (typeof(T).Name == typeof(ActivityLog).Name)
				return default(T);

			ConstructorInfo constructor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.Public, null,
			                                                       new[] { typeof(Session) }, null);
			T instance = (T)constructor.Invoke(BindingFlags.NonPublic,
			                                   null,
			                                   new object[] { new Session() }, Thread.CurrentThread.CurrentCulture);
			return instance;
		}

		private object GetObjectCloneEntity(Type type)
		{
			if (typeof(object).Name == typeof(ActivityLog).Name)
				return null;

			ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null,
															   new[] { typeof(Session) }, null);
			var instance = constructor.Invoke(BindingFlags.NonPublic,
											   null,
											   new object[] { new Session() }, Thread.CurrentThread.CurrentCulture);
			return instance;
		}

		/// <summary>
		/// Runs from OnSaving. A null UpdatedOn means the first save, which queues only a Created
		/// log; later saves diff each property against the snapshot, but only in edit mode.
		/// </summary>
		private void SetLog()
		{
			if (UpdatedOn == null)
			{
                if (typeof(T).Name != typeof(ActivityLog).Name)
                {
                    var log = new ActivityLog(Session) { EntityOid = Oid, EntityName = GetType().Name, Type = ActivityLog.ModificationTypes.Created };
                    AddLog(log);
                }
				return;
			}

			if (entityClone == null)
				return;

			var properties = this.GetType().GetProperties();
			foreach (var property in properties)
			{
				try
				{
					var propertyInfo = this.GetType().GetProperty(property.Name);
					if (propertyInfo == null)
						continue;

                    if (property.Name == "Oid")
                        continue;

                    // UpdatedOn was just restamped in OnSaving and would always differ, so it is
                    // excluded together with Oid and CC.
                    if (property.Name == "CC" || property.Name == "UpdatedOn")
                        continue;

					// Both are called for every property, and each one checks on its own whether
					// it applies: writable scalar or collection.
					SetLogPropertyCanWrite(property, propertyInfo);
					SetLogCollectionProperty(property);
				}
				catch (AmbiguousMatchException e)
				{
				}
			}
		}

		private void SetLogCollectionProperty(PropertyInfo property)
		{
			if ((property.PropertyType.BaseType != null) && property.PropertyType.BaseType.Name == "XPBaseCollection")
			{
				var baseCollection = property.GetValue(this, null) as XPBaseCollection;
				var cloneCollection = new List<XPObject>();
				// With no snapshot list for the property, the comparison runs against an empty
				// list, and every current member is logged as Added.
				if (entityCloneCollections.ContainsKey(property.Name))
				{
					cloneCollection = entityCloneCollections[property.Name];
				}

				SetLogCollectionPropertyAdded(property, baseCollection, cloneCollection);
				SetLogCollectionPropertyRemoved(property, baseCollection, cloneCollection);
				SetLogCollectionPropertyModified(property, baseCollection, cloneCollection, property.PropertyType);
			}
		}

		/// <summary>
		/// Each snapshot member whose Oid is missing from the current collection is logged as
		/// Removed, with its snapshot ToString as OldValue.
		/// </summary>
		private void SetLogCollectionPropertyRemoved(PropertyInfo property, XPBaseCollection baseCollection, List<XPObject> cloneCollection)
		{
			foreach (var clonedObj in cloneCollection)
			{
				var added = false;
				foreach (XPObject obj in baseCollection)
				{
					if (clonedObj.Oid == obj.Oid)
					{
						added = true;
						break;
					}
				}

				if (!added)
				{
                    var log = new ActivityLog(Session) { EntityOid = Oid, EntityName = GetType().Name, ChildOid = clonedObj.Oid, ChildName = clonedObj.GetType().Name, Type = ActivityLog.ModificationTypes.Removed, PropertyName = GetDisplayName(property.Name), OldValue = clonedObj.ToString() };
					AddLog(log);
				}
			}
		}

		/// <summary>
		/// Each current member whose Oid is missing from the snapshot is logged as Added, with its
		/// ToString as NewValue.
		/// </summary>
		private void SetLogCollectionPropertyAdded(PropertyInfo property, XPBaseCollection baseCollection, List<XPObject> cloneCollection)
		{
			foreach (XPObject obj in baseCollection)
			{
				var added = false;
				foreach (var clonedObj in cloneCollection)
				{
					if (obj.Oid == clonedObj.Oid)
					{
						added = true;
						break;
					}
				}

				if (!added)
				{
					var log = new ActivityLog(Session) { EntityOid = Oid, EntityName = GetType().Name, ChildOid = obj.Oid, ChildName = obj.GetType().Name, Type = ActivityLog.ModificationTypes.Added, NewValue = obj.ToString(), PropertyName = GetDisplayName(property.Name)};
					AddLog(log);
				}
			}
		}

        /// <summary>
        /// Reads the CanBeModified custom attribute from the item class's XPO metadata and converts
        /// its value with Convert.ToBoolean. A null collection, a missing attribute or any
        /// exception gives false.
        /// </summary>
        private bool CollectionCanBeModified(XPBaseCollection baseCollection)
        {
            if (baseCollection == null)
                return false;

            try
            {
                var attr = (baseCollection.GetObjectClassInfo() as DevExpress.Xpo.Metadata.XPTypeInfo).GetAttributeInfo("CanBeModified");

                var canBeModified = false;

                if (attr != null)
                {
                    canBeModified = Convert.ToBoolean((attr as DevExpress.Xpo.CustomAttribute).Value);
                }

                return canBeModified;
            }
            catch 
            {
                return false;
            }
        }

		/// <summary>
		/// Only members present in both the snapshot and the current collection, matched by Oid,
		/// are compared; after a match the inner loop stops.
		/// </summary>
		private void SetLogCollectionPropertyModified(PropertyInfo property, XPBaseCollection baseCollection, List<XPObject> cloneCollection, Type propertyType)
		{
            try
            {
                /*
                 * This function runs Object.ToString() of collections, however User Defined Function should provide this method to ensure proper ActivityLog working
                 */
                if (CollectionCanBeModified(baseCollection))
                {
                    foreach (XPObject obj in baseCollection)
                    {
                        foreach (var clonedObj in cloneCollection)
                        {
                            if (clonedObj.Oid == obj.Oid)
                            {
                                if (clonedObj.ToString() != obj.ToString())
                                {
                                    var log = new ActivityLog(Session);
                                    log.EntityOid = Oid;
                                    log.EntityName = GetType().Name;
                                    log.ChildOid = obj.Oid;
                                    log.ChildName = obj.GetType().Name;
                                    log.Type = ActivityLog.ModificationTypes.Modyfied;
                                    log.PropertyName = GetDisplayName(property.Name);
                                    log.OldValue = clonedObj.ToString();
                                    log.NewValue = obj.ToString();
                                    AddLog(log);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
		}

		/// <summary>
		/// Old and new values go through the same three-way null/Equals test as HasBeenModified; a
		/// null side is stored as an empty string, so null to "X" logs OldValue "" and NewValue
		/// "X".
		/// </summary>
		private void SetLogPropertyCanWrite(PropertyInfo property, PropertyInfo propertyInfo)
		{
			if (propertyInfo.CanWrite)
			{
				if (((property.GetValue(entityClone, null) == null) && (property.GetValue(this, null) != null)) ||
					((property.GetValue(entityClone, null) != null) && (property.GetValue(this, null) == null)) ||
					((property.GetValue(entityClone, null) != null && property.GetValue(this, null) != null) && !(property.GetValue(entityClone, null).Equals(property.GetValue(this, null)))))
				{
					var oldVal = property.GetValue(entityClone, null);
					var newVal = property.GetValue(this, null);
					ActivityLog log = new ActivityLog(Session);
					log.EntityOid = Oid;
					log.EntityName = GetType().Name;
					log.Type = ActivityLog.ModificationTypes.Modyfied;
					log.OldValue = oldVal == null ? string.Empty : oldVal.ToString();
					log.NewValue = newVal == null ? string.Empty : newVal.ToString();
					log.PropertyName = GetDisplayName(property.Name);
					AddLog(log);
				}
			}
		}

		/// <summary>
		/// Uses the DisplayName attribute text when the property has one; for example, Name on
		/// XPDictionaryObject is logged as "Nazwa". Otherwise the raw property name is used, and
		/// First picks the first member when a name is declared more than once.
		/// </summary>
		string GetDisplayName(string propertyName)
		{
			string retVal = null;
			Attribute classAttribute = Attribute.GetCustomAttribute(
				GetType().GetMember(propertyName).First(),
				typeof(DisplayNameAttribute));

			if(classAttribute != null && classAttribute is DisplayNameAttribute)
			{
				retVal = (classAttribute as DisplayNameAttribute).DisplayName;
			}
			else
			{
				retVal = propertyName;
			}

			return retVal;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Must be called before edits for IsModified and the per-property logs to work; calling it
		/// again resets the baseline to the current state.
		/// </summary>
		public void SetEditMode()
		{
			entityClone = Clone();
		}
        #endregion
	}
}
