/*
 * Builds an AddressData from one XML row; the method is virtual so a subclass can return another
 * IAddressData implementation.
 */
using System.Xml.Linq;

namespace Solmeren.Infrastructure.Addresses
{
    public class AddressDataFactory : IAddressDataFactory
    {
        public virtual IAddressData CreateAddressData(XElement element)
        {
            return new AddressData(element);
        }
    }
}
