/*
 * An attribute that holds one content-type string, given at construction and read-only afterwards.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class ContentTypeAttribute : Attribute
    {
        public string ContentType { get; private set; }

        public ContentTypeAttribute(string contentType)
        {
            ContentType = contentType;
        }
    }
}
