/*
 * Fills a mark from a metric element. It first resets the mark with Empty and then overwrites only
 * what the element carries. Type, status, date, number and visibility come from attributes. The
 * issuing body comes from attributes or from an organ-wydajacy child, and the title from the tytul
 * child.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    /// <summary>
    /// Reading a mark back from the "metryka" element that GetXmlMetric writes.
    /// </summary>
    public sealed partial class LegalActMark
    {
        /// <summary>
        /// Reads a metric element back into this mark's properties.
        /// </summary>
        private void SetValues(XElement xml)
        {
            // Start from the empty mark, so what the element lacks keeps its placeholder value.
            Empty();

            // nazwa wins over opis-typu when both are present.
            var type = Attr(xml, "nazwa") ?? Attr(xml, "opis-typu");
            if (type != null)
                Type = SetType(type);

            var status = Attr(xml, "status-aktu");
            if (status != null)
                Status = SetStatus(status);

            // An empty data attribute gives DateTime.MinValue, while a missing one keeps the value
            // set by Empty.
            var date = Attr(xml, "data");
            if (date != null)
                Date = date.Length == 0 ? DateTime.MinValue : new XmlDateTime(date).Date;

            var number = Attr(xml, "numer");
            if (number != null)
                Number = number;

            // Any value other than the true form, including an unknown one, sets ShowMetric to
            // false.
            var visible = Attr(xml, VisibilityAttribute.Name);
            if (visible != null)
                ShowMetric = visible == VisibilityAttribute.GetValue(BooleanValues.True);

            var body = xml.Elements().FirstOrDefault(e => e.Name.LocalName == "organ-wydajacy");
            // Order of sources: the attribute, then the child element's text, then the value Empty
            // left.
            LegislativeBodyGenetive = Attr(xml, "organ-wydajacy") ?? (body != null ? body.Value : LegislativeBodyGenetive);
            // Order of sources: organ-wydajacy-m, then the w-mianowniku attribute of the child,
            // then the existing value.
            LegislativeBodyNominative = Attr(xml, "organ-wydajacy-m") ?? (body != null ? Attr(body, "w-mianowniku") : null) ?? LegislativeBodyNominative;

            var title = xml.Elements().FirstOrDefault(e => e.Name.LocalName == "tytul");
            if (title != null)
            {
                // The nl elements between title lines become line breaks again.
                var builder = new StringBuilder();
                // Text nodes and the text of nested elements are joined in order, so formatting
                // inside the title is flattened to plain text.
                foreach (var node in title.Nodes())
                {
                    if (node is XText)
                        builder.Append(((XText)node).Value);
                    else if (node is XElement && ((XElement)node).Name.LocalName == "nl")
                        builder.Append("\r\n");
                    else if (node is XElement)
                        builder.Append(((XElement)node).Value);
                }
                // With no tytul child the title keeps the value Empty gave it.
                Title = builder.ToString();
            }
        }

        private static string Attr(XElement e, string name)
        {
            var a = e.Attribute(name);
            return a == null ? null : a.Value;
        }
    }
}
