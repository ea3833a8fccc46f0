/*
 * Turns an "img" into a "link" of type "zalacznik" that keeps the original src as target. It also
 * carries a MIME type from the file extension and a hash computed over a path under Data.BaseUri.
 * Width and height come from the element's attributes, but values found in its inline style take
 * precedence. An empty src produces nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("img")]
    internal class ImageElement : DocumentElement
    {
        public ImageElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            string source = this.HtmlElement.Attribute("src").Value();
            
            if (source != string.Empty)
            {
                // Only the file name of src is kept; for example "img/a.png" becomes "a.png"
                // combined with BaseUri. That path is what GetHash is called on.
                string fileName = Path.Combine(this.Data.BaseUri, Path.GetFileName(source));

                this.ShowMessage(String.Concat("Dodawanie łącza do pliku ", source));

                this.Element = new XElement(N("link"),
                    new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() : this.Id),
                    new XAttribute("typ", "zalacznik"),
                    new XAttribute("cel", source),
                    new XAttribute("mime", DocumentElement.GetContentType(Path.GetExtension(source))),
                    new XAttribute("hash", fileName.GetHash()));
                
                this.AddToParent();
                
                string style = this.HtmlElement.Attribute("style").Value();
                string width = this.HtmlElement.Attribute("width").Value();
                string height = this.HtmlElement.Attribute("height").Value();
                // Style values win over attributes. For example, style "width: 120px" with
                // width="100" gives szerokosc "120px". The first case-insensitive match anywhere
                // in the style string is taken.
                string newWidth = this.extractStyleAttribute(style, "WIDTH:([^;]+)");
                string newHeight = this.extractStyleAttribute(style, "HEIGHT:([^;]+)");

                if (newWidth != string.Empty)
                {
                    width = newWidth;
                }

                if (newHeight != string.Empty)
                {
                    height = newHeight;
                }

                // Each size attribute is written only when some value was found, and it is
                // trimmed.
                if (width != string.Empty)
                {
                    this.Element.Add(new XAttribute("szerokosc", width.Trim()));
                }

                if (height != string.Empty)
                {
                    this.Element.Add(new XAttribute("wysokosc", height.Trim()));
                }
            }

            return this;
        }

        /// <summary>
        /// Returns the first capture group of pattern in inputString, trimmed, or an empty string
        /// for null or empty input. A failed match also gives an empty string, because its group
        /// value is empty.
        /// </summary>
        private string extractStyleAttribute(string inputString, string pattern)
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(inputString))
            {
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                Match match = regex.Match(inputString);
                
                if (match != null && match.Groups.Count > 1)
                {
                    string value = match.Groups[1].Value;

                    if (!string.IsNullOrEmpty(value))
                    {
                        result = value.Trim();
                    }
                }
            }

            return result;
        }
    }
}
