using Solmeren.Zipx.Package.RootElements.Common.Enumerations;
using System;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
	/// <summary>
	/// Represents a signature data object.
	/// </summary>
	public class SignatureData
	{
		/// <summary>
		/// Gets or sets a signing person first name.
		/// </summary>
		/// <value>The first name.</value>
		public String FirstName { get; set; }

		/// <summary>
		/// Gets or sets a signing person surname.
		/// </summary>
		/// <value>The surname.</value>
		public String Surname { get; set; }

		/// <summary>
		/// Gets or sets a signing person university degree.
		/// </summary>
		/// <value>The university degree.</value>
		public String UniversityDegree { get; set; }

		/// <summary>
		/// Gets or sets a signing person job function.
		/// </summary>
		/// <value>The function.</value>
		public String Function { get; set; }

		/// <summary>
		/// Gets or sets a type of authorization.
		/// </summary>
		/// <value>The type of authorization.</value>
		public String AuthorizationType { get; set; }

		/// <summary>
		/// Gets or sets a name of person who approved signing.
		/// </summary>
		/// <value>The name of person who approved signing.</value>
		public String ApprovedBy { get; set; }

		/// <summary>
		/// Gets or sets an aligment of signature block.
		/// </summary>
		/// <value>The aligment.</value>
		public String Align { get; set; }

		/// <summary>
		/// Gets or sets a type of signature.
		/// </summary>
		/// <value>The type.</value>
		public SignatureType Type { get; set; }
	}
}
