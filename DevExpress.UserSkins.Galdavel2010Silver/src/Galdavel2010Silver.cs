/*
 * Supplies two fixed skin name strings through one property.
 */
using System.Resources;


namespace DevExpress.UserSkins {
	public class Galdavel2010Silver {
		public Galdavel2010Silver() { }
		/// <summary>
		/// Each read builds a new array.
		/// </summary>
		public string[] SkinInfo1 { get { return new string[] { "Galdavel 2010 Silver", "galdavel 2010 silver." }; }}
	}

}
