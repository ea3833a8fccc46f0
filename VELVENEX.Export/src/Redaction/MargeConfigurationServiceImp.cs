/*
 * Holds four flags that decide which parts of a source document's options are merged, and saves
 * and restores them as XML. GetXml writes each flag as a child element under one root, and Load
 * reads them back by the same element names. Load overwrites whatever the constructor or setters
 * set, except punctuation when its element is absent.
 */
namespace VELVENEX.Export.Redaction
{
    using System.Xml.Linq;
    using Solmeren.Common;
    using VELVENEX.Configuration.Export;
    using System;

    public class MargeConfigurationServiceImp : IMargeConfigurationOptions
    {
        /// <summary>
        /// These names are both written by GetXml and looked up by Load, so renaming any of them
        /// stops earlier saved XML from loading that flag.
        /// </summary>
        public const string RootElementName = "MargeConfiguration";
        public const string divisionVisualType = "MagreDivisionNumberOptionVisualType";
        public const string chapterVisualType = "MagreChapterNumberOptionVisualType";
        public const string margeSig = "MargeSignature";
        public const string margePunc = "MergePuctuation";

        private bool margeSignature;

        /// <summary>
        /// Division and chapter numbering and punctuation default to true, while the signature
        /// defaults to false.
        /// </summary>
        private bool magreDivisionNumberOptionVisualType = true;
        private bool mergePunctuation = true;

        public MargeConfigurationServiceImp()
        {
            // The chapter flag is an auto-property with no initializer, so this assignment is what
            // makes it default to true; without it a new instance would report false.
            MagreChapterNumberOptionVisualType = true;
            mergePunctuation = true;
        }

        public bool MagreDivisionNumberOptionVisualType
        {
            get
            {
                return magreDivisionNumberOptionVisualType;
            }

            set
            {
                magreDivisionNumberOptionVisualType = value;
            }
        }

        public bool MagreChapterNumberOptionVisualType { get; set; }

        public bool MargeSignature
        {
            get { return margeSignature; }
            set { margeSignature = value; }
        }

        public bool MergePunctuation
        {
            get { return mergePunctuation; }
            set { mergePunctuation = value; }
        }

        public XElement GetXml()
        {
            // XElement writes bool content as lowercase text, so a new instance gives true for
            // division, chapter and punctuation and false for the signature.
            var xElement = new XElement(RootElementName,
                                        new XElement(divisionVisualType, MagreDivisionNumberOptionVisualType),
                                        new XElement(chapterVisualType, MagreChapterNumberOptionVisualType),
                                        new XElement(margeSig, MargeSignature),
                                        new XElement(margePunc, MergePunctuation)
                             );

            return xElement;
        }

        public void Load(XElement xml)
        {
            // The first three elements are required, and a missing one fails on the null element.
            // Punctuation is optional, so older XML without it keeps the default true.
            MagreDivisionNumberOptionVisualType = xml.Element(divisionVisualType).Value.ToBool();
            MagreChapterNumberOptionVisualType = xml.Element(chapterVisualType).Value.ToBool();
            MargeSignature = xml.Element(margeSig).Value.ToBool();

            if (xml.HasElement(margePunc))
            {
                MergePunctuation = xml.Element(margePunc).Value.ToBool();
            }
        }
    }
}
