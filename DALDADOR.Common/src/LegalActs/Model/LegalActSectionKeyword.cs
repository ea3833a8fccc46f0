/*
 * Represents one keyword of a mark as a guid, a name and an optional parent guid.
 */
using System;

namespace DALDADOR.Common.LegalActs.Model
{
  public class LegalActSectionKeyword
  {
    public string Name { get; set; }
    public Guid Guid { get; set; }
    public Guid? ParentGuid { get; set; }

    public LegalActSectionKeyword(Guid guid, string name, Guid? parentGuid)
    {
      this.Guid = guid;
      this.Name = name;
      this.ParentGuid = parentGuid;
    }

    /// <summary>
    /// Equality looks only at Guid, so list lookups match a renamed keyword with its old version.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj is LegalActSectionKeyword)
      {
        LegalActSectionKeyword keyword = (LegalActSectionKeyword)obj;
        return keyword.Guid == this.Guid;
      }
      return base.Equals(obj);
    }
  }
}
