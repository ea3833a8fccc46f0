/*
 * Inserts a page break for a "podzial-strony" element unless its immediate parent is named "tytul"
 * or "zalacznik", and retries after ending a table when the builder refuses inside one.
 */
using System;
using System.Xml.Linq;
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;


namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("podzial-strony")]
    internal class PageBreakElement : InlineElementBase
    {
        public PageBreakElement(XElement element, DocumentElementBuilder builder)
            : base("podzial-strony", element, builder)
        {

        }

        public override DocumentElement Execute()
        {
            if (IsNotTitleElement() && IsParentNotAttachment())
            {
                InsertBreak(BreakType.PageBreak);
            }

            DebugStyleNotificationExecute();
            return this;
        }

        /// <summary>
        /// If InsertBreak throws an InvalidOperationException whose message contains the table
        /// text, the table is ended and the break retried once. That exception with any other
        /// message is ignored, and so is any failure of the retry. Other exception types from the
        /// first attempt propagate.
        /// </summary>
        private void InsertBreak(BreakType type)
        {
            try
            {
                Builder.InsertBreak(type);
            }
            catch (System.InvalidOperationException ex)
            {
                try
                {
                    if (ex.Message.Contains("Cannot insert the requested break inside a table"))
                    {
                        Builder.EndTable();
                        Builder.InsertBreak(type);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Compares only the direct parent's ElementName.
        /// </summary>
        private bool IsParentNotAttachment()
        {
            return Parent.ElementName != "zalacznik";
        }

        private bool IsNotTitleElement()
        {
            return  Parent.ElementName != "tytul";
        }
    }
}
