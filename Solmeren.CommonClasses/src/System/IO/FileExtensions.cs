/*
 * Wraps File.Exists and keeps the latest answer in a static field shared by every caller.
 */
namespace System.IO {
    public static class FileExtensions {
        private static bool exist;
        public static bool getFile(string myFile)
        {
             exist = File.Exists(myFile);
             return exist; 
        }
    }

}
