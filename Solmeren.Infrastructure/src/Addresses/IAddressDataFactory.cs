/*
 * Turns one XML row into an IAddressData for AddressDataReader.
 */
using System.Xml.Linq;

namespace Solmeren.Infrastructure.Addresses
{
    public interface IAddressDataFactory
    {
        IAddressData CreateAddressData(XElement element);
    }
}
