/*
 * Persistent record of one change to a repository entity, stored in the APP_ActivityLog table.
 * Each record identifies the changed entity by type name and Oid, and can also name a child object
 * in one of its collections and the property that changed. It keeps the old and new values as
 * text, along with form and user identifiers. XPRepositoryObject creates these records while an
 * entity is saved and saves them in the same session. DisplayString and ToString turn a record
 * into a readable sentence whose detail part depends on Type.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using Solmeren.Core.RepositoryFramework;
using DevExpress.Xpo;
using Solmeren.Common;

namespace Solmeren.Core.ActivityLogs
{
    [Persistent("APP_ActivityLog")]
	public class ActivityLog : XPRepositoryObject<ActivityLog>
    {
        #region Modification Type enum

        /// <summary>
        /// Stored with each record to choose which detail DisplayString appends; XPRepositoryObject
        /// uses Modyfied for changes to plain properties and for changed collection members.
        /// </summary>
        public enum ModificationTypes
        {
            [Description("Dodano")]
            Added,
            [Description("Usunięto")]
            Removed,
            [Description("Zmodyfikowano")]
            Modyfied,
            [Description("Utworzono")]
            Created,
            [Description("Wykasowano")]
            Deleted,
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Falls back to XPO's Session.DefaultSession; every log created in XPRepositoryObject
        /// passes the entity's own Session instead.
        /// </summary>
        public ActivityLog()
            : this(Session.DefaultSession) { }

        public ActivityLog(Session session)
            : base(session) { }

        #endregion

        #region Properties

        /// <summary>
        /// Example: Type Modyfied, PropertyName "Nazwa", OldValue "A", NewValue "B" yields "Pole
        /// Nazwa. ", then the type text and " obiekt.", then " Stara wartość: A. Nowa wartość: B.".
        /// The property prefix is dropped when PropertyName is null or empty, as it is on Created
        /// and Deleted records.
        /// </summary>
        public string DisplayString
        {
            get
            {
                var builder = new StringBuilder();

                if (!String.IsNullOrEmpty(PropertyName))
                {
                    builder.Append("Pole ");
                    builder.Append(this.PropertyName);
                    builder.Append(". ");
                }

                builder.Append(this.Type.GetDescription());
                builder.Append(" obiekt.");

                // Added shows only NewValue and Removed only OldValue, which matches the value
                // XPRepositoryObject fills for collection entries; a Type outside the enum appends
                // no detail.
                switch (this.Type)
                {
                    case ModificationTypes.Added:
                        AddedString(builder);
                        break;
                    case ModificationTypes.Removed:
                        RemovedString(builder);
                        break;
                    case ModificationTypes.Modyfied:
                        ModyfiedString(builder);
                        break;
                    case ModificationTypes.Created:
                        CreatedString(builder);
                        break;
                    case ModificationTypes.Deleted:
                        DeletedString(builder);
                        break;
                }

                return builder.ToString();
            }
        }

        public int EntityOid
        {
            get;
            set;
        }

        public string EntityName
        {
            get;
            set;
        }

        /// <summary>
        /// Null for changes to the entity's own properties and for Created or Deleted records; set
        /// only when a collection member was added, removed or changed.
        /// </summary>
        public int? ChildOid
        {
            get;
            set;
        }

        public string ChildName
        {
            get;
            set;
        }

        public string PropertyName
        {
            get;
            set;
        }

        /// <summary>
        /// Size(-1) gives an unlimited-length column, since the values are ToString output of
        /// arbitrary objects.
        /// </summary>
        [Size(-1)]
        public string OldValue
        {
            get;
            set;
        }

        [Size(-1)]
        public string NewValue
        {
            get;
            set;
        }

        public string FormId
        {
            get;
            set;
        }

        public string UserId
        {
            get;
            set;
        }

        public ModificationTypes Type
        {
            get;
            set;
        }

        /// <summary>
        /// Returns an empty string where the base class returns null.
        /// </summary>
        public override string CanBeDeleted
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Logs have no rules to check, so the Validate call made in XPRepositoryObject.OnSaving
        /// never rejects them.
        /// </summary>
        public override void Validate()
        {
        }

        /// <summary>
        /// Example: EntityName Order and EntityOid 7 produce "Dziennik zmian obiektu. Order (7). "
        /// followed by DisplayString.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("Dziennik zmian obiektu. ");
            builder.Append(EntityName);
            builder.Append(" (");
            builder.Append(EntityOid);
            builder.Append("). ");
            builder.Append(this.DisplayString);

            return builder.ToString();
        }

        #endregion

        #region Private methods

        private void DeletedString(StringBuilder sb)
        {
            sb.Append(" Skasowanie obiektu.");
        }

        private void CreatedString(StringBuilder sb)
        {
            sb.Append(" Utworzenie obiektu.");
        }

        private void ModyfiedString(StringBuilder sb)
        {
            sb.Append(" Stara wartość: ");
            sb.Append(OldValue);
            sb.Append(". Nowa wartość: ");
            sb.Append(NewValue);
            sb.Append(".");
        }

        private void RemovedString(StringBuilder sb)
        {
            sb.Append(" Usunięta wartość: ");
            sb.Append(OldValue);
            sb.Append(".");
        }

        private void AddedString(StringBuilder sb)
        {
            sb.Append(" Dodana wartość: ");
            sb.Append(NewValue);
            sb.Append(".");
        }
        #endregion
    }
}
