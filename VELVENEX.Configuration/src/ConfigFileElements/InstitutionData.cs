/*
 * Stores institution records (name, tax and registry numbers, email, main flag, logo and
 * addresses) as Institution elements inside an Institutions container of an XML config file. Save
 * loads the whole file, replaces any element with the same ID by a freshly built one and writes
 * the file back through SaveConfigFile. LoadAll rebuilds one InstitutionData per child element,
 * and Load takes the first. Addresses go through the nested InstitutionAddress, whose CreateXML
 * and LoadXML must agree on attribute names. The logo travels as Base64 text. RemoveAll drops the
 * container from a given file, while Remove deletes one record by ID from the default file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace VELVENEX.Configuration.ConfigFileElements
{
    public sealed class InstitutionData: ConfigFileElementBase, IConfigFileElement, IDisposable, IInstitutionData
    {
        #region class InstitutionAddress: IInstitutionAddress

        /// <summary>
        /// One postal address of an institution: the parts are free strings, and the address kind
        /// is an enum.
        /// </summary>
        public class InstitutionAddress : IInstitutionAddress
        {
            #region IPartyAddress Members

            public InstitutionAddressType AddressType { get; set; }

            public string BuildingNumber { get; set; }

            public string CountryCode { get; set; }

            public string FlatNumber { get; set; }

            public string Post { get; set; }

            public string PostBoxNumber { get; set; }

            public string StreetSymbol { get; set; }

            public string Voivodeship { get; set; }
            
            #endregion

            #region IAddress Members

            public string Street { get; set; }

            public string Country { get; set; }

            public string District { get; set; }

            public string PostCode { get; set; }

            public string City { get; set; }

            #endregion

            #region Special Members

            /// <summary>
            /// Builds an Address element. AddressType is always written, but every other part is
            /// written only when non-empty, so an empty string and null both come back as null when
            /// LoadXML fills a new instance.
            /// </summary>
            public XElement CreateXML()
            {
                var element = new XElement("Address"
                );
                element.Add(new XAttribute("AddressType", this.AddressType.ToString()));
                if (!string.IsNullOrEmpty(this.Street))
                    element.Add(new XAttribute("Street", this.Street));
                if (!string.IsNullOrEmpty(this.Country))
                    element.Add(new XAttribute("Country", this.Country));
                if (!string.IsNullOrEmpty(this.District))
                    element.Add(new XAttribute("District", this.District));
                if (!string.IsNullOrEmpty(this.PostCode))
                    element.Add(new XAttribute("PostCode", this.PostCode));
                if (!string.IsNullOrEmpty(this.City))
                    element.Add(new XAttribute("City", this.City));
                if (!string.IsNullOrEmpty(this.BuildingNumber))
                    element.Add(new XAttribute("BuildingNumber", this.BuildingNumber));
                if (!string.IsNullOrEmpty(this.CountryCode))
                    element.Add(new XAttribute("CountryCode", this.CountryCode));
                if (!string.IsNullOrEmpty(this.FlatNumber))
                    element.Add(new XAttribute("FlatNumber", this.FlatNumber));
                if (!string.IsNullOrEmpty(this.Post))
                    element.Add(new XAttribute("Post", this.Post));
                if (!string.IsNullOrEmpty(this.PostBoxNumber))
                    element.Add(new XAttribute("PostBoxNumber", this.PostBoxNumber));
                if (!string.IsNullOrEmpty(this.StreetSymbol))
                    element.Add(new XAttribute("StreetSymbol", this.StreetSymbol));
                if (!string.IsNullOrEmpty(this.Voivodeship))
                    element.Add(new XAttribute("Voivodeship", this.Voivodeship));

                return element;
            }

            /// <summary>
            /// Reads an Address element back into this instance. A null element leaves everything
            /// unchanged, and a missing attribute leaves the matching property at its current value
            /// rather than clearing it.
            /// </summary>
            public void LoadXML(XElement element)
            {
                if (element == null)
                    return;
                try
                {
                    // A missing or unreadable AddressType falls back to Invalid. Parsing ignores
                    // case.
                    this.AddressType = (InstitutionAddressType)Enum.Parse(typeof(InstitutionAddressType), element.Attribute("AddressType").Value, true);
                }
                catch
                {
                    this.AddressType = InstitutionAddressType.Invalid;
                }
                if (element.Attribute("Street") != null)
                    this.Street = element.Attribute("Street").Value;
                if (element.Attribute("Country") != null)
                    this.Country = element.Attribute("Country").Value;
                if (element.Attribute("District") != null)
                    this.District = element.Attribute("District").Value;
                if (element.Attribute("PostCode") != null)
                    this.PostCode = element.Attribute("PostCode").Value;
                if (element.Attribute("Voivodeship") != null)
                    this.Voivodeship = element.Attribute("Voivodeship").Value;
                if (element.Attribute("City") != null)
                    this.City = element.Attribute("City").Value;
                if (element.Attribute("BuildingNumber") != null)
                    this.BuildingNumber = element.Attribute("BuildingNumber").Value;
                if (element.Attribute("CountryCode") != null)
                    this.CountryCode = element.Attribute("CountryCode").Value;
                if (element.Attribute("FlatNumber") != null)
                    this.FlatNumber = element.Attribute("FlatNumber").Value;
                if (element.Attribute("Post") != null)
                    this.Post = element.Attribute("Post").Value;
                if (element.Attribute("PostBoxNumber") != null)
                    this.PostBoxNumber = element.Attribute("PostBoxNumber").Value;
                if (element.Attribute("StreetSymbol") != null)
                    this.StreetSymbol = element.Attribute("StreetSymbol").Value;
            }

            /// <summary>
            /// Formats the address for display as a street line, then post code and city. Example:
            /// StreetSymbol "ul", Street "Long", BuildingNumber "5", FlatNumber "3", PostCode
            /// "00-001", City "Town" gives "ul. Long 5/3", a newline, then "00-001, Town".
            /// </summary>
            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();

                if (!string.IsNullOrEmpty(this.Street))
                {
                    // The symbol prefix is skipped for "inna" and "none"; "rondo" is printed
                    // without the trailing dot, giving "rondo Long".
                    if (!string.IsNullOrEmpty(this.StreetSymbol) && this.StreetSymbol != "inna" && this.StreetSymbol != "none")
                    {
                        sb.Append(this.StreetSymbol);
                        if (this.StreetSymbol != "rondo")
                            sb.Append(".");
                        sb.Append(" ");
                    }
                    sb.Append(this.Street);
                    // A flat number is shown only after a building number; with no building number
                    // it is dropped.
                    if (!string.IsNullOrEmpty(this.BuildingNumber))
                    {
                        sb.Append(" ").Append(this.BuildingNumber);
                        if (!string.IsNullOrEmpty(this.FlatNumber))
                            sb.Append("/").AppendFormat(this.FlatNumber);
                    }
                    // The newline is added only when there is a street, so an address with just
                    // post code and city stays on one line.
                    sb.Append(Environment.NewLine);
                }
                // The ", " separator is appended whenever a post code exists, even if City is
                // empty.
                if (!string.IsNullOrEmpty(this.PostCode))
                    sb.Append(this.PostCode).Append(", ");
                if (!string.IsNullOrEmpty(this.City))
                    sb.Append(this.City);

                return sb.ToString();
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Creates the address list up front. Addresses has no setter, so callers add to this list,
        /// and it is never null on a new instance.
        /// </summary>
        public InstitutionData()
        {
            this.addresses = new List<IInstitutionAddress>();
        }

        #region Properties

        /// <summary>
        /// DisplayName values are the labels shown for these properties by component-model bindings
        /// such as property grids.
        /// </summary>
        [DisplayName("Id")]
        public int InstitutionId { get; set; }

        [DisplayName("Nazwa")]
        public string InstitutionName { get; set; }

        [DisplayName("Nazwa w dopełniaczu")]
        public string NameGenitive { get; set; }

        [DisplayName("NIP")]
        public string TaxId { get; set; }

        [DisplayName("Regon")]
        public string Regon { get; set; }

        [DisplayName("Email")]
        public string Email { get; set; }

        [DisplayName("Główna")]
        public bool IsMain { get; set; }

        [DisplayName("Logo")]
        public Image Logo { get; set; }

        [DisplayName("Adresy")]
        public List<IInstitutionAddress> Addresses { get { return this.addresses; } }
        private List<IInstitutionAddress> addresses;

        #endregion

        #region Consts

        /// <summary>
        /// NAME tags a single record element and NAMES the container; Save, LoadAll, RemoveAll and
        /// Remove match elements by these local names.
        /// </summary>
        public const string NAME = "Institution";
        public const string NAMES = "Institutions";

        #endregion

        #region IConfigFileElement Members

        /// <summary>
        /// Hidden from property grids by Browsable(false).
        /// </summary>
        [Browsable(false)]
        public string Name { get { return InstitutionData.NAME; } }

        #endregion

        #region IConfigFileElement Members

        /// <summary>
        /// Writes this record into the file at configFilePath and does nothing if the file does not
        /// exist. The loop runs until the record is appended. The first pass may create the
        /// Institutions container under the root. A pass that finds elements with the same ID
        /// removes them and retries. The last pass appends the new element and breaks. The result
        /// is replace-by-ID within the first container found.
        /// </summary>
        public void Save(string configFilePath)
        {
            if (File.Exists(configFilePath))
            {
                var document = XElement.Load(configFilePath);
                if (document == null)
                    return;
                while (true)
                {
                    var query = (document.DescendantsAndSelf().Where(xe =>
                        xe.Name.LocalName == NAMES));
                    XElement potwierdzenieElement = null;
                    if (query.Count() == 0)
                    {
                        potwierdzenieElement = new XElement(NAMES);
                        document.Add(potwierdzenieElement);
                    }
                    else if (query.Count() >= 1)
                    {
                        potwierdzenieElement = query.First();

                        // Compares the stored ID text with InstitutionId as a string, so ID 7
                        // matches the attribute "7".
                        var query2 = (potwierdzenieElement.Elements().Where(xx => xx.Attribute("ID").Value() == this.InstitutionId.ToString()));

                        if (query2.Count() == 0)
                        {
                            // These attribute names, including the spelling NameGenetive, must
                            // match the ones LoadAll reads, or those fields will come back empty.
                            XElement element = new XElement(NAME,
                                new XAttribute("Name", this.InstitutionName ?? string.Empty),
                                new XAttribute("NameGenetive", this.NameGenitive ?? string.Empty),
                                new XAttribute("Regon", this.Regon ?? string.Empty),
                                new XAttribute("TaxId", this.TaxId ?? string.Empty),
                                new XAttribute("IsMain", this.IsMain),
                                new XAttribute("Email", this.Email ?? string.Empty),
                                new XAttribute("ID", this.InstitutionId)
                            );
                            if (this.addresses.Count > 0)
                            {
                                // Each address is cast to the nested InstitutionAddress to call
                                // CreateXML; any other IInstitutionAddress implementation in the
                                // list makes this cast throw.
                                var addressescontainerElement = new XElement("Addresses");
                                foreach (var item in this.addresses)
                                    addressescontainerElement.Add(((InstitutionAddress)item).CreateXML());
                                element.Add(addressescontainerElement);
                            }
                            // A logo that cannot be encoded is left out silently, and the record
                            // is still saved without a Logo element.
                            try
                            {
                                if (Logo != null)
                                {
                                    Image image = Logo as Image;
                                    
                                    element.Add(new XElement("Logo", image.GetBase64String(image.RawFormat)));
                                }
                            }
                            catch { }
                            potwierdzenieElement.Add(element);
                            break;
                        }
                        else
                        {
                            // Removes every matching element. The loop then queries again, finds
                            // none, and appends the fresh record.
                            query2.Remove();
                        }
                    }
                }

                // The whole document is written back, not just the changed container.
                SaveConfigFile(document, configFilePath);
            }
        }

        /// <summary>
        /// Returns the first record found in the file, or null when there is none or the file is
        /// missing.
        /// </summary>
        public IConfigFileElement Load(string configFilePath)
        {
            var elements = this.LoadAll(configFilePath);
            return elements.Length > 0 ? elements[0] : null;
        }

        /// <summary>
        /// Collects records from the children of every element named Institutions below the root;
        /// the root element itself is not matched here. Returns an empty array when the file is
        /// missing.
        /// </summary>
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            List<InstitutionData> list = new List<InstitutionData>();
            if (File.Exists(configFilePath))
            {
                var document = XElement.Load(configFilePath);
                if (document != null)
                {
                    var query = (document.Descendants().Where(xe =>
                            xe.Name.LocalName == NAMES));

                    if (query.Count() > 0)
                    {
                        // query.Elements() yields the children of each matching container, so
                        // records from several containers are all returned, in document order.
                        foreach (var item in query.Elements())
                        {
                            InstitutionData data = new InstitutionData()
                            {
                                Email = item.Attribute("Email").Value(""),
                                InstitutionId = item.Attribute("ID").Value("0").ToInt(),
                                InstitutionName = item.Attribute("Name").Value(""),
                                IsMain = item.Attribute("IsMain").Value("False").ToBoolean(),
                                NameGenitive = item.Attribute("NameGenetive").Value(""),
                                Regon = item.Attribute("Regon").Value(""),
                                TaxId = item.Attribute("TaxId").Value("")
                            };
                            // Addresses are added one at a time, so if one fails to load, the ones
                            // read before it are kept and the rest are skipped.
                            if (item.Element("Addresses") != null)
                                try
                                {
                                    foreach (var element in item.Element("Addresses").Elements())
                                    {
                                        var instAddress = new InstitutionAddress();
                                        instAddress.LoadXML(element);
                                        data.Addresses.Add(instAddress);
                                    }
                                }
                                catch { }
                            // A Logo element that fails to decode leaves Logo null instead of
                            // failing the whole load.
                            if (item.Element("Logo") != null)
                            {
                                try
                                {
                                    data.Logo = item.Element("Logo").Value.ImageFromBase64String();
                                }
                                catch { }
                            }
                            list.Add(data);
                        }
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Deletes the first Institutions container found, with all its records, and saves only if
        /// something was removed.
        /// </summary>
        public void RemoveAll(string configFilePath)
        {
            if (File.Exists(configFilePath))
            {
                var document = XElement.Load(configFilePath);

                var query = (document.DescendantsAndSelf().Where(xe =>
                            xe.Name.LocalName == NAMES));

                if (query.Count() > 0)
                {
                    var potwierdzenieElement = query.FirstOrDefault();
                    if (potwierdzenieElement != null)
                    {
                        potwierdzenieElement.Remove();

                        SaveConfigFile(document, configFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes this record by ID from ConfigFile.DEFAULT_FILE_PATH, whatever path Save or Load
        /// used. Only the first matching Institution element anywhere in the document is removed.
        /// </summary>
        public void Remove()
        {
            if (File.Exists(ConfigFile.DEFAULT_FILE_PATH))
            {
                var document = XElement.Load(ConfigFile.DEFAULT_FILE_PATH);

                var query = (document.DescendantsAndSelf().Where(xe =>
                            xe.Name.LocalName == NAME && xe.Attribute("ID").Value() == this.InstitutionId.ToString()));

                if (query.Count() > 0)
                {
                    var potwierdzenieElement = query.FirstOrDefault();
                    if (potwierdzenieElement != null)
                    {
                        potwierdzenieElement.Remove();

                        SaveConfigFile(document, ConfigFile.DEFAULT_FILE_PATH);
                    }
                }
            }
        }

        #endregion
        #region IDisposable Members

        /// <summary>
        /// Empty: nothing is released here, including Logo.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
