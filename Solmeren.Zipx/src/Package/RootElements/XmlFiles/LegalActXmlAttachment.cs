/*
 * Holds an attachment's number, text, title, file name, ids and binary and island flags; outside
 * code can only read them, and most setters are protected so derived types can fill them.
 */
namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
	public partial class LegalActXmlAttachment
	{
		#region Properties

		public string Number
		{
			get;
			protected set;
		}

		public string Text
		{
			get;
			protected set;
		}

		public string Title
		{
			get;
			protected set;
		}

		public string FileName
		{
			get;
			protected set;
		}

		/// <summary>
		/// IsBinary and IsIsland have private setters, so unlike the other values a derived type
		/// cannot set them.
		/// </summary>
		public bool IsBinary { get; private set; }

		public bool IsIsland { get; private set; }

		public string Id { get; protected set; }

		public string ParentId { get; protected set; }

		#endregion

		#region Constructors

		/// <summary>
		/// ParentId starts empty rather than null.
		/// </summary>
		protected LegalActXmlAttachment()
		{
			ParentId = string.Empty;
		}

		#endregion
	}
}
