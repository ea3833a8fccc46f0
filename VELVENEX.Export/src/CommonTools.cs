/*
 * Converts the act's own text alignment into Word paragraph alignment, and fills the built-in
 * properties of the builder's Word document from the act's mark (metryka) and from the entry
 * assembly's information.
 */
using System;
using System.Drawing.Imaging;
using System.Reflection;
using Solmeren.Common.Extensions;
using Aspose.Words;
using CommonShared;
using CommonShared.Enumerations;

using Aspose;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

/// <summary>
/// CommonTools w Velvenex.Export VELVENEX_Export_Ext_Commons
/// </summary>
namespace VELVENEX.Export
{
    public class CommonTools
    {
        internal static Aspose.Words.ParagraphAlignment TextAlignmentToParagraphAlignment(TextAlignment alignment)
        {
            // Left is the starting value, so any alignment that matches none of the four cases
            // below stays Left.
            var alignmentResult = Aspose.Words.ParagraphAlignment.Left;

            switch (alignment)
            {
                case TextAlignment.Left:
                    alignmentResult = Aspose.Words.ParagraphAlignment.Left;
                    break;
                case TextAlignment.Center:
                    alignmentResult = Aspose.Words.ParagraphAlignment.Center;
                    break;
                case TextAlignment.Justified:
                    alignmentResult = Aspose.Words.ParagraphAlignment.Justify;
                    break;
                case TextAlignment.Right:
                    alignmentResult = Aspose.Words.ParagraphAlignment.Right;
                    break;
            }

            return alignmentResult;
        }

        #region Document Properties

        internal static void CreateDocumentProperties(LegalActBuilder builder)
        {
            var info = new Solmeren.CommonClasses.AssemblyInformation(Assembly.GetEntryAssembly());
            var DocumentProperties = builder.Document.BuiltInDocumentProperties;

            // Title, Subject and Company are written only when the act has metadata with a mark;
            // otherwise they keep whatever the document already held, while the properties set
            // after this block are always written.
            if (builder.Metadata.IsNotNull() && builder.Metadata.Mark.IsNotNull())
            {
                // The title is built from parts: the act type's description, then " Nr " and the
                // number if one is set, then the date text if the date is not MinValue. For
                // example, number "12" gives the description followed by " Nr 12" and then the
                // date.
                var myTitle = builder.LegalActType.GetDescription();
                if (!string.IsNullOrEmpty(builder.Metadata.Mark.Number))
                    myTitle += " Nr " + builder.Metadata.Mark.Number;

                if (builder.Metadata.Mark.Date != DateTime.MinValue)
                    myTitle += builder.Metadata.Mark.Date.GetDateName(" z dnia");

                DocumentProperties.Title = myTitle;
                DocumentProperties.Subject = builder.Metadata.Mark.Title;

                if (builder.Metadata.Mark.IsNotNull() && !string.IsNullOrEmpty(builder.Metadata.Mark.LegislativeBodyNominative))
                {
                    DocumentProperties.Company = builder.Metadata.Mark.LegislativeBodyNominative;
                }
                else
                {
                    // When the mark names no issuing body in the nominative case, the entry
                    // assembly's company is used instead.
                    DocumentProperties.Company = info.Company;
                }
            }

            DocumentProperties.Author = Environment.UserName;
            DocumentProperties.Category = "Akt prawny";
            // Both times are set to now on every call, so a document rebuilt later gets fresh
            // timestamps.
            DocumentProperties.CreatedTime = DateTime.Now;
            DocumentProperties.LastSavedBy = Environment.UserName;
            DocumentProperties.LastSavedTime = DateTime.Now;
            DocumentProperties.NameOfApplication = info.Product;
            // Only the major part of the assembly version is stored.
            DocumentProperties.Version = info.VersionNumber.Major;
        }

        #endregion Document Properties
    }
}
