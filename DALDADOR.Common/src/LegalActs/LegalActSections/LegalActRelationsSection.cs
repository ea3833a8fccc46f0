/*
 * Keeps the relations of one legal act to other acts as master and slave child elements of the
 * section XML. Each element holds a relation type id and name, plus a legal-act child with the
 * other act's id, name, optional institution id and optional valid-from date. AddMaster, AddSlave,
 * RemoveMaster, RemoveSlave and UpdateSlave edit that XML through shared private helpers and then
 * call Load. Parse turns the elements back into the read-only Slaves and Masters lists via Set.
 * The static Get*Slaves methods compare the Masters lists of two section versions, and the
 * remaining overrides turn XML differences into modification records.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    using Solmeren.Common.Enumerations;
    using Solmeren.Common.Enumerations.LegalAct;

    using DALDADOR.Common.LegalActs.Model;

    public class LegalActRelationsSection : LegalActSectionBase<LegalActRelationsSection>,
        ILegalActRelationsSection
    {
        #region ILegalActRelationsReadOnlySection Members

        public ReadOnlyCollection<LegalActSectionRelation> Slaves { get; private set; }

        public ReadOnlyCollection<LegalActSectionRelation> Masters { get; private set; }

        #endregion

        internal LegalActRelationsSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Relations)
        {
        }

        /// <summary>
        /// The parameters describe the other act. The new element is a master entry named by the
        /// type's master name and has no valid-from date. Nothing is added when a matching master
        /// entry already exists.
        /// </summary>
        public void AddMaster(
            LegalActRelationType type, int? institutionId, int slaveId, string slaveName)
        {
            this.Add(
                type,
                true,
                institutionId,
                slaveId,
                slaveName,
                null);
        }

        /// <summary>
        /// Same as AddMaster, but writes a slave entry named by the type's slave name.
        /// </summary>
        public void AddSlave(
            LegalActRelationType type, int? institutionId, int masterId, string masterName)
        {
            this.Add(
                type, 
                false,
                institutionId, 
                masterId, 
                masterName,
                null);
        }

        /// <summary>
        /// Removes the first slave entry that matches the type, act id and institution id. When
        /// none matches, the XML is unchanged but is still reloaded.
        /// </summary>
        public void RemoveSlave(
            LegalActRelationType type, int masterInstitutionId, int masterId)
        {
            this.Remove("slave", type, masterInstitutionId, masterId);
        }

        public void RemoveMaster(
            LegalActRelationType type, int slaveInstitutionId, int slaveId)
        {
            this.Remove("master", type, slaveInstitutionId, slaveId);
        }

        /// <summary>
        /// Rewrites the slave entry for the relation with a new valid-from date; a null date leaves
        /// the entry without one.
        /// </summary>
        public void UpdateSlave(
            LegalActSectionRelation realtion, DateTime? date)
        {
            this.Update("slave", realtion, date);
        }

        /// <summary>
        /// Returns the entries of newSection.Masters that have no equal in oldSection.Masters.
        /// Equality uses the relation's Equals, so only type, act id and institution id count.
        /// Without an old section, every new entry is returned; without a new section, the result
        /// is empty. The nested loops make the cost grow with the product of the two list sizes.
        /// </summary>
        public static ReadOnlyCollection<LegalActSectionRelation> GetNewSlaves(
            ILegalActRelationsReadOnlySection oldSection,
            ILegalActRelationsReadOnlySection newSection)
        {
            var result = new List<LegalActSectionRelation>();

            if ((oldSection == null) && (newSection != null))
            {
                result.AddRange(newSection.Masters);
            }
            else if ((oldSection != null) && (newSection != null))
            {
                bool contains;
                foreach (var newItem in newSection.Masters)
                {
                    contains = false;
                    foreach (var oldItem in oldSection.Masters)
                    {
                        if (newItem.Equals(oldItem))
                        {
                            contains = true;
                            break;
                        }
                    }

                    if (contains == false)
                    {
                        result.Add(newItem);
                    }
                }
            }

            return result.AsReadOnly();
        }

        /// <summary>
        /// Returns the entries of newSection.Masters that also appear in oldSection.Masters under
        /// the same Equals. The returned objects come from the new section, so their names and
        /// dates may differ from the old ones. The result is empty when either section is null.
        /// </summary>
        public static ReadOnlyCollection<LegalActSectionRelation> GetCommonSlaves(
            ILegalActRelationsReadOnlySection oldSection,
            ILegalActRelationsReadOnlySection newSection)
        {
            var result = new List<LegalActSectionRelation>();

            if ((oldSection != null) && (newSection != null))
            {
                foreach (var newItem in newSection.Masters)
                {
                    bool contains = false;
                    foreach (var oldItem in oldSection.Masters)
                    {
                        if (newItem.Equals(oldItem))
                        {
                            contains = true;
                            break;
                        }
                    }

                    if (contains)
                    {
                        result.Add(newItem);
                    }
                }
            }

            return result.AsReadOnly();
        }

        /// <summary>
        /// Mirror of GetNewSlaves: returns the entries of oldSection.Masters with no equal in
        /// newSection.Masters. All of them are returned when the new section is null, and none when
        /// the old section is null.
        /// </summary>
        public static ReadOnlyCollection<LegalActSectionRelation> GetOldSlaves(
            ILegalActRelationsReadOnlySection oldSection,
            ILegalActRelationsReadOnlySection newSection)
        {
            var result = new List<LegalActSectionRelation>();

            if ((oldSection != null) && (newSection == null))
            {
                result.AddRange(oldSection.Masters);
            }
            else if ((oldSection != null) && (newSection != null))
            {
                bool contains;
                foreach (var oldItem in oldSection.Masters)
                {
                    contains = false;
                    foreach (var newItem in newSection.Masters)
                    {
                        if (newItem.Equals(oldItem))
                        {
                            contains = true;
                            break;
                        }
                    }

                    if (contains == false)
                    {
                        result.Add(oldItem);
                    }
                }
            }

            return result.AsReadOnly();
        }

        #region Overrides of LegalActSectionBase
        
        /// <summary>
        /// Both lists are rebuilt from the current XML on each parse; Set skips entries that lack
        /// the required ids.
        /// </summary>
        protected override void Parse()
        {            
            this.Slaves = Set(this.Xml, "slave");
            this.Masters = Set(this.Xml, "master");
        }

        /// <summary>
        /// Defaults are empty lists rather than null, so callers can enumerate Slaves and Masters
        /// before any XML is loaded.
        /// </summary>
        protected override void SetDefault()
        {
            this.Slaves = new List<LegalActSectionRelation>().AsReadOnly();
            this.Masters = new List<LegalActSectionRelation>().AsReadOnly();
        }

        /// <summary>
        /// Slaves are compared only with slaves, and masters only with masters. The ToList copies
        /// matter because the private GetDiffer removes matched items from the lists it is given.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
        {
            var result = new List<LegalActMarkModification>();

            var currentSlaves = this.Set(currentXml, "slave").ToList();
            var currentMasters = this.Set(currentXml, "master").ToList();
            var changerSlaves = this.Set(changerXml, "slave").ToList();
            var changerMasters = this.Set(changerXml, "master").ToList();
            result.AddRange(this.GetDiffer(currentSlaves, changerSlaves));
            result.AddRange(this.GetDiffer(currentMasters, changerMasters));
            return result;
        }

        /// <summary>
        /// Each relation parsed from the deleted section is reported as a removed relations entry,
        /// slaves first.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
        {
            var result = new List<LegalActMarkModification>();

            var slaves = this.Set(xml, "slave");
            var masters = this.Set(xml, "master");

            result.AddRange(this.CreateDeleteProprtyModification(slaves));
            result.AddRange(this.CreateDeleteProprtyModification(masters));
            return result;
        }

        /// <summary>
        /// Each relation parsed from the new section is reported as an added relations entry,
        /// slaves first.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
        {
            var result = new List<LegalActMarkModification>();

            var slaves = this.Set(xml, "slave");
            var masters = this.Set(xml, "master");

            result.AddRange(this.CreateNewPropertyModification(slaves));
            result.AddRange(this.CreateNewPropertyModification(masters));
            return result;
        }

        #endregion

        /// <summary>
        /// Creates the relations root element on first use, so adding to an empty section works. If
        /// GetRelationElement finds a match, the call ends without touching the XML. This keeps
        /// entries unique per node name, type, act id and institution id, and it means an existing
        /// entry, including its valid-from date, is never overwritten here.
        /// </summary>
        private void Add(
            LegalActRelationType type,
            bool isMaster,
            int? institutionId,
            int legalActId,
            string legalActName,
            DateTime? validFrom)
        {
            if (this.Xml == null)
            {
                this.Xml = new XElement(LegalActSection.Relations.GetElementName());
            }

            XElement newItem;
            if (isMaster)
            {
                newItem = this.GetRelationElement("master", type, institutionId, legalActId);
            }
            else
            {
                newItem = this.GetRelationElement("slave", type, institutionId, legalActId);
            }

            // Akt istnieje juz w relacji
            if (newItem != null)
            {
                return;
            }

            if (isMaster)
            {
                newItem = GenerateRelation(
                    "master", type.ToInt(), type.GetMasterName(), institutionId, legalActId, legalActName, validFrom);
            }
            else
            {
                newItem = GenerateRelation(
                    "slave", type.ToInt(), type.GetSlaveName(), institutionId, legalActId, legalActName, validFrom);
            }

            this.Xml.Add(newItem);
            this.Load();
        }

        private void Update(
            string nodeName,
            LegalActSectionRelation relation,
            DateTime? date)
        {
            if (this.Xml == null)
            {
                return;
            }

            // The old entry must be removed before calling Add, because Add returns early when a
            // matching entry exists and the new date would never be written.
            XElement currentRelation = this.GetRelationElement(
                nodeName, relation.Type, relation.LegalActInstitutionId, relation.LegalActId);

            if (currentRelation != null)
            {
                currentRelation.Remove();
            }

            this.Add(
                relation.Type,
                false,
                relation.LegalActInstitutionId,
                relation.LegalActId,
                relation.LegalActName,
                date);
        }

        private void Remove(
            string nodeName, LegalActRelationType type, int? legalActInstitutionId, int legalActId)
        {
            if (this.Xml == null)
            {
                return;
            }

            XElement xml = this.GetRelationElement(nodeName, type, legalActInstitutionId, legalActId);
            if (xml != null)
            {
                xml.Remove();
            }

            this.Load();
        }

        /// <summary>
        /// Pairs each current relation with a changer relation that matches on type, act id,
        /// institution id, valid-from date and superiority. Matched pairs are dropped from both
        /// lists, and the index stays where it is after a removal. Whatever remains in current
        /// becomes a modification with only the old text, and whatever remains in changer becomes
        /// one with only the new text. For example, the same act and type with two different
        /// valid-from dates passes Contains, which uses Equals, but finds no exact match, so it
        /// shows as one removal and one addition.
        /// </summary>
        private IEnumerable<LegalActMarkModification> GetDiffer(
                    List<LegalActSectionRelation> current, List<LegalActSectionRelation> changer)
        {
            var result = new List<LegalActMarkModification>();
            for (int index = 0; current.Count() > index; )
            {
                // Contains is only a first filter based on Equals; the Where below adds the date
                // and superiority checks.
                if (changer.Contains(current[index]))
                {
                    var equalItem = changer.Where(c =>
                        (c.Type == current[index].Type) &&
                        (c.LegalActId == current[index].LegalActId) &&
                        (c.LegalActInstitutionId == current[index].LegalActInstitutionId) &&
                        (c.ValidFrom == current[index].ValidFrom) &&
                        (c.Superiority == current[index].Superiority)).FirstOrDefault();
                    if (equalItem != null)
                    {
                        changer.Remove(equalItem);
                        current.RemoveAt(index);
                        continue;
                    }
                }

                index++;
            }

            foreach (LegalActSectionRelation relation in current)
            {
                var item = new LegalActMarkModification(
                    this.Section, "relations", relation.ToString(), string.Empty);
                result.Add(item);
            }

            foreach (LegalActSectionRelation relation in changer)
            {
                var item = new LegalActMarkModification(
                    this.Section, "relations", string.Empty, relation.ToString());
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Lazy iterator: the modifications are produced only when the caller enumerates, which
        /// here happens during AddRange.
        /// </summary>
        private IEnumerable<LegalActMarkModification> CreateNewPropertyModification(
            IEnumerable<LegalActSectionRelation> relations)
        {
            foreach (LegalActSectionRelation relation in relations)
            {
                yield return this.CreateNewPropertyModification("relations", relation.ToString());
            }
        }

        private IEnumerable<LegalActMarkModification> CreateDeleteProprtyModification(
            IEnumerable<LegalActSectionRelation> relations)
        {
            foreach (LegalActSectionRelation relation in relations)
            {
                yield return this.CreateDeleteProprtyModification("relations", relation.ToString());
            }
        }

        /// <summary>
        /// Produces an element named nodeName whose text is the type name and whose id attribute is
        /// the numeric type. Inside it is a legal-act element with the act name as text, an id
        /// attribute, and institution-id and valid-from attributes that are left out when null. The
        /// date is written with ToShortDateStringPL, and Set parses it back with the pl-PL culture.
        /// </summary>
        private static XElement GenerateRelation(string nodeName, int typeId, string typeName, int? institutionId, int legalActId, string legalActName, DateTime? validFrom)
        {
            var relation = new XElement(nodeName, typeName);
            relation.Add(new XAttribute("id", typeId));
            var legalAct =  new XElement("legal-act", legalActName);
            legalAct.Add(new XAttribute("id", legalActId));

            if (institutionId.HasValue)
            {
                legalAct.Add(new XAttribute(
                    "institution-id", institutionId));
            }

            if (validFrom.HasValue)
            {
                legalAct.Add(new XAttribute(
                    "valid-from", validFrom.Value.ToShortDateStringPL()));
            }

            relation.Add(legalAct);
            return relation;
        }

        /// <summary>
        /// Finds the first element named nodeName whose id equals the relation type and whose
        /// legal-act id equals legalActId; elements missing either attribute are skipped. An entry
        /// with no institution-id attribute matches any institution. Otherwise its institution-id
        /// must equal legalActInstitutionId, or, when that is null, the mark's own InstitutionId.
        /// The ids are read with int.Parse, so a non-numeric value throws FormatException.
        /// </summary>
        private XElement GetRelationElement(
            string nodeName,
            LegalActRelationType type,
            int? legalActInstitutionId,
            int legalActId)
        {
            var item = this.Xml.Elements(nodeName).Where(
                r => ((r.Attribute("id") != null) &&
                      (

                      // relacja
                      (int.Parse(r.Attribute("id").Value) == type.ToInt())
                      &&

                      // akt, na ktora wskazuje ta relacja
                      (r.Element("legal-act") != null) &&
                      (r.Element("legal-act").Attribute("id") != null) &&
                     (int.Parse(r.Element("legal-act").Attribute("id").Value) == legalActId)
                     &&
                     (!legalActInstitutionId.HasValue && (r.Element("legal-act").Attribute("institution-id") == null ||
                      int.Parse(r.Element("legal-act").Attribute("institution-id").Value) == this.LegalActMark.InstitutionId)
                      ||
                      (r.Element("legal-act").Attribute("institution-id") == null ||
                      int.Parse(r.Element("legal-act").Attribute("institution-id").Value) == legalActInstitutionId)))))
                .FirstOrDefault();            

            return item;
        }

        /// <summary>
        /// Builds relation objects from the elements named nodeName, skipping any element without a
        /// type id, a legal-act child or a legal-act id. The node name sets the superiority, and a
        /// missing institution-id becomes the mark's InstitutionId. The valid-from value is parsed
        /// with the pl-PL culture, so a date not in that form throws.
        /// </summary>
        private ReadOnlyCollection<LegalActSectionRelation> Set(XElement xml, string nodeName)
        {
            var result = new List<LegalActSectionRelation>();

            foreach (var item in xml.Elements(nodeName))
            {
                if ((item.Attribute("id") == null) || 
                    (item.Element("legal-act") == null) || 
                    (item.Element("legal-act").Attribute("id") == null))
                {
                    continue;
                }

                int type = int.Parse(item.Attribute("id").Value);
                SuperiorityType superiority = nodeName == "master"
                                                  ? SuperiorityType.Master
                                                  : SuperiorityType.Slave;
                int actId = int.Parse(item.Element("legal-act").Attribute("id").Value);
                int? actInstitutionId = item.Element("legal-act").Attribute("institution-id") != null
                                            ? int.Parse(item.Element("legal-act").Attribute("institution-id").Value)
                                            : (int?)this.LegalActMark.InstitutionId;
                string actName = item.Element("legal-act").Value;
                DateTime? actValidFrom = item.Element("legal-act").Attribute("valid-from") != null
                                        ? DateTime.Parse(item.Element("legal-act").Attribute("valid-from").Value, CultureInfo.GetCultureInfo("pl-PL"))
                                        : (DateTime?)null;
                var i = new LegalActSectionRelation((LegalActRelationType)type, superiority, actId, actInstitutionId, actName, actValidFrom);
                result.Add(i);
            }

            return result.AsReadOnly();
        }
    }
}
