/*
 * Reads the first "slowniki" child of a position's metadata element, taking its subtitle and
 * category attributes and its index keywords. Keywords come from child elements named
 * "haslo-skorowidza" and are kept in order of first appearance, with exact duplicates dropped.
 * With no "slowniki" element the keyword list is empty and both strings stay null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.JournalPackages.Position
{
    /// <summary>
    /// Slowniki w aktach
    /// </summary>
    public class PositionDictionary
    {
        private const string DICTIONARIES = "slowniki";
        private const string SUBTITLE = "srodtytul";
        private const string CATEGORY = "kategoria";
        private const string KEYWORD = "haslo-skorowidza";
        /// <summary>
        /// Backs Keywords, which returns this list itself rather than a copy.
        /// </summary>
        private List<string> keywords;

        /// <summary>
        /// Gets the keywords.
        /// </summary>
        /// <value>The keywords.</value>
        public IEnumerable<string> Keywords { get { return this.keywords; } }
        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category { get; private set; }
        /// <summary>
        /// Gets or sets the subtitle.
        /// </summary>
        /// <value>The subtitle.</value>
        public string Subtitle { get; private set; }

        public PositionDictionary(XElement metadata)
        {
            this.keywords = new List<string>();
            var parts = from xe in metadata.Elements()
                        where xe.Name.LocalName == DICTIONARIES
                        select xe;
            if (parts.Count() > 0)
            {
                var part = parts.First();
                this.Subtitle = part.Attribute(SUBTITLE).Value();
                this.Category = part.Attribute(CATEGORY).Value();
                if (part.HasElements)
                {
                    // Children with other names are skipped. For example, keywords A, B, A in that
                    // order give the list A, B. Because Contains compares case-sensitively, "a"
                    // and "A" would both be kept.
                    foreach (var element in part.Elements())
                    {
                        if (element.Name.LocalName == KEYWORD &&
                            !keywords.Contains(element.Value()))
                        {
                            this.keywords.Add(element.Value());
                        }
                    }
                }


            }

        }
    }
}
