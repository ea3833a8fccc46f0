/*
 * Loads two XML catalogs whose file paths are set in static properties before construction. Each
 * row becomes an IAddressData through the injected factory, and children are then linked to their
 * parents. The parsed documents are cached in static fields on first read, so every reader in the
 * process shares them and later changes to the paths do not reload them. ReadData must be called
 * before Addresses holds anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DevExpress.Xpo;
using System.Xml.Linq;

namespace Solmeren.Infrastructure.Addresses
{
    public class AddressDataReader
    {
        public static string TercPath { get; set; }

        public static string SimcPath { get; set; }

        private List<IAddressData> addresses;

        public IEnumerable<IAddressData> Addresses
        {
            get
            {
                return addresses;
            }
        }

        private IAddressDataFactory addressDataFactory;

        private static XElement terc;
        private static XElement simc;

        private static object tercRootLockObject = new object();
        private static object simcRootLockObject = new object();

        /// <summary>
        /// Throws if either static path is empty or names a missing file, or if the factory is
        /// null. Because Validate runs first, a failed check throws before the list exists.
        /// </summary>
        public AddressDataReader(IAddressDataFactory addressDataFactory)
        {
            this.addressDataFactory = addressDataFactory;
            this.Validate();
            addresses = new List<IAddressData>();
        }

        private void Validate()
        {
            Validate(TercPath);
            Validate(SimcPath);
            if (addressDataFactory == null)
            {
                throw new Exception("Nie została podana fabryka obiektu addressData!");
            }
        }

        private static void Validate(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new Exception("Nie została podana ścieżka do pliku!");
            }
            FileInfo file = new FileInfo(path);
            if (!file.Exists)
            {
                throw new IOException(string.Format("Ścieżka do pliku \"{0}\" jest niepoprawna!", path));
            }
        }

        /// <summary>
        /// Linking runs only after both catalogs are added, so a parent is found whichever catalog
        /// holds it. Each call appends to the same list.
        /// </summary>
        public void ReadData()
        {
            ReadData(GetTercRoot());
            ReadData(GetSimcRoot());
            SetRelationships();
        }

        /// <summary>
        /// For each non-province entry with a ParentId, a linear scan finds the first entry whose
        /// FullId equals it, so the work grows with the square of the entry count. Entries whose
        /// parent is absent stay unlinked.
        /// </summary>
        private void SetRelationships()
        {
            Console.WriteLine(addresses.Count);
            foreach (IAddressData item in addresses)
            {
                if (!string.IsNullOrEmpty(item.ParentId) && item.LocationType != AddressesTypes.Province)
                {
                    IAddressData dta = addresses.Where(l => l.FullId == item.ParentId).FirstOrDefault();
                    if (dta != null)
                    {
                        dta.AddChild(item);
                    }
                }
            }
        }

        private void ReadData(IEnumerable<XElement> elements)
        {
            IAddressData dta;
            foreach (XElement element in elements)
            {
                dta = addressDataFactory.CreateAddressData(element);
                addresses.Add(dta);
            }
        }

        /// <summary>
        /// The lock covers only the one-time load; the returned row sequence is lazy and is
        /// enumerated after the lock is released.
        /// </summary>
        private IEnumerable<XElement> GetTercRoot()
        {
            lock (tercRootLockObject)
            {
                if (terc == null)
                {
                    terc = XElement.Load(TercPath);
                }

                return terc.Element("catalog").Elements("row");
            }
        }

        private IEnumerable<XElement> GetSimcRoot()
        {
            lock (simcRootLockObject)
            {
                if (simc == null)
                {
                    simc = XElement.Load(SimcPath);
                }

                return simc.Element("catalog").Elements("row");
            }
        }
    }
}
