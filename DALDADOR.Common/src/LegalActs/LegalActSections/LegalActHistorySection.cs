/*
 * Holds the change log of a legal act mark: a list of entries, each with a user, a date and the
 * field changes made in one save. Parse reads entries from the entries collection of the section
 * XML, or falls back to an empty list. GetXml builds the XML to store next: it starts from the
 * base XML and appends one new entry, gathered from the modifications that the other sections of
 * the same mark report. GetXml only adds entries, so existing ones are kept as they were.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using DALDADOR.Common.Base;
using DALDADOR.Common.LegalActs.Model;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
  public class LegalActHistorySection : LegalActSectionBase<LegalActHistorySection>, ILegalActHistorySection
  {
    #region Properties

    public ReadOnlyCollection<LegalActSectionHistoryEntry> Entries { get; private set; }
    
    #endregion

    #region Consturctors

    internal LegalActHistorySection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.History) { }

    #endregion

    #region Methods

    #region Protected

    protected override void Parse()
    {
      XElement collection = GetCollection(this.Xml, "entries");
      if (collection != null)
      {
        this.LoadEntries(collection);
      }
      else this.SetDefault();
    }

    protected override void SetDefault()
    {
      this.Entries = new List<LegalActSectionHistoryEntry>().AsReadOnly();
    }

    #endregion

    #region Internal

    /// <summary>
    /// Zwraca xml sekcji zmienonej
    /// </summary>
    /// <returns></returns>
    internal XElement GetXml()
    {
      // Starts this.Xml from BaseXml.Clone(); when that gives null, a new empty history element
      // takes its place.
      this.Xml = this.BaseXml.Clone();
      if (this.Xml == null)
        this.Xml = new XElement(LegalActSection.History.GetElementName());

      XElement collection = GetCollection(this.Xml, "entries", true);

      // With no base XML an entry holding only user and date is added, without asking the other
      // sections for modifications.
      if (this.BaseXml == null)
      {
        XElement entry = CreateEntry(this.LegalActMark.UserName);
        collection.Add(entry);
      }
      else
      {
        List<LegalActMarkModification> modifications = this.GetSectionsModifications();
        // A save that changed nothing adds no entry, so repeated saves of unchanged data leave the
        // history as it was.
        if (modifications.Count > 0)
        {
          XElement entry = CreateEntry(this.LegalActMark.UserName);
          foreach (LegalActMarkModification modification in modifications)
          {
            XElement ent = CreateEvent(modification);

            AddEvent(entry, ent);
          }
          collection.Add(entry);
        }
      }
      return this.Xml;
    }

    #endregion

    #region Private

    /// <summary>
    /// Collects modifications from eight other sections in a fixed order, which is also the order
    /// of the change events written in the entry.
    /// </summary>
    private List<LegalActMarkModification> GetSectionsModifications()
    {
      List<LegalActMarkModification> modifications = new List<LegalActMarkModification>();
      modifications.AddRange(this.LegalActMark.Mark.GetModifications());
      modifications.AddRange(this.LegalActMark.Attachments.GetModifications());
      modifications.AddRange(this.LegalActMark.Binding.GetModifications());
      modifications.AddRange(this.LegalActMark.Collections.GetModifications());
      modifications.AddRange(this.LegalActMark.Journal.GetModifications());
      modifications.AddRange(this.LegalActMark.Session.GetModifications());
      modifications.AddRange(this.LegalActMark.Keywords.GetModifications());
      modifications.AddRange(this.LegalActMark.Relations.GetModifications());
      return modifications;

    }

    private void LoadEntries(XElement collection)
    {
      List<LegalActSectionHistoryEntry> entries = new List<LegalActSectionHistoryEntry>();

      foreach (XElement item in collection.Elements("entry"))
      {
        // The entry is added to the list before its fields are filled; it is the same object, so
        // the later assignments still show in the result.
        LegalActSectionHistoryEntry entry = new LegalActSectionHistoryEntry();
        entries.Add(entry);
        entry.UserName = item.Attribute("user").Value();
        entry.Date = item.Attribute("date").Value().ToNullableDateTime();
        XElement col = GetCollection(item, "changes");
        // An entry without a changes element has no change records, as GetXml writes it when there
        // is no base XML.
        if (col != null)
        {
          LoadEntryChanges(entry, col);
        }
      }
      
      this.Entries = entries.AsReadOnly();
    }

    private static void LoadEntryChanges(LegalActSectionHistoryEntry entry, XElement collection)
    {
      foreach (XElement item in collection.Elements("change"))
      {
        string type = item.Attribute("property").Value();
        string section = item.Attribute("section").Value();
        string oldValue = item.Element("old-value").Value();
        string newValue = item.Element("new-value").Value;

        LegalActSectionHistoryChange change = new LegalActSectionHistoryChange(section, type, oldValue, newValue);
        entry.Add(change);
      }
    }

    private static void AddEvent(XElement entry, XElement ent)
    {
      if (entry != null)
      {
        // The changes container is created on the first event, so an entry only gets one once it
        // has a change.
        if (entry.Element("changes") == null)
          entry.Add(new XElement("changes"));
        XElement change = entry.Element("changes");
        change.Add(ent);
      }
    }

    private static XElement CreateEntry(string userName)
    {
      XElement entry = new XElement("entry");
      if (!String.IsNullOrEmpty(userName))
        entry.Add(new XAttribute("user", userName));
      // Uses local time, formatted by ToShortDateTimeStringPL; LoadEntries reads it back with
      // ToNullableDateTime.
      entry.Add(new XAttribute("date", DateTime.Now.ToShortDateTimeStringPL()));
      return entry;
    }

    private static XElement CreateEvent(LegalActMarkModification modification)
    {
      if (modification != null)
      {
        XElement xml = new XElement("change");
        xml.Add(new XAttribute("property", modification.Property));
        // Modifications without a section are written without a section attribute.
        if (modification.Section.HasValue)
        {
          xml.Add(new XAttribute("section", modification.Section.Value.GetElementName()));
        }

        XElement oldValue = new XElement("old-value");
        oldValue.Value = modification.OldValue;
        xml.Add(oldValue);

        XElement newValue = new XElement("new-value");
        newValue.Value = modification.NewValue;
        xml.Add(newValue);
        
        return xml;
      }
      return null;
    }

    #endregion
    #endregion
  }
}
