/*
 * Keeps the attachment list of a legal act mark as XML attachment elements, each holding a file
 * name and an is-main flag. Add edits that XML and then calls Load, which is expected to rebuild
 * the Attachments collection through Parse; SetDefault supplies an empty list instead. GetDiffer,
 * SetDeletedSection and SetNewSection turn XML snapshots into attachment modifications, using
 * GetElements so that a null snapshot counts as having no attachments.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using DALDADOR.Common.Base;
using DALDADOR.Common.LegalActs.Model;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
  public class LegalActAttachmentsSection : LegalActSectionBase<LegalActAttachmentsSection>, ILegalActAttachmentsSection
  {
    #region Properties

    /// <summary>
    /// Rebuilt by Parse or SetDefault; callers only see a read-only view, so changes must go
    /// through Add.
    /// </summary>
    public ReadOnlyCollection<LegalActSectionAttachment> Attachments { get; private set; }

    #endregion

    #region Consturctors

    internal LegalActAttachmentsSection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.Attachments) { }
    
    #endregion

    public void Add(string name, bool isMain)
    {
      // Only the part after the last slash is stored, so "scans/main/act.pdf" becomes "act.pdf"; a
      // name without slashes is kept whole.
      string[] splittedName = name.Split(new Char[] { '/' });
      if (splittedName.Length > 0) name = splittedName[splittedName.Length - 1];

      if (this.Xml == null)
        this.Xml = new XElement(this.Section.GetElementName());

      // Names are compared after the path is trimmed, so adding the same file from another folder
      // is ignored and the is-main flag of the existing entry stays as it was.
      XElement item = this.Xml.Elements("attachment")
        .Where(x => x.Value == name)
        .FirstOrDefault();
      if (item != null)
        return;

      item = new XElement("attachment", name);
      item.Add(new XAttribute("is-main", isMain));
      this.Xml.Add(item);

      // Refreshes Attachments from the edited XML.
      this.Load();
      
    }


    #region Methods

    protected override void Parse()
    {
      List<LegalActSectionAttachment> list = new List<LegalActSectionAttachment>();

      foreach (XElement item in this.Xml.Elements("attachment"))
      {
        string filePath = item.Value;
        // A missing is-main attribute means the attachment is not main.
        bool isMain = item.Attribute("is-main") != null ? item.Attribute("is-main").Value.ToBool() : false;
        

        list.Add(new LegalActSectionAttachment(filePath, isMain));
      }

      this.Attachments = list.AsReadOnly();
    }

    protected override void SetDefault()
    {
      this.Attachments = new List<LegalActSectionAttachment>().AsReadOnly();
    }

    protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
    {
      List<string> currentAttachments = new List<string>();
      foreach (XElement item in this.GetElements(currentXml))
      {
        currentAttachments.Add(item.Value());
      }

      List<string> changerAttachments = new List<string>();
      foreach (XElement item in this.GetElements(changerXml))
      {
        changerAttachments.Add(item.Value());
      }
      
      // Cancels out equal names pairwise, one match at a time, so duplicates are counted: current
      // [a, a, b] against changer [a, c] leaves current [a, b] and changer [c]. The index only
      // advances when no match is removed.
      for (int i = 0; currentAttachments.Count() > i; )
      {
        if (changerAttachments.Contains(currentAttachments[i]))
        {
          changerAttachments.RemoveAt(changerAttachments.IndexOf(currentAttachments[i]));
          currentAttachments.RemoveAt(i);
          continue;
        }
        
        i++;
      }

      List<LegalActMarkModification> modifications = new List<LegalActMarkModification>();
      // Leftover current names become removals with an empty new value; leftover changer names
      // become additions with an empty old value.
      foreach (string item in currentAttachments)
      {
        LegalActMarkModification modification = new LegalActMarkModification(this.Section, "attachment", item, string.Empty);
        modifications.Add(modification);
      }

      foreach (string item in changerAttachments)
      {
        LegalActMarkModification modification = new LegalActMarkModification(this.Section, "attachment", string.Empty, item);
        modifications.Add(modification);
      }

      return modifications;
    }

    protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
    {
      foreach (XElement item in this.GetElements(xml))
      {
        yield return new LegalActMarkModification(this.Section, "attachment", item.Value(), string.Empty);
      }
    }

    protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
    {
      foreach (XElement item in this.GetElements(xml))
      {
        yield return new LegalActMarkModification(this.Section, "attachment", string.Empty, item.Value());
      }
    }

    #endregion

    #region Utils

    private IEnumerable<XElement> GetElements(XElement xml)
    {
      if (xml != null)
        return xml.Elements("attachment");

      // An empty list lets callers iterate a null snapshot without a check.
      return new List<XElement>();
    }
    
    #endregion
  }
}
