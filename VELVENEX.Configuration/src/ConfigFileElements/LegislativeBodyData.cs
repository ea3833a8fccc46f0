/*
 * Maps one legislative body entry to and from an element under the LegislativeBodies container of
 * the XML configuration file. Save loads the whole file, finds or creates the container, then
 * either appends a new entry or updates the entry whose two name attributes match, and hands the
 * tree to SaveConfigFile. LoadAll rebuilds objects from every valid entry, sorted by name, and
 * Load picks the first of them. Every public operation reads the file again, so instances share no
 * state except the file itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommonShared.Enumerations;
using System.IO;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using System.ComponentModel;

namespace VELVENEX.Configuration.ConfigFileElements
{
    public sealed class LegislativeBodyData : ConfigFileElementBase, IConfigFileElement, IDisposable
    {
        /// <summary>
        /// Element name of one entry; NAMES below is the container. Both are matched against
        /// existing files by local name, so changing either stops old files from being read.
        /// </summary>
        public const string NAME = "LegislativeBody";
        public const string NAMES = "LegislativeBodies";

        #region Properties
        [DisplayName("Nazwa")]
        public string NameNominative { get; set; }
        [DisplayName("Nazwa w dopełniaczu")]
        public string NameGenitive { get; set; }
        [DisplayName("Czy domyślny")]
        public bool IsDefault { get; set; }
        [DisplayName("Organ wewnętrzny")]
        public bool IsBelongToUs { get; set; }
        [DisplayName("Treść przypisu")]
        public string FootnoteText { get; set; }
        /// <summary>
        /// Each type is stored as the text of an Item element under LegalActTypes, using the enum
        /// member name, and LoadAll parses it back by that name, so stored values depend on enum
        /// member names staying the same.
        /// </summary>
        [DisplayName("Typy aktów")]
        public List<LegalActType> LegalActTypes { get; set; }
        #endregion

        #region Initializing
        public LegislativeBodyData()
        {
            // Created here so Save can read Count and LoadAll can call Add without null checks.
            this.LegalActTypes = new List<LegalActType>();
        }
        /// <summary>
        /// Derives an act type from the body's name through ordered lowercase substring tests, and
        /// the first hit wins. For example, "Rada Ministrów" contains both "rada" and "minister"
        /// but returns Legislature, because the "rada" test comes first. A name that matches no
        /// rule also gets Legislature, as does a null or empty one.
        /// </summary>
        public LegalActType GetDefaultLegalActType()
        {
            string legislativeName = this.NameNominative;
            // Only a nominative made of spaces falls back to the genitive. A null nominative does
            // not fall back and goes straight to the Legislature default.
            if (legislativeName.IsNotNull() && legislativeName.Trim().IsEmpty()) // jest treść, ale z sameych spacji (może się zdażyć)
                legislativeName = this.NameGenitive;
            if (legislativeName.IsNotNullOrEmpty())
            {
                // Rozpoznaje ustawy
                if (legislativeName.ToLower().Contains("rada"))
                    return LegalActType.Legislature;
                if (legislativeName.ToLower().Contains("minister"))
                    return LegalActType.GovernmentExecutive;
                if (legislativeName.ToLower().ContainsInTable(false, new string[] { "wójt", "wojt", "burmistrz", "starosta", "prezydent", "prezes" }))
                    return LegalActType.LocalGovernmentExecutive;
                // Reached only when no earlier rule matched. For example, "Państwowa Komisja
                // Wyborcza" gives ElectionCommissions.
                if (legislativeName.ToLower().Contains("wyborcz"))
                    return LegalActType.ElectionCommissions;
            }
            return LegalActType.Legislature;
        }
        /// <summary>
        /// Sets the flag on this entry and writes it to the default configuration file at once.
        /// Other entries keep whatever IsDefault value the file already holds.
        /// </summary>
        internal void SetDefault(bool flag)
        {
            this.SetDefault(flag, ConfigFile.DEFAULT_FILE_PATH);
        }
        internal void SetDefault(bool flag, string configFilePath)
        {
            this.IsDefault = flag;
            this.Save(configFilePath);

        }
        #endregion

        #region IConfigFileElement Members
        [Browsable(false)]
        public string Name { get { return NAME; } }

        /// <summary>
        /// Does nothing when the file does not exist. An entry is identified by the pair of Name
        /// and NameGenetive attribute values, compared exactly. Saving a body whose nominative or
        /// genitive changed since its last save therefore appends a new entry, and the old one
        /// stays.
        /// </summary>
        public void Save(string configFilePath)
        {
            // Besides the attributes, the XText built for FootnoteText also rejects null, so an
            // unset footnote is stored as empty text.
            if (this.FootnoteText.IsNull()) // Atrybuty nie mogą przyjmować NULL'a !
                this.FootnoteText = string.Empty;
            if (File.Exists(configFilePath))
            {
                XElement root = XElement.Load(configFilePath);
                if (root != null)
                {
                    IEnumerable<XElement> legislativeBodiesElement;
                    XElement legislativeBodies;
                    // The loop runs at most twice. If no container exists, one is appended to the
                    // root; the lazy query is then re-evaluated on the next pass, finds the new
                    // element and breaks. Because of DescendantsAndSelf, the root itself counts
                    // when it is named LegislativeBodies.
                    while (true)
                    {
                        legislativeBodiesElement = root.DescendantsAndSelf().Where(xe => xe.Name.LocalName == NAMES);
                        legislativeBodies = null;
                        if (legislativeBodiesElement.Count() == 0)
                        {
                            legislativeBodies = new XElement(NAMES);
                            root.Add(legislativeBodies);
                        }
                        else break;
                    }

                    // Always true once the loop has ended. Only the first container receives
                    // entries.
                    if (legislativeBodiesElement.Count() > 0)
                    {
                        legislativeBodies = legislativeBodiesElement.First();
                        IEnumerable<XElement> legislativeBodyElements = legislativeBodies.Elements().Where(qe =>
                            qe.Attribute("Name").Value == this.NameNominative && qe.Attribute("NameGenetive").Value == this.NameGenitive);
                        // A new entry is written with its LegalActTypes; an empty list writes no
                        // such element.
                        if (legislativeBodyElements.Count() == 0)
                            legislativeBodies.Add(new XElement(NAME,
                                new XAttribute("Name", this.NameNominative),
                                new XAttribute("NameGenetive", this.NameGenitive),
                                new XAttribute("IsDefault", this.IsDefault),
                                new XAttribute("IsBelongToUs", this.IsBelongToUs),
                                new XElement("FootnoteText", new XText(this.FootnoteText)),
                                this.LegalActTypes.Count > 0
                                    ? new XElement("LegalActTypes", this.LegalActTypes.Select(t => new XElement("Item", new XText(t.ToString()))))
                                    : null
                                ));
                        else
                        {
                            // For an existing entry, the name attributes are left as they are and
                            // the other fields are overwritten. Any attribute or element missing
                            // from an older file is added.
                            if (legislativeBodyElements.First().Attribute("IsDefault") == null)
                                legislativeBodyElements.First().Add(new XAttribute("IsDefault", this.IsDefault));
                            else
                                legislativeBodyElements.First().Attribute("IsDefault").SetValue(this.IsDefault);

                            if (legislativeBodyElements.First().Attribute("IsBelongToUs") == null)
                                legislativeBodyElements.First().Add(new XAttribute("IsBelongToUs", this.IsBelongToUs));
                            else
                                legislativeBodyElements.First().Attribute("IsBelongToUs").SetValue(this.IsBelongToUs);

                            if (legislativeBodyElements.First().HasElement("FootnoteText"))
                                legislativeBodyElements.First().Element("FootnoteText").Value = this.FootnoteText;
                            else
                                legislativeBodyElements.First().Add(new XElement("FootnoteText", new XText(this.FootnoteText)));

                            // The LegalActTypes element is rebuilt from scratch rather than
                            // merged, and removed when the list is empty. After this step the
                            // entry holds exactly the in-memory list.
                            if (this.LegalActTypes.Count > 0)
                            {
                                if (legislativeBodyElements.First().HasElement("LegalActTypes"))
                                    legislativeBodyElements.First().Element("LegalActTypes").Remove();
                                XElement legalBodyTypes = new XElement("LegalActTypes");
                                foreach (LegalActType legalType in this.LegalActTypes)
                                {
                                    legalBodyTypes.Add(new XElement("Item", new XText(legalType.ToString())));
                                }
                                legislativeBodyElements.First().Add(legalBodyTypes);
                            }
                            else if (legislativeBodyElements.First().HasElement("LegalActTypes"))
                                legislativeBodyElements.First().Element("LegalActTypes").Remove();
                        }
                    }
                    SaveConfigFile(root, configFilePath);
                }
            }
        }

        /// <summary>
        /// Returns the entry whose Name sorts first case-insensitively, or null when none is valid.
        /// This instance itself is not filled.
        /// </summary>
        public IConfigFileElement Load(string configFilePath)
        {
            IConfigFileElement[] elements = this.LoadAll(configFilePath);
            if (elements.Length > 0)
                return elements[0];
            return null;
        }
        /// <summary>
        /// Returns an empty array when the file is missing. Children of every LegislativeBodies
        /// element below the root are read and sorted by the Name attribute with a case-insensitive
        /// comparer. Entries whose Name or NameGenetive is blank after trimming are skipped.
        /// </summary>
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            List<LegislativeBodyData> legislativeBodies = new List<LegislativeBodyData>();
            if (File.Exists(configFilePath))
            {
                XElement root = XElement.Load(configFilePath);
                if (root != null)
                {
                    IEnumerable<XElement> legislativeBodiesElement = root.Descendants().Where(xe => xe.Name.LocalName == NAMES);
                    if (legislativeBodiesElement.Count() > 0)
                    {
                        foreach (XElement element in legislativeBodiesElement.Elements().OrderBy(a => a.Attribute("Name").Value(), new CaseInsensitiveComparer()))
                        {
                            if (!string.IsNullOrEmpty(element.Attribute("Name").Value().Trim()) &&
                                !string.IsNullOrEmpty(element.Attribute("NameGenetive").Value().Trim()))
                            {
                                // Note the different arguments passed to Value: "false" for
                                // IsDefault but "true" for IsBelongToUs.
                                LegislativeBodyData legislativeBodyData = new LegislativeBodyData()
                                {
                                    NameNominative = element.Attribute("Name").Value(""),
                                    NameGenitive = element.Attribute("NameGenetive").Value(""),
                                    IsDefault = element.Attribute("IsDefault").Value("false").ToBoolean(),
                                    IsBelongToUs = element.Attribute("IsBelongToUs").Value("true").ToBoolean(),
                                    FootnoteText = element.GetChildElement("FootnoteText").Value()
                                };
                                // Each child's text is parsed as an enum member name. An absent or
                                // childless LegalActTypes element leaves the list empty.
                                XElement legalActTypes = element.GetChildElement("LegalActTypes");
                                if (legalActTypes.IsNotNull() && legalActTypes.HasElements)
                                {
                                    foreach (XElement legalActType in legalActTypes.Elements())
                                    {
                                        legislativeBodyData.LegalActTypes.Add(legalActType.Value().GetEnumByName<LegalActType>());
                                    }
                                }

                                legislativeBodies.Add(legislativeBodyData);
                            }
                        }
                    }
                }
            }
            return legislativeBodies.ToArray();
        }

        /// <summary>
        /// Deletes the first LegislativeBodies container together with every entry in it, then
        /// saves. Any further containers stay.
        /// </summary>
        public void RemoveAll(string configFilePath)
        {
            if (File.Exists(configFilePath))
            {
                XElement root = XElement.Load(configFilePath);
                var legislativeBodiesElement = root.DescendantsAndSelf().Where(xe => xe.Name.LocalName == NAMES);
                if (legislativeBodiesElement.Count() > 0)
                {
                    XElement legislativeBodies = legislativeBodiesElement.FirstOrDefault();
                    if (legislativeBodies != null)
                    {
                        legislativeBodies.Remove();
                        this.SaveConfigFile(root, configFilePath);
                    }
                }
            }
        }
        /// <summary>
        /// Works only on ConfigFile.DEFAULT_FILE_PATH and matches by the Name attribute alone. Of
        /// two entries that share a nominative but differ in genitive, the first in document order
        /// is removed.
        /// </summary>
        public void Remove()
        {
            if (File.Exists(ConfigFile.DEFAULT_FILE_PATH))
            {
                XElement root = XElement.Load(ConfigFile.DEFAULT_FILE_PATH);
                var legislativeBodyElement = root.DescendantsAndSelf().Where(xe => xe.Name.LocalName == NAME && xe.Attribute("Name").Value() == this.NameNominative);
                if (legislativeBodyElement.Count() > 0)
                {
                    XElement legislativeBody = legislativeBodyElement.FirstOrDefault();
                    if (legislativeBody != null)
                    {
                        legislativeBody.Remove();
                        this.SaveConfigFile(root, ConfigFile.DEFAULT_FILE_PATH);
                    }
                }
            }
        }
        #endregion

        #region AsMarkElement...
        /// <summary>
        /// Copies only the two name forms into a new mark element and assigns it an id from
        /// GenerateId. The flags, footnote and act types are not carried over.
        /// </summary>
        public MarkLegislativeBody AsMarkLegislativeBody()
        {
            MarkLegislativeBody legislativeBody = new MarkLegislativeBody()
            {
                Genetive = this.NameGenitive,
                Nominative = this.NameNominative
            };
            legislativeBody.Id = string.Empty.GenerateId();
            return legislativeBody;
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Releases nothing. Implementing IDisposable only lets instances be used in using blocks.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// Returns the nominative name, which is null until it is set.
        /// </summary>
        public override string ToString()
        {
            return this.NameNominative;
        }
    }
}
