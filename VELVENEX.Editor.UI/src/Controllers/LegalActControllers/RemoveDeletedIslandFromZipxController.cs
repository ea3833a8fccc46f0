/*
 * Deletes Wyspa package files that are no longer named by any island marked w-tresci in the
 * document, leaving the files of those islands untouched.
 */
using Solmeren.Zipx;
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.UI.Controllers.LegalActControllers
{
    class RemoveDeletedIslandFromZipxController : IDisposable
    {
        public void Dispose()  {}

        public bool RemoveDeletedIslandFromZipx(XElement xml, IZipxFileController zipx)
        {
            // A null document or package skips all work.
            if (xml.IsNotNull() && zipx.IsNotNull())
            {
                // The query is lazy and is evaluated again for each file below.
                var islands = xml.Descendants(N("wyspa")).Where(x => x.Attribute("w-tresci").Value.ToBool());
                var files = zipx.GetFileNames(@"^(Wyspa.+)", false);

                foreach (var file in files)
                {
                    if (islands.Where(x => x.Attribute("nazwa").Value == file).Count() <= 0)
                        zipx.FileDelete(file, true);
                }
            }
            return false;
        }

        private XName N(string localName) { return Solmeren.Zipx.Package.RootElements.Common.NamespaceHelper.N(localName); }
    }
}
