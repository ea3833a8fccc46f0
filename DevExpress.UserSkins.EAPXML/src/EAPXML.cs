/*
 * Supplies a fixed pair of strings through a read-only property.
 */
namespace DevExpress.UserSkins
{
	public class EAPXML
	{
		public string[] SkinInfo1
		{
			get
			{
				// Each get builds a new array, so a caller's changes never carry over to later
				// reads.
				string[] strArrays = new string[2];
				strArrays[0] = "VelvenexXml";
				strArrays[1] = "eapxml.";
				return strArrays;
			}
		}
		public EAPXML()
		{			
		}
	}
}
