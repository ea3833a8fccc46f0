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

        /// <summary>The configuration of the open package.</summary>
        Solmeren.Zipx.Package.Properties.IZipxConfiguration ZipxConf { get; }

        /// <summary>The path of the open package.</summary>
        string FileName { get; }

        /// <summary>Whether the program runs as the free version (the side panel then hides the legal basis).</summary>
        Solmeren.Common.LegalActXml.Enumerations.BooleanValues IsFreeVersion { get; }

        /// <summary>Whether the open act is a process version (the side panel then offers its unit menu).</summary>
        Solmeren.Common.LegalActXml.Enumerations.BooleanValues IsProcessVersion { get; }

        /// <summary>Saves the document of the given editor into the package.</summary>
        void SaveToZipx(System.Windows.Forms.Control editor);

        void Sign(bool isInitials, bool removeOldSign);

        void VerifySignatures();

        void ShowSignatures();

        void AppendDateAndNumber();

        void RemoveInitials(bool reload, bool removeSignatures, bool removeNonDigitalSignatures);

        void RemoveSignatures();

        void CreateSignatureInfoPdf();
    }
}
