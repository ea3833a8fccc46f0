/*
 * Describes one entry in a package by folder, optional subfolder and file name. Path joins
 * whichever of them are set with backslashes, the same form ZipxFiles.GetInfo matches against. The
 * obsolete Type property maps the bare file name onto the older LapxFileElementType kinds. Apart
 * from DisplayName, which has an internal setter, the values are fixed by the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Solmeren.Zipx.Common;
namespace Solmeren.Zipx
{
    /// <summary>
    /// Sealed, and its location properties have private setters, so ZipxFiles can share instances
    /// as fixed constants.
    /// </summary>
    public sealed class ZipxFileInfo
    {
        /// <summary>
        /// Folder wewnątrz zipx
        /// </summary>
        public string Folder { get; private set; }

        /// <summary>
        /// Podfolder wewnątrz zipx
        /// </summary>
        public string SubFolder { get; private set; }

        public string FileName { get; private set; }

        /// <summary>
        /// Empty parts are skipped: ("Properties", null, "mark.xml") gives "Properties\mark.xml", a
        /// folder alone gives "Properties\" with a trailing separator, and nothing set gives an
        /// empty string.
        /// </summary>
        public string Path
        {
            get
            {
                string path = string.Empty;
                if (!string.IsNullOrEmpty(Folder))
                    path += Folder + "\\";
                if (!string.IsNullOrEmpty(SubFolder))
                    path += SubFolder + "\\";
                if (!string.IsNullOrEmpty(FileName))
                    path += FileName;
                return path;


            }

        }

        /// <summary>
        /// Only the bare file name counts, and it is lower-cased first, so "Content\AKT.XML" maps
        /// to XML; any name not listed stays OTHER.
        /// </summary>
        [Obsolete("Typ pliku wg. starego układu. W celach zgodności z e-Redakcją.")]
        public LapxFileElementType Type
        {
            get
            {
                var type = LapxFileElementType.OTHER;
                var fileName = System.IO.Path.GetFileName(FileName).ToLower();

                switch (fileName)
                {
                    case "akt.xml":
                        type = LapxFileElementType.XML;
                        break;

                    case "akt.pdf":
                        type = LapxFileElementType.PDF;
                        break;

                    case "printable.html":
                        type = LapxFileElementType.HTML_PRINTABLE;
                        break;

                    case "legalact.html":
                        type = LapxFileElementType.HTML_EDITABLE;
                        break;

                    case "default.lapc":
                        type = LapxFileElementType.DOCUMENT_OPTIONS;
                        break;
                }
                
                // A name beginning with "zalacznik" replaces the switch result: if what is left of
                // the name is a GUID the file is ATTACHMENT_INCLUDED, so "Zalacznik3.pdf" with "3"
                // fails the parse and becomes ATTACHMENT.
                if (fileName.StartsWith("Zalacznik".ToLower()))
                {
                    var id = System.IO.Path.GetFileNameWithoutExtension(fileName).Remove("Zalacznik".ToLower());
                    // Wbudowane w akt pliki, które nie posiadają swojego tytułu w XML pochodzą stąd, że
                    // jak wczyta się plik HTML, to nie ma tytułów
                    try
                    {
                        var guid = new Guid(id);
                        type = LapxFileElementType.ATTACHMENT_INCLUDED;
                    }
                    catch { type = LapxFileElementType.ATTACHMENT; }

                }
                
                return type;                
            }
        }

        public string DisplayName { get; internal set; }

        private ZipxFileInfo()
        {
            this.DisplayName = String.Empty;
        }

        public ZipxFileInfo(string filename)
            : this(null, null, filename)
        { }

        public ZipxFileInfo(string folder, string filename)
            : this(folder, null, filename)
        { }

        /// <summary>
        /// No argument is checked, so null parts are allowed and simply left out of Path.
        /// </summary>
        public ZipxFileInfo(string folder, string subfolder, string filename)
        {
            this.Folder = folder;
            this.SubFolder = subfolder;
            this.FileName = filename;
        }
    }
}
