using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DALDADOR.Common.LegalActs.Model
{
  /// <summary>
  /// One entry of the mark's history: who changed it, when, and the changes made.
  /// </summary>
  public class LegalActSectionHistoryEntry
  {
    private readonly List<LegalActSectionHistoryChange> changes = new List<LegalActSectionHistoryChange>();

    public string UserName { get; set; }
    public DateTime? Date { get; set; }

    public ReadOnlyCollection<LegalActSectionHistoryChange> Changes
    {
      get { return changes.AsReadOnly(); }
    }

    public void Add(LegalActSectionHistoryChange change)
    {
      changes.Add(change);
    }
  }
}
