using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing;

namespace VELVENEX.Editor.Common.WinApi
{
    /// <summary>
    /// Wraps the shell association query to get the name and icons of the program that opens a file
    /// type.
    /// </summary>
    public static class AssocQueryStringHelper
    {
        enum AssocF
        {
            ASSOCF_NONE = 0x00000000,
            ASSOCF_INIT_NOREMAPCLSID = 0x00000001,  //  do not remap clsids to progids
            ASSOCF_INIT_BYEXENAME = 0x00000002,  //  executable is being passed in
            ASSOCF_OPEN_BYEXENAME = 0x00000002,  //  executable is being passed in
            ASSOCF_INIT_DEFAULTTOSTAR = 0x00000004,  //  treat "*" as the BaseClass
            ASSOCF_INIT_DEFAULTTOFOLDER = 0x00000008,  //  treat "Folder" as the BaseClass
            ASSOCF_NOUSERSETTINGS = 0x00000010,  //  no HKCU association -- THIS WILL CHANGE!
            ASSOCF_NOTRUNCATE = 0x00000020,  //  don't truncate the return string
            ASSOCF_VERIFY = 0x00000040,  //  verify data is accurate (DISK HITS)
            ASSOCF_REMAPRUNDLL = 0x00000080,  //  actually gets info about rundlls target if applicable
            ASSOCF_NOFIXUPS = 0x00000100,  //  do not attempt to fix errors if found
            ASSOCF_IGNOREBASECLASS = 0x00000200,  //  don't recurse into the baseclass
            ASSOCF_INIT_IGNOREUNKNOWN = 0x00000400,  //  Don't use the "Unknown" progid--NT5 ONLY
            ASSOCF_INIT_FIXED_PROGID = 0x00000800,  //  pszAssoc is a progid, not a string of some other type   
            ASSOCF_IS_PROTOCOL = 0x00001000,  //  pszAssoc is a protocol   
            ASSOCF_INIT_FOR_FILE = 0x00002000
        }
        enum AssocStr
        {
            ASSOCSTR_COMMAND = 1,  //  shell\verb\command string
            ASSOCSTR_EXECUTABLE,  //  the executable part of command string
            ASSOCSTR_FRIENDLYDOCNAME,  //  friendly name of the document type
            ASSOCSTR_FRIENDLYAPPNAME,  //  friendly name of executable
            ASSOCSTR_NOOPEN,  //  noopen value
            ASSOCSTR_SHELLNEWVALUE,  //  query values under the shellnew key
            ASSOCSTR_DDECOMMAND,  //  template for DDE commands
            ASSOCSTR_DDEIFEXEC,  //  DDECOMMAND to use if just create a process
            ASSOCSTR_DDEAPPLICATION,  //  Application Name in DDE broadcast
            ASSOCSTR_DDETOPIC,  //  Topic Name in DDE broadcast
            ASSOCSTR_INFOTIP,  //  info tip for an item, or list of properties to create info tip from
            ASSOCSTR_QUICKTIP,  //  same as ASSOCSTR_INFOTIP, except, this list contains only quickly retrievable properties
            ASSOCSTR_TILEINFO,  //  similar to ASSOCSTR_INFOTIP - lists important properties for tileview
            ASSOCSTR_CONTENTTYPE,  //  MIME Content type
            ASSOCSTR_DEFAULTICON,  //  Default icon source
            ASSOCSTR_SHELLEXTENSION,  //  Guid string pointing to the Shellex\Shellextensionhandler value.
            ASSOCSTR_DROPTARGET,  //  Drop Target's CLSID
            ASSOCSTR_DELEGATEEXECUTE,  //  DelegateExecute CLSID
            ASSOCSTR_SUPPORTED_URI_PROTOCOLS,  // ',' seperated protocols supported by the app for a uri assoc -
            ASSOCSTR_MAX  //  last item in the ASSOCSTR enum
        }
        [DllImport("Shlwapi.dll", CharSet = CharSet.Unicode)]
        static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, [Out] StringBuilder pszOut, ref uint pcchOut);

        /// <summary>
        /// Get friendly name of executable
        /// </summary>
        /// <param name="fileName">File name. Example "Solmeren.docx"</param>
        /// <returns></returns>
        public static string GetFriendlyAppName(string fileName)
        {
            // The dot is always prepended, so a name with no extension gives "." and is rejected
            // by the check below.
            string extension = "." + fileName.FileGetExt(true);

            if (extension.IsNotNullOrEmpty() && extension != ".")
            {
                // Any lookup failure, including an unregistered extension, ends in an empty string
                // rather than an exception.
                try
                {
                    return AssocQueryString(AssocStr.ASSOCSTR_FRIENDLYAPPNAME, extension);
                }
                catch
                {
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Get small icon of executable
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetSmallIcon(string fileName)
        {            
            try
            {
                // ExtractAssociatedIcon needs a path to an existing file, not just an extension. A
                // missing file throws and is reported as null.
                System.Drawing.Icon sysicon = System.Drawing.Icon.ExtractAssociatedIcon(fileName);
                // The bitmap is drawn at 16x16 whatever sizes the icon holds. The caller owns the
                // returned Bitmap and should dispose it.
                return ConvertFromIconToBitmap(sysicon, new System.Drawing.Size(16, 16));

            }
            catch
            { }
            return null;
        }

        public static System.Drawing.Bitmap GetLargeIcon(string fileName)
        {
            try
            {
                System.Drawing.Icon sysicon = System.Drawing.Icon.ExtractAssociatedIcon(fileName);
                // This is the same as GetSmallIcon, only drawn at 32x32.
                return ConvertFromIconToBitmap(sysicon, new System.Drawing.Size(32, 32));

            }
            catch
            { }
            return null;
        }

        private static System.Drawing.Bitmap ConvertFromIconToBitmap(System.Drawing.Icon ic, System.Drawing.Size sz)
        {          
            System.Drawing.Bitmap myBitmap = new System.Drawing.Bitmap(sz.Width, sz.Height);

            using (System.Drawing.Graphics myGraph = System.Drawing.Graphics.FromImage(myBitmap))
            {
                // Clearing to transparent keeps the corners of non-rectangular icons see-through.
                myGraph.Clear(System.Drawing.Color.Transparent);
                myGraph.DrawIcon(ic, new System.Drawing.Rectangle(0, 0, sz.Width, sz.Height));
            }

            return myBitmap;
        }


        private static string AssocQueryString(AssocStr association, string extension)
        {

            // The first call passes no buffer and gets the needed length, counted in characters
            // and including the terminating null.
            uint pcchOut = 0;
            uint pathResult = AssocQueryString(AssocF.ASSOCF_NONE, association, extension, null, null, ref pcchOut);

            // With a null buffer, a return of 1 (S_FALSE) means the length was written. Any other
            // code means the lookup failed.
            if (pathResult != 1)
            {
                throw new InvalidOperationException("Could not determine associated string");
            }

            StringBuilder sb = new StringBuilder((int)pcchOut);
            // The second call fills the buffer sized from the first call, and 0 (S_OK) means
            // success.
            pathResult = AssocQueryString(AssocF.ASSOCF_NONE, association, extension, null, sb, ref pcchOut);
            if (pathResult != 0)
            {
                throw new InvalidOperationException("Could not determine associated string");
            }

            return sb.ToString();
        }
    }
}
