using System.ComponentModel;

using Solmeren.Common.Attributes;
namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    /// <summary>
    /// ElementName gives the XML element name for each item. Category holds the label text, with
    /// parentheses for repeal and omission. Values are explicit from 0.
    /// </summary>
    public enum AmendmentsItemType
    {
        [ElementName("adding")]
        [Category("dodany")]
        [Description("Dodanie")]
        Adding = 0,

        [ElementName("change")]
        [Category("zmieniony")]
        [Description("Zmiana")]
        Change = 1,

        [ElementName("repeal")]
        [Category("(uchylony)")]
        [Description("Uchylenie")]
        Repeal = 2,

        [ElementName("omission")]
        [Category("(pominięty)")]
        [Description("Pominięcie")]
        Omission = 3,

        // An item that makes no amendment (VELVENEX.Editor.ZALNOLIO's SourceDocumentControl skips it when locking source elements).
        None = 4,
        // Kinds of the amendment links read by VELVENEX.Editor.ZALNOLIO's XmlAmendmentInfo: aa:// (amendment),
        // ac:// (comparative) and ar:// (attachment).
        Amendment = 5,
        Comparative = 6,
        Attachment = 7,
        // Units left out of a consolidated text (VELVENEX.Editor.ZALNOLIO's ConsolidationController footnotes them by Category).
        Exceptions = 8
    }
}
