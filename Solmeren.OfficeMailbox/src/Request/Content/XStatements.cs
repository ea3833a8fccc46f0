/*
 * Holds the Oswiadczenia list of Oswiadczenie strings and adds a chaining Add over the shared
 * string-container base.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.OfficeMailbox.Request;

    public class XStatements : XStringContainer
    {
        /// <summary>
        /// Appends text without checking it and returns this so that several statements can be
        /// chained.
        /// </summary>
        public XStatements Add(string text)
        {
            base.Data.Add(text);
            return this;
        }

        protected override string ContainerName
        {
            get
            {
                return "Oswiadczenia";
            }
        }

        protected override string ItemName
        {
            get
            {
                return "Oswiadczenie";
            }
        }
    }
}
