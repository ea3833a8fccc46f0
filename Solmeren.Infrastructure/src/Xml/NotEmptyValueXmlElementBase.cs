/*
 * An XML element base whose Validate throws when Value is null or empty. Since GetXml calls
 * Validate first, such elements cannot be written without a value.
 */
using System;

namespace Solmeren.Infrastructure.Xml
{
    public abstract class NotEmptyValueXmlElementBase : XmlElementBase, IXmlElementBase
    {
        public NotEmptyValueXmlElementBase()
        {
        }

        public NotEmptyValueXmlElementBase(string value)
            : base(value)
        {
        }

        public override void Validate()
        {
            if (string.IsNullOrEmpty(Value))
            {
                throw new Exception(string.Format("Wartość elementu: {0} nie może być pusta!", Name));
            }
        }
    }
}
