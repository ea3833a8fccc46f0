/*
 * Represents one entry of a territorial dictionary, parsed from an XML row and arranged into a
 * tree. FromXml reads the row's col elements, keyed by the value of their first attribute.
 * SetValues then derives the entry's level and its dot-joined identifiers, so each entry's
 * ParentId equals its parent's FullId. AddressDataReader uses those identifiers to link children
 * through AddChild, and SubAdresses and CanBeDeleted read the resulting list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Solmeren.Core.DictionaryFramework;
using DevExpress.Xpo;
using System.Xml.Linq;

namespace Solmeren.Infrastructure.Addresses
{
    [NonPersistent]
    public class AddressData : XPDictionaryObject<AddressData>, IAddressData
    {
        /// <summary>
        /// Created lazily by AddChild; it stays null for entries without children.
        /// </summary>
        private List<IAddressData> subAddresses;

        public string Id { get; set; }

        public string FullId { get; set; }

        public string ParentId { get; set; }

        /// <summary>
        /// Returns a fresh empty list when no child was added, so callers can enumerate without a
        /// null check.
        /// </summary>
        public IEnumerable<IAddressData> SubAdresses
        {
            get
            {
                if (subAddresses != null)
                {
                    return subAddresses;
                }
                return new List<IAddressData>();
            }
        }

        public AddressesTypes LocationType { get; set; }

        public DateTime UpdateDate { get; set; }

        public string PlaceType { get; set; }

        /// <summary>
        /// Non-empty text blocks deletion, so entries with children report a fixed message instead
        /// of the base result.
        /// </summary>
        public override string CanBeDeleted
        {
            get
            {
                if (SubAdresses.Count() != 0)
                {
                    return "Obiekt nie może zostać usunięty, gdyż zawiera elementy podrzędne!";
                }
                return base.CanBeDeleted;
            }
        }

        public AddressData()
            : this(Session.DefaultSession)
        {
        }

        public AddressData(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// Uses the default session, then fills the fields from the XML row.
        /// </summary>
        public AddressData(XElement element)
            : this()
        {
            this.FromXml(element);
        }

        public AddressData(Session session, XElement element)
            : this(session)
        {
            this.FromXml(element);
        }

        /// <summary>
        /// Duplicates, as judged by List.Contains, are ignored, so linking the same child twice
        /// keeps one entry.
        /// </summary>
        public void AddChild(IAddressData addressData)
        {
            if (subAddresses == null)
            {
                subAddresses = new List<IAddressData>();
            }
            if (!subAddresses.Contains(addressData))
            {
                subAddresses.Add(addressData);
            }
        }

        /// <summary>
        /// PlaceType is assigned inside the loop, before SetValues runs, because SetValues uses it
        /// to tell a municipality row from a place row. Columns with unknown names are skipped, and
        /// both type column names feed the same cast to AddressesTypes.
        /// </summary>
        private void FromXml(XElement element)
        {
            string provinceId = string.Empty;
            string districtId = string.Empty;
            string municipalityId = string.Empty;
            string placeId = string.Empty;
            AddressesTypes type = AddressesTypes.None;

            foreach (XElement childElement in element.Elements("col"))
            {
                switch (childElement.FirstAttribute.Value.ToString())
                {
                    case "WOJ":
                        provinceId = childElement.Value;
                        break;
                    case "POW":
                        districtId = childElement.Value;
                        break;
                    case "GMI":
                        municipalityId = childElement.Value;
                        break;
                    case "RODZ_GMI":
                    case "RODZ":
                        type = (AddressesTypes)childElement.Value.ToInt();
                        break;
                    case "NAZWA":
                        this.Name = childElement.Value;
                        break;
                    case "STAN_NA":
                        SetUpdateDate(childElement.Value);
                        break;
                    case "RM":
                        this.PlaceType = childElement.Value;
                        break;
                    case "SYM":
                        placeId = childElement.Value;
                        break;
                    default:
                        break;
                }
            }
            SetValues(provinceId, districtId, municipalityId, placeId, type);
        }

        /// <summary>
        /// Chooses the level by which codes are present. Take codes province "12", district "05",
        /// municipality "03" and place "0917". Province only gives Id and FullId "12" with no
        /// parent. Adding the district gives FullId "12.05", ParentId "12" and type District. With
        /// a municipality and no PlaceType, FullId is "12.05.03" and ParentId "12.05". With
        /// PlaceType set, Id is "0917", FullId "12.05.03.0917" and ParentId "12.05.03". Both
        /// municipality cases take LocationType from the parsed type column.
        /// </summary>
        private void SetValues(string provinceId, string districtId, string municipalityId, string placeId, AddressesTypes type)
        {
            if (string.IsNullOrEmpty(districtId) && string.IsNullOrEmpty(municipalityId))
            {
                this.Id = provinceId;
                this.FullId = provinceId;
                this.LocationType = AddressesTypes.Province;
                return;
            }
            if (!string.IsNullOrEmpty(districtId) && string.IsNullOrEmpty(municipalityId))
            {
                this.Id = districtId;
                this.FullId = SetId(provinceId, districtId);
                this.ParentId = provinceId;
                this.LocationType = AddressesTypes.District;
                return;
            }
            if (!string.IsNullOrEmpty(municipalityId))
            {
                if (string.IsNullOrEmpty(PlaceType))
                {
                    this.Id = municipalityId;
                    this.FullId = SetId(provinceId, districtId, municipalityId);
                    this.ParentId = SetId(provinceId, districtId);
                }
                else
                {
                    this.Id = placeId;
                    this.FullId = SetId(provinceId, districtId, municipalityId, placeId);
                    this.ParentId = SetId(provinceId, districtId, municipalityId);
                }
                this.LocationType = type;
            }
        }

        /// <summary>
        /// Expects year, month and day separated by '-'. Text with any other number of parts is
        /// ignored. Any exception from conversion, or from an impossible date, is swallowed and
        /// leaves UpdateDate at its previous value.
        /// </summary>
        private void SetUpdateDate(string updateDate)
        {
            try
            {
                string[] date = updateDate.Split('-');
                if (date.Length == 3)
                {
                    int year = date[0].ToInt();
                    int month = date[1].ToInt();
                    int day = date[2].ToInt();
                    this.UpdateDate = new DateTime(year, month, day);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Joins the codes with '.' in argument order, so an empty code still adds its separator.
        /// </summary>
        private string SetId(params string[] ids)
        {
            StringBuilder builder = new StringBuilder();
            foreach (string id in ids)
            {
                if (builder.Length > 0)
                {
                    builder.Append(".");
                }
                builder.Append(id);
            }
            return builder.ToString();
        }

        public override void Validate()
        {
        }


    }
}
