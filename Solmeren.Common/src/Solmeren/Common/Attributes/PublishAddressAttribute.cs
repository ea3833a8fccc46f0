/*
 * Attribute attaching a publish-address string to any code element; the private setter means the
 * constructor argument is the only way to set it.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class PublishAddressAttribute : Attribute
    {
        public string PublishAddress { get; private set; }

        public PublishAddressAttribute(string publishAddress)
        {
            PublishAddress = publishAddress;
        }
    }
}
