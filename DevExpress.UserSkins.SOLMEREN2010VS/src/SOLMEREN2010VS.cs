/*
 * Returns a fixed two-string description of a skin, a title and its lowercase form, through a
 * read-only property.
 */
namespace DevExpress.UserSkins {
    public class SOLMEREN2010VS {
        public string[] SkinInfo1 {
            get {
                // Each read builds a new array, so a caller that changes the returned strings
                // leaves later reads unchanged.
                string[] RetVal = new string[2];
                RetVal[0] = "SOLMEREN 2010 Visual Studio";
                RetVal[1] = "solmeren 2010 visual studio.";
                return RetVal;
            }
        }
    }
}
