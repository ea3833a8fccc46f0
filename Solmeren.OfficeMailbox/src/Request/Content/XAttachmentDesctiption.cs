/*
 * Packs an attachment's descriptive fields into the text of one OpisZalacznika element as
 * semicolon-terminated key|value pairs, and unpacks them again. GetXml writes only the non-empty
 * fields, in a fixed key order. SetXml splits the text first on ';' and then on '|', and maps each
 * known key back to its property. Keys it does not know are ignored. A field that is missing from
 * the text keeps its current value, so reading into a fresh instance leaves it null.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.OfficeMailbox.Request;
    using Solmeren.OfficeMailbox.Request.Meta;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public class XAttachmentDesctiption : BaseElement, IRequestElement
    {
        public string Number { get; set; }

        public string LegislativeBodyGenetive { get; set; }

        public string LegislativeBodyNominative { get; set; }

        public string Date { get; set; }

        public string Title { get; set; }

        public string Id { get; set; }

        public string Description { get; set; }


        /// <summary>
        /// Writes the pairs in the order Numer, Organ, OrganDopelniacz, Data, Tytul, Id, Opis, for
        /// example "Numer|12;Organ|Rada Gminy;". Adds the single element to the inherited list L
        /// and returns that list.
        /// </summary>
        public IEnumerable<XElement> GetXml()
        {
            // Called before anything is added to base.L, which is the list the method returns.
            this.InitInternalList();
            XElement item = new XElement(S("OpisZalacznika"));
            string text = string.Empty;
            if (!string.IsNullOrEmpty(this.Number))
            {
                // ';' ends a pair, so it is turned into ',' here and the value can still be split
                // back. For example, Number "5;6" is written as "Numer|5,6;".
                text = text + "Numer|" + this.Number.Replace(";", ",") + ";";
            }
            if (!string.IsNullOrEmpty(this.LegislativeBodyNominative))
            {
                text = text + "Organ|" + this.LegislativeBodyNominative.Replace(";", ",") + ";";
            }
            if (!string.IsNullOrEmpty(this.LegislativeBodyGenetive))
            {
                text = text + "OrganDopelniacz|" + this.LegislativeBodyGenetive.Replace(";", ",") + ";";
            }
            if (!string.IsNullOrEmpty(this.Date))
            {
                text = text + "Data|" + this.Date + ";";
            }
            if (!string.IsNullOrEmpty(this.Title))
            {
                text = text + "Tytul|" + this.Title.Replace(";", ",") + ";";
            }
            if (!string.IsNullOrEmpty(this.Id))
            {
                text = text + "Id|" + this.Id + ";";
            }
            if (!string.IsNullOrEmpty(this.Description))
            {
                text = text + "Opis|" + this.Description + ";";
            }
            // The whole packed string is the element's only content, so an object with no fields
            // set gives an empty OpisZalacznika.
            item.Add(new XText(text));
            base.L.Add(item);
            return base.L;
        }

        /// <summary>
        /// Parses the packed text back into the properties and returns this same instance. Empty or
        /// missing text leaves every property unchanged.
        /// </summary>
        public BaseElement SetXml(XElement e)
        {
            string text = e.Value;
            if (!string.IsNullOrEmpty(text))
            {
                // RemoveEmptyEntries drops the empty piece after the final ';', and any empty
                // pieces from doubled separators.
                string[] pairs = text.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (pairs != null)
                {
                    foreach (string pair in pairs)
                    {
                        string[] parts = pair.Split(new char[] { '|' });
                        // A pair without a '|' is skipped. Only the text between the first and
                        // second '|' becomes the value, and both key and value are trimmed.
                        if (parts != null && parts.Length > 1)
                        {
                            string key = parts[0].Trim();
                            string value = parts[1].Trim();
                            switch (key)
                            {
                                case "Numer":
                                    this.Number = value;
                                    break;
                                case "Organ":
                                    this.LegislativeBodyNominative = value;
                                    break;
                                case "OrganDopelniacz":
                                    this.LegislativeBodyGenetive = value;
                                    break;
                                case "Data":
                                    this.Date = value;
                                    break;
                                case "Tytul":
                                    this.Title = value;
                                    break;
                                case "Id":
                                    this.Id = value;
                                    break;
                                case "Opis":
                                    this.Description = value;
                                    break;
                            }
                        }
                    }
                }
            }
            return this;
        }

    }
}
