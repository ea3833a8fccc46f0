/*
 * Holds one postal address as a repository object that is not persisted, and formats it for
 * display. Room numbers can be read and written as a two-part array split on '/', and are stored
 * in RoomNumber. ToString and FullStreetName build display text and fall back to simpler text if
 * formatting throws. Validate checks only the postcode, and only when one is given.
 */
using System;
using Solmeren.Core.RepositoryFramework;
using DevExpress.Xpo;
using Solmeren.Common.Enumerations;
using Solmeren.CommonClasses.Validation;

namespace Solmeren.Infrastructure.Addresses
{
    [NonPersistent]
    public class Address : XPRepositoryObject<Address>
    {
        [Size(36)]
        public string District { get; set; }

        [Size(4)]
        public int DistrictIdentyficator { get; set; }

        [Size(36)]
        public string Province { get; set; }

        [Size(2)]
        public int ProvinceIdentyficator { get; set; }

        [Size(36)]
        public string Municipality { get; set; }

        [Size(7)]
        public int MunicipalityIdentyficator { get; set; }

        public string Postcode { get; set; }

        [Size(56)]
        public string PostOffice { get; set; }

        [Size(56)]
        public string Town { get; set; }

        [Size(56)]
        public string Country { get; set; }

        [Size(7)]
        public int TownIdentyficator { get; set; }

        [Size(5)]
        public int StreetIdentyficator { get; set; }

        public StreetPrefix StreetPrefix { get; set; }

        [Size(65)]
        public string Street { get; set; }

        [Size(10)]
        public string BuildingNumber { get; set; }

        /// <summary>
        /// Splits RoomNumber on '/', so "12/3" gives ["12","3"]. When RoomNumber is null or empty,
        /// the getter first assigns "/" to it, so reading this property changes the object and
        /// returns two empty strings.
        /// </summary>
        public string[] GetRoomNumber
        {
            get
            {
                if (string.IsNullOrEmpty(RoomNumber))
                {
                    RoomNumber = "/";
                }
                return RoomNumber.Split('/');
            }
        }

        /// <summary>
        /// Write-only counterpart of GetRoomNumber. One element is stored as given and two are
        /// joined as "a/b". Arrays of any other length leave RoomNumber unchanged, and a null array
        /// throws on Length.
        /// </summary>
        public string[] SetRoomNumber
        {
            set
            {
                if (value.Length == 1)
                {
                    RoomNumber = value[0];
                }
                else if (value.Length == 2)
                {
                    RoomNumber = string.Format("{0}/{1}", value[0], value[1]);
                }
            }
        }

        [Size(9)]
        public string RoomNumber { get; set; }

        public Address()
            : this(Session.DefaultSession)
        {
        }

        public Address(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// Produces "prefix street building/room, postcode town"; for example, building "5" with
        /// room "2" appears as "5/2". If the prefix description call throws, the catch returns the
        /// same text without the prefix and the postcode.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return string.Format("{0} {1} {2}{3}, {4} {5}",
                StreetPrefix.GetDescription(),
                    Street,
                    BuildingNumber,
                    string.IsNullOrEmpty(RoomNumber) ? string.Empty : "/" + RoomNumber,
                    Postcode,
                    Town
                    );
            }
            catch
            {
                return string.Format("{0} {1}{2} {3}",
                         Street,
                         BuildingNumber,
                         string.IsNullOrEmpty(RoomNumber) ? string.Empty : "/" + RoomNumber,
                         Town);
            }
        }

        /// <summary>
        /// A null or empty postcode passes; otherwise the Validator's message becomes the
        /// ValidationException text.
        /// </summary>
        public override void Validate()
        {
            string message = string.Empty;
            if (!string.IsNullOrEmpty(Postcode))
            {
                if (!Validator.ValidatePostcode(Postcode, out message))
                {
                    throw new ValidationException(message);
                }
            }
        }

        /// <summary>
        /// Builds the same street part as ToString, but includes the prefix only when it is not
        /// None. Any exception yields an empty string instead of propagating.
        /// </summary>
        public string FullStreetName()
        {
            try
            {
                if (this.StreetPrefix != StreetPrefix.None)
                {
                    return string.Format("{0} {1} {2}{3}",
                                                    StreetPrefix.GetDescription(),
                                                    Street,
                                                    BuildingNumber,
                                                    string.IsNullOrEmpty(RoomNumber) ? string.Empty : "/" + RoomNumber);
                }
                else
                {
                    return string.Format("{0} {1}{2}",
                                                                    Street,
                                                                    BuildingNumber,
                                                                    string.IsNullOrEmpty(RoomNumber) ? string.Empty : "/" + RoomNumber);
                }
            }
            catch
            {
                return "";
            }
        }

    }
}
