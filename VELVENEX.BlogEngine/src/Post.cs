/*
 * Holds one blog post's fields as BlogController fills them from importer rows or RSS items.
 */
using System;
using Solmeren.Common;

namespace VELVENEX.BlogEngine
{
    public sealed class Post
    {
        public DateTime DateModified { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string ID { get; set; }

        public PostType Type { get; set; }

        public string Url { get; set; }

        public string Category { get; set; }

        /// <summary>
        /// Computed from Type through GetCategory on every read; it has no setter and is never
        /// stored.
        /// </summary>
        public string TypeText
        {
            get
            {
                return Type.GetCategory();
            }
        }

        public string ShortDescription { get; set; }
    }
}
