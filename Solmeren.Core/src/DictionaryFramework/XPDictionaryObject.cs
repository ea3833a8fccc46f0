/*
 * Abstract base for dictionary entries. It adds a display Name, a hidden flag and two optional
 * indexes to the repository object, refuses deletion of predefined entries and exposes Oid through
 * IXPDictionaryObject.
 */
using System;
using Solmeren.Core.ActivityLogs;
using Solmeren.Core.RepositoryFramework;
using DevExpress.Xpo;

namespace Solmeren.Core.DictionaryFramework
{
	[NonPersistent]
	public abstract class XPDictionaryObject<T> : XPRepositoryObject<T>, IXPDictionaryObject
		where T : XPRepositoryObject<T>
	{
		[DisplayName("Nazwa")]
		public virtual string Name
		{
			get;
			set;
		}

		public bool IsHidden
		{
			get;
			set;
		}

		public int? Index
		{
			get;
			set;
		}

		public int? SortingIndex
		{
			get;
			set;
		}

		public override string CanBeDeleted
		{
			get
			{
				// A non-null Index marks a predefined entry, and the returned message blocks its
				// deletion; otherwise the base rule applies.
				if (Index != null)
					return "Obiekt nie może zostać usunięty, gdyż jest predefiniowanym słownikiem!";

				return base.CanBeDeleted;
			}
		}

		public XPDictionaryObject(Session session)
			: base(session)
		{

		}

		/// <summary>
		/// Loads the stored copy by Oid in a fresh UnitOfWork and reports dirty when its UpdatedOn
		/// differs from this instance's; if no stored copy is found, the result is false.
		/// </summary>
		protected bool CheckIfIsDirty<TX>() where TX : XPDictionaryObject<TX>
	    {
            var repositoryObject = new DictionaryServiceBase<TX>(new UnitOfWork()).GetBy(Oid);
			if (repositoryObject != null)
			    return repositoryObject.UpdatedOn != UpdatedOn;
			return false;
		}

		#region IXPDictionaryObject Members

		int IXPDictionaryObject.Oid
		{
			get { return Oid; }
			set { Oid = value; }
		}

		#endregion
	}
}
