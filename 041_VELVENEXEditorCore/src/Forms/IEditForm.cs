using System;
using System.Xml.Linq;
using Solmeren.CommonClasses;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;

namespace VELVENEX.Editor.Core.Forms
{
    public interface IEditForm
    {
        /// <summary>Export of the open document (an attachment tab converts its file to PDF through it).</summary>
        VELVENEX.Editor.UI.Forms.EditFormFunctionality.IExportFileHelper ExportFileHelper { get; }

        /// <summary>
        /// Raised with the loaded package as its payload.
        /// </summary>
        event EventHandler<EventArgs<IZipxFileController>> ZipxLoaded;

        /// <summary>
        /// Raised with the changed XML element as its payload.
        /// </summary>
        event EventHandler<EventArgs<XElement, bool>> XmlChanged;

        /// <summary>Applies the changes of the act's mark (metryka) to the open document (the main program calls it on a new or templated file).</summary>
        void ApplyMarkChanges();
    }
}
