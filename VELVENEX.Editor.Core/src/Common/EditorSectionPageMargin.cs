/*
 * Reads page margins from the rich edit control's internal document model and exposes them in
 * centimeters. The constructor reaches the model through a reflection helper on the
 * NativeSubDocument. It converts each section's margins with the model's unit converter and
 * overwrites the properties for every section, so the values kept are those of the last non-null
 * section. If the control is null, its document is not a NativeSubDocument, the model or converter
 * is missing, or there are no sections, all four margins remain 0.
 */
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;
using VELVENEX.Editor.Common;
using VELVENEX.Editor.Core.Controls;

namespace VELVENEX.Editor.Core.Common
{
    /// <summary>
    /// Документ имеет секции
    /// </summary>
    public sealed class EditorSectionPageMargin
    {
        /// <summary>
        /// Поля страницы
        /// </summary>
        public float Left { get; private set; }

        public float Right { get; private set; }

        public float Top { get; private set; }

        public float Bottom { get; private set; }


        /// <summary>
        /// Constructor of <see cref="EditorSectionPageMargin"/>
        /// </summary>
        private EditorSectionPageMargin() { }


        /// <summary>
        /// Constructor of <see cref="EditorSectionPageMargin"/>
        /// </summary>
        public EditorSectionPageMargin(EditorControl control)
        {
            if (control != null)
            {
                var document = control.Document as NativeSubDocument;
                if (document != null)
                {
                    // The model is fetched by property name through ClassHelper, so this depends
                    // on that internal property existing on the document.
                    DevExpress.XtraRichEdit.Model.DocumentModel model = VELVENEX.Editor.Common.ClassHelper.GetInternalProperty<DevExpress.XtraRichEdit.Model.DocumentModel>(document, "DocumentModel");
                    if (model != null)
                    {
                        var converter = model.UnitConverter;
                        if (converter != null)
                        {
                            for (int i = 0; i < model.Sections.Count; i++)
                            {
                                var section = model.Sections[new SectionIndex(i)];
                                if (section != null)
                                {
                                    // Example: with three sections, the margins end up as the
                                    // third section's, converted from model units to centimeters.
                                    Top = converter.ModelUnitsToCentimetersF(section.Margins.Top);
                                    Left = converter.ModelUnitsToCentimetersF(section.Margins.Left);
                                    Right = converter.ModelUnitsToCentimetersF(section.Margins.Right);
                                    Bottom = converter.ModelUnitsToCentimetersF(section.Margins.Bottom);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
}
