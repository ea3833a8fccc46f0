/*
 * Lists file formats. Most members carry their extension with a leading dot as Description, the
 * bare extension as Category and a MIME type as ContentType; only Zip and Any carry a Filter
 * string in the file dialog's "label|pattern" form. Members take implicit values from None as 0
 * upward in declaration order, so inserting one renumbers every member after it and changes any
 * stored integer. Lookups by attribute are not one-to-one, since several members share a content
 * type and META repeats the Xml description.
 */
using System.ComponentModel;
using Solmeren.Common.Attributes;

namespace System.IO {
    public enum FileFormats {
        /// <summary>
        /// None has empty Description and Category, so an empty extension maps to it, and it is
        /// also the default value 0.
        /// </summary>
        [Description("")]
        [Category("")]
        None,

        [Description(".xml")]
        [Category("xml")]
        [ContentType("text/xml")]
        Xml,

        [Description(".zipx")]
        [Category("zipx")]
        [ContentType("application/zipx")]
        Zipx,

        [Description(".lapx")]
        [Category("lapx")]
        Lapx,

        [Description(".pdf")]
        [Category("pdf")]
        [ContentType("application/pdf")]
        Pdf,

        [Description(".doc")]
        [Category("doc")]
        [ContentType("application/msWord")]
        Doc,

        /// <summary>
        /// Doc, Docx, Dot, Dotx and Docm all give application/msWord, so a content type alone
        /// cannot pick one of them back.
        /// </summary>
        [Description(".docx")]
        [Category("docx")]
        [ContentType("application/msWord")]
        Docx,

        [Description(".html")]
        [Category("html")]
        [ContentType("text/html")]
        Html,

        [Description(".zip")]
        [Category("zip")]
        [Filter("Pliki Archiwum (*.zip)|*.zip")]
        Zip,

        [Description(".jpg")]
        [Category("jpg")]
        [ContentType("image/jpeg")]
        Jpg,

        [Description(".jpeg")]
        [Category("jpeg")]
        [ContentType("image/jpeg")]
        Jpeg,

        [Description(".png")]
        [Category("png")]
        [ContentType("image/png")]
        Png,

        [Description(".bmp")]
        [Category("bmp")]
        [ContentType("image/bmp")]
        Bmp,

        [Description(".txt")]
        [Category("txt")]
        [ContentType("text/plain")]
        Txt,

        [Description(".rtf")]
        [Category("rtf")]
        [ContentType("text/richtext")]
        Rtf,

        [Description(".xls")]
        [Category("xls")]
        [ContentType("application/vnd.excel")]
        Xls,

        [Description(".xlsx")]
        [Category("xlsx")]
        [ContentType("application/vnd.excel")]
        Xlsx,

        [Description(".jar")]
        [Category("jar")]
        [ContentType("application/zip")]
        Jar,

        [Description(".bak")]
        [Category("bak")]
        [ContentType("application/bak")]
        Bak,

        [Description(".config")]
        [Category("config")]
        [ContentType("text/xml")]
        Config,

        [Description(".dot")]
        [Category("dot")]
        [ContentType("application/msWord")]
        Dot,

        [Description(".dotx")]
        [Category("dotx")]
        [ContentType("application/msWord")]
        Dotx,

        [Description(".docm")]
        [Category("docm")]
        [ContentType("application/msWord")]
        Docm,

        [Description(".odt")]
        [Category("odt")]
        [ContentType("application/vnd.oasis.opendocument.text")]
        Odt,

        /// <summary>
        /// Any uses the wildcard * as its extension and the all-files dialog filter.
        /// </summary>
        [Description(".*")]
        [Category("*")]
        [Filter("All files (*.*)|*.*")]
        Any,

        /// <summary>
        /// Suffix of a package file's metadata file; Solmeren.ProjectsCommon's ArchivePackage reads it back as name + ".xml".
        /// </summary>
        [Description(".xml")]
        META,
    }
}
