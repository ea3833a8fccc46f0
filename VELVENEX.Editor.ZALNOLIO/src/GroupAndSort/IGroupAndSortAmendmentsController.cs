/*
 * Contract for a disposable service returning amendment XML grouped and sorted against source
 * document, configuration and folder id.
 */
using Solmeren.Zipx.Package.Properties;
using System;
using System.Xml.Linq;

namespace VELVENEX.Editor.ZALNOLIO.GroupAndSort
{
    public interface IGroupAndSortAmendmentsController : IDisposable
    {
        XElement GroupAndSortAmendments(XElement amendmentDocument, XElement sourceDocument, IZipxConfiguration zipxConf, string folderId);
    }
}
