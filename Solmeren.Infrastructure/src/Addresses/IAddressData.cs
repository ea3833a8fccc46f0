/*
 * A read-only view of one dictionary entry, plus AddChild, which AddressDataReader calls to build
 * the tree by matching ParentId against FullId.
 */
using System;
using System.Collections.Generic;

namespace Solmeren.Infrastructure.Addresses
{
    public interface IAddressData
    {
        void AddChild(IAddressData addressData);

        IEnumerable<IAddressData> SubAdresses { get; }

        string Id { get; }

        string FullId { get; }

        AddressesTypes LocationType { get; }

        string Name { get; }

        string ParentId { get; }

        string PlaceType { get; }

        DateTime UpdateDate { get; }
    }
}
