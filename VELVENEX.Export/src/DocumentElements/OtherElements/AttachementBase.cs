/*
 * Supplies the page orientation and the navigation outline entry for attachment elements.
 * GetAttachmentPageOrientation reads an "orientacja" attribute from a "podzial-strony" marker
 * inside a "tytul" child. GetDocumentOutlineItem builds the entry's name from the unit description
 * and number, and its level from how close the element is to the root. It then calls itself on any
 * enclosing attachment, so nested attachments get the chained names and summed levels of every
 * ancestor attachment.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Aspose.Words;
using CommonShared;
using CommonShared.Extensions;
using StringExtensions = System.StringExtensions;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    public abstract class AttachementBase : DocumentElement
    {
        public AttachementBase(string elementName, XElement element, LegalActBuilder builder)
            : base(elementName, element, builder)
        {
        }

        #region Methods

        public string GetAttachmentPageOrientation()
        {
            if (Element.VELVENEX_HasElement("tytul"))
            {
                // Only the first "tytul" child that has child elements and a "podzial-strony"
                // child counts; other "tytul" children are ignored.
                var newSectionElement = Element.Elements().Where(x => x.Name.LocalName == "tytul" && x.HasElements && x.GetChildElement("podzial-strony").IsNotNull()).FirstOrDefault();
                if (newSectionElement.IsNotNull())
                {
                    var pageBreakElement = newSectionElement.GetChildElement("podzial-strony");
                    return pageBreakElement.Attribute("orientacja").Value();
                }
            }
            // Empty when there is no "tytul" child or none of them has a page-break marker.
            return string.Empty;
        }

        public override DocumentOutlineItem GetDocumentOutlineItem()
        {
            string number = ElementNumber;

            // When the element has no number of its own, the "nr" attribute of a "wyspa" child is
            // used.
            if (string.IsNullOrEmpty(number) && Element.GetChildElement("wyspa").IsNotNull())
            {
                number = Element.GetChildElement("wyspa").Attribute("nr").Value();
            }

            // Null becomes empty so that the Trim below cannot fail.
            number = number.IsNull() ? string.Empty : number;

            // The outer Trim drops the trailing space when the number is empty, so the name is
            // just the unit description.
            string attachmentName = $"{Unit.GetDescription()} {number.Trim()}".Trim();

            // The base level is 2 when the parent or the grandparent is the root, and 1 otherwise.
            int level = 1;
            if (Parent.IsNotNull() && Parent.IsRoot)
            {
                level++;
            }
            else if (Parent.IsNotNull() && Parent.Parent.IsNotNull() && Parent.Parent.IsRoot)
            {
                level++;
            }

            // The as cast gives null when the found element is not an AttachementBase, which sends
            // control to the main-XML fallback.
            var parentAtt = FindParentElement("zalacznik", "zalacznik_bin") as AttachementBase;
            if (parentAtt.IsNotNull())
            {
                var parentItem = parentAtt.GetDocumentOutlineItem();
                attachmentName = $"{parentItem.Name} {attachmentName}";
                // Example: an enclosing item at level 2 and a base level of 2 give level 4.
                level += parentItem.Level;
            }
            else
            {
                // With no enclosing attachment in this tree, the parent is looked up in the main
                // XML; if one is found, the text " do Załącznika" and its "nr" are appended and
                // the level goes up by one.
                var parentXElement = FindParentInMainXml();
                if (parentXElement.IsNotNull())
                {
                    attachmentName += $" do Załącznika {parentXElement.Attribute("nr").Value()}";
                    level++;
                }
            }

            return new DocumentOutlineItem()
            {
                Name = StringExtensions.RemovePolishChars(attachmentName),
                Level = level
            };
        }
        #endregion
    }
}
