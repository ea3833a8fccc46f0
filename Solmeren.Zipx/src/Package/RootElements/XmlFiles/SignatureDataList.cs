using System;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{	
	/// <summary>
	/// Represents a collection with signature data.
	/// </summary>
	public class SignatureDataList
	{
		/// <summary>
		/// Gets or sets a signature date.
		/// </summary>
		/// <value>The date.</value>
		public DateTime Date { get; set; }

		/// <summary>
		/// Gets or sets a name of legislative body.
		/// </summary>
		/// <value>The name of legislative body.</value>
		public String LegislativeBodyName { get; set; }

		/// <summary>
		/// Gets or sets a array with signing data.
		/// </summary>
		/// <value>The signatures.</value>
		public SignatureData[] Signatures { get; set; }
	}
}
