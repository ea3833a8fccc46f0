using System;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using ICSharpCode.SharpZipLib.Zip;

namespace Solmeren.Zipx.Common
{
    public abstract class BaseInternalFilesController : IInternalFilesController, IDisposable
    {
        /// <summary>
        /// Adds the internal files of a package during conversion; each controller supplies its own.
        /// </summary>
        public abstract void CreateInternalFiles(IZipxFile zipx);

        /// <summary>
        /// Pobiera wartość atrybutów dla parametrów dokumentu
        /// </summary>
        public virtual XElement GetDefaultFormatting()
        {
            // Options come from Utils on every call. Overrides can supply other defaults.
            return Utils.GetConfigDocumentOptionsData();
        }

        /// <summary>
        /// Metoda służąca do zwolenienia zasobów wykorzystywanych przez Solmeren.Zipx.Common.
        /// </summary>
        public void Dispose()
        {
            // Dispose releases memory held through Utils, because this class keeps no state of its
            // own.
            Utils.ClearMemory();
        }
    }
}
