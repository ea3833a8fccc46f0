/*
 * Reads the identity of a legal act from an XML tree when it is constructed, and exposes that data
 * through read-only properties. All values come from the single "metryka" element found anywhere
 * below the given node. InitialiseTypeText can later replace the type text that was read from the
 * XML.
 */
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    using System;
    using VELVENEX.Editor.Plugins.Core.API;

    public class JaltavelLegalActMark : IJaltavelLegalActMark
    {
        private string type;
        private string title;
        private string textType;
        private string legislativeBodyNominative;
        private string legislativeBodyGenetive;
        private DateTime date;
        private string number;

        public string Type
        {
            get { return type; }
        }

        public string TypeText
        {
            get { return textType; }
        }

        public string LegislativeBodyGenetive
        {
            get { return legislativeBodyGenetive; }
        }

        public string LegislativeBodyNominative
        {
            get { return legislativeBodyNominative; }
        }
        public DateTime Date
        {
            get { return date; }
        }

        public string Number
        {
            get { return number; }
        }

        public string Title
        {
            get { return title; }
        }


        public JaltavelLegalActMark(XElement xml)
        {
            ParseMetric(xml);
        }

        /// <summary>
        /// Any failure is swallowed and leaves the remaining fields unset. This covers a missing
        /// attribute, more than one "metryka" element (SingleOrDefault throws) and an unparsable
        /// date. Fields assigned before the failure keep their values, so the order of the
        /// assignments below decides what survives. For example, with no "numer" attribute, type
        /// and both body names are set, while number, title and date stay at their defaults.
        /// </summary>
        private void ParseMetric(XElement xml)
        {
            try
            {
                XElement metric = xml.Descendants().Where(a => a.Name.LocalName == "metryka").SingleOrDefault();
                if (metric != null)
                {
                    textType = metric.Attribute("opis-typu").Value;
                    type = metric.Attribute("nazwa").Value;
                    legislativeBodyGenetive = metric.Attribute("organ-wydajacy").Value;
                    legislativeBodyNominative = metric.Attribute("organ-wydajacy-m").Value;
                    number = metric.Attribute("numer").Value;
                    // The title is taken only from a direct child of "metryka", not from deeper
                    // descendants.
                    var tmpTitle = metric.Elements().Where(a => a.Name.LocalName == "tytul").SingleOrDefault();
                    if (tmpTitle != null)
                    {
                        title = tmpTitle.Value;
                    }
                    // Without a "data" attribute, Date stays DateTime.MinValue. Convert.ToDateTime
                    // parses using the current culture.
                    if (metric.HasAttribute("data"))
                    {
                        date = Convert.ToDateTime(metric.Attribute("data").Value);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Overwrites the value that ParseMetric read from "opis-typu".
        /// </summary>
        public void InitialiseTypeText(string typeTextCategory)
        {
            textType = typeTextCategory;
        }
    }
}
