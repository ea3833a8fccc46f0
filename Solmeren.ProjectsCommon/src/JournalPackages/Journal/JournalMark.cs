using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.JournalPackages.Journal
{
    /// <summary>
    /// Issue mark ("metryka"): publish date, number, year, id and the range of positions in the
    /// issue.
    /// </summary>
    public class JournalMark : MarkBase
    {
        protected const string PUBLISH_DATE = "data-ogloszenia";
        /// <summary>
        /// Gets or sets the publish date.
        /// </summary>
        /// <value>The publish date.</value>
        public DateTime PublishDate { get; private set; }
        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>The number.</value>
        public int Number { get; private set; }
        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value>The year.</value>
        public int Year { get; private set; }
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id { get; private set; }
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public int StartPositionNumber { get; private set; }
        /// <summary>
        /// Together with StartPositionNumber this gives the inclusive range from the "od" and "do"
        /// attributes; both stay 0 when the range is absent.
        /// </summary>
        public int LastPositionNumber { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="JournalMark"/> class.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        public JournalMark(XElement metadata)
        {
            // The element name is matched without regard to case, unlike the other readers.
            var parts = from xe in metadata.Elements()
                        where xe.Name.LocalName.ToLower() == MARK.ToLower()
                        select xe;
            if (parts.Count() > 0)
            {
                var part = parts.First();
                // The Value property is used directly, so a missing date attribute throws; parsing
                // follows the current culture and drops the time part.
                this.PublishDate = Convert.ToDateTime(part.Attribute(PUBLISH_DATE).Value).Date;
                this.Number = part.Attribute(NUMBER).Value().ToInt();
                this.Year = part.Attribute(YEAR).Value().ToInt();
                this.Id = part.Attribute(ID).Value();
                if (part.HasElements)
                {
                    // The range is read only when the very first child node is a "pozycje"
                    // element; a leading comment or text node causes it to be skipped.
                    var element = part.FirstNode as XElement;
                    if (element != null && element.Name.LocalName == POSITIONS)
                    {
                        this.StartPositionNumber = element.Attribute(FROM).Value().ToInt();
                        this.LastPositionNumber = element.Attribute(TO).Value().ToInt();
                    }
                }
            }
        }
    }
}
