/*
 * Holds the Informacje list of Informacja strings and adds a chaining Add over the shared
 * string-container base.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using System.Runtime.CompilerServices;

    public class XInformation : XStringContainer
    {
        /// <summary>
        /// Appends text as it is, null included, and returns this for chaining.
        /// </summary>
        public XInformation Add(string text)
        {
            base.Data.Add(text);
            return this;
        }

        protected override string ContainerName
        {
            get
            {
                return "Informacje";
            }
        }

        protected override string ItemName
        {
            get
            {
                return "Informacja";
            }
        }
    }
}
