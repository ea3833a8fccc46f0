/*
 * Entry points for signature verification. The shorter overloads fill in false for the omitted
 * flags and pass on to fuller ones. Before verifying, each full overload shows a wait cursor in
 * GUI applications and initializes SigningController on first use. The package overload first
 * extracts the package into a fresh temporary folder and then verifies the XML file found there.
 */
namespace Solmeren.Security.SBXML.Verification
{
    using System.IO;
    using System.Windows.Forms;
    using Solmeren.CommonClasses;
    using Solmeren.Security.SBXML.Signing;
    using Solmeren.Zipx;
    using Solmeren.Zipx.Package;

    public static class VerificationController
    {
        public static SignaturesVerifyInfo Verify(string xmlFilePath)
        {
            return Verify(xmlFilePath, false, false);
        }

        public static SignaturesVerifyInfo Verify(string xmlFilePath, bool hideErrors, bool doNotVerifyTimeStamp)
        {
            return Verify(xmlFilePath, hideErrors, doNotVerifyTimeStamp, false);
        }

        /// <summary>
        /// This is the only overload that exposes doNotVerifyReference.
        /// </summary>
        public static SignaturesVerifyInfo Verify(string xmlFilePath, bool hideErrors, bool doNotVerifyTimeStamp, bool doNotVerifyReference)
        {
            if (AssemblyInformation.IsGuiApplication)
            {
                // Setting the cursor and pumping messages makes the wait cursor visible before the
                // long verification starts.
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents(); 
            }
            // Initialization happens lazily, only when it has not been done yet.
            if (!SigningController.Initialized)
            {
                SigningController.Initialize(); 
            }
            return new SignaturesVerifyInfo().Verify(xmlFilePath, hideErrors, doNotVerifyTimeStamp, doNotVerifyReference);
        }

        public static SignaturesVerifyInfo Verify(IZipxFile zipxFile)
        {
            return Verify(zipxFile, false, false);
        }

        public static SignaturesVerifyInfo Verify(IZipxFile zipxFile, bool hideErrors, bool doNotVerifyTimeStamp)
        {
            if (AssemblyInformation.IsGuiApplication)
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents(); 
            }
            if (!SigningController.Initialized)
            {
                SigningController.Initialize(); 
            }
            // Each call extracts into its own subfolder of the temp directory, under "VELVENEX" and a
            // generated id, so packages do not overwrite one another.
            var tempPath = Path.Combine(Path.GetTempPath(), @"VELVENEX\" + System.StringExtensions.GenerateId(string.Empty));
            // CreateDirectory also creates the intermediate "VELVENEX" folder when it is missing.
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath); 
            }
            zipxFile.Extract(tempPath);
            // The signed XML is expected at the package-defined file name in the root of the
            // extracted folder.
            var xmlFilePath = Path.Combine(tempPath, ZipxFiles.XML.FileName);
            return new SignaturesVerifyInfo().Verify(xmlFilePath, hideErrors, doNotVerifyTimeStamp);
        }
    }
}
