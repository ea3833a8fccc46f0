using Solmeren.Zipx;
using System;

namespace VELVENEX.Editor.UI.Controllers.ZipxControllers
{
    internal class RemoveHtmlFilesFromZipxController : IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Removes the printable and VELVENEX_EDIT entries if present; a package lacking either is left
        /// unchanged.
        /// </summary>
        public void RemoveHtmlFilesFromZipx(IZipxFileController zipx)
        {
            if (zipx.FileExists(ZipxFiles.PRINTABLE))
            {
                zipx.FileDelete(ZipxFiles.PRINTABLE, true);
            }

            if (zipx.FileExists(ZipxFiles.VELVENEX_EDIT))
            {
                zipx.FileDelete(ZipxFiles.VELVENEX_EDIT, true);
            }
        }
    }
}
