/*
 * Adds a header and title to an act's attachment that is stored as a separate PDF file. The act's
 * configuration is read from the zipx archive, and every internal relation in it is wrapped as an
 * IXmlInfo. The relation whose Id matches the attachment id is passed to a ControllerLegislator,
 * together with the full list, the document options and the act's mark, and that object does the
 * drawing. If a file is missing, the id is empty or the id is unknown, the call ends without doing
 * anything or raising an error.
 */
using System;
using System.Linq;
using CommonShared.Enumerations;

using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Common;

using Solmeren.Common;


namespace VELVENEX.Export.Controllers
{
    public class AppendBinaryAttachmentHeaderController : IDisposable
    {
        /// <summary>
        /// Dodanie nagłówka do załacznika w postaci osobnego pliku PDF
        /// </summary>
        /// <param name="attachmentPdfFileName">Plik zawierający załącznik w postaci PDF</param>
        /// <param name="zipxFilePath">Ścieżka do aktu</param>
        /// <param name="attachmentId">Identyfikator załącznika</param>
        public void AppendBinaryAttachmentHeader(string attachmentPdfFileName, string attachmentId, string zipxFilePath)
        {
            if (zipxFilePath.FileExists() && attachmentPdfFileName.FileExists() && attachmentId.IsNotNullOrEmpty())
            {
                // otwieranie archiwum Zipx
                using (IZipxFileController zipx = ZipxFileController.Open(zipxFilePath , null))
                {

                    IZipxConfiguration conf = new ZipxConfiguration();
                    // The configuration is loaded while the archive is still open, and everything
                    // below reads it inside this using block.
                    conf.LoadConfigurationFromZipx(zipx);

                    var xmlDefinitions = conf.InternalRelations.Select(x => (IXmlInfo)new InternalRelationXmlInfo(x));

                    IXmlInfo attachmentXmlInfo = xmlDefinitions.Where(x => x.Id == attachmentId).FirstOrDefault();

                    // FirstOrDefault yields null when no relation carries this id, and in that
                    // case the archive is closed without changes.
                    if (attachmentXmlInfo.IsNotNull())
                    {
                        using (ControllerLegislator legi = new ControllerLegislator(false))
                        {
                            legi.AppendBinaryHeaderAndTitle(conf.DocumentOptions, conf.Mark, xmlDefinitions, attachmentXmlInfo, attachmentPdfFileName, false);
                        }
                    }
                }

            }
        }

        public void Dispose()
        {
            
        }
    }
   
}
