/*
 * Keeps the keyword tree of a legal act mark as nested keyword elements, each with a guid, an
 * optional parent-guid and its name as text. Add and Update edit that XML and call Load, which is
 * expected to rebuild Leafs and Keywords through Parse. GetKeywords walks the tree depth first and
 * serves both Parse and the diff methods, which match keywords by guid to report renames, removals
 * and additions.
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
  public class LegalActKeywordsSection : LegalActSectionBase<LegalActKeywordsSection>, ILegalActKeywordsSection
  {
    #region Properties

    /// <summary>
    /// lista tylko elementow końcowych
    /// </summary>
    public ReadOnlyCollection<LegalActSectionKeyword> Leafs { get; private set; }

    /// <summary>
    /// Lista wszystkich słów kluczowych
    /// </summary>
    public ReadOnlyCollection<LegalActSectionKeyword> Keywords { get; private set; }

    #endregion

    #region Consturctors

    internal LegalActKeywordsSection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.Keywords) { }
    #endregion
  
    public void Add(Guid guid, string name, Guid? parentGuid)
    {
      if (this.Xml == null)
        this.Xml = new XElement(this.Section.GetElementName());

      // A keyword whose guid is already anywhere in the tree is left as it is; Add neither renames
      // nor moves it.
      XElement keyword = GetKeyword(this.Xml, guid);
      if (keyword == null)
      {
        keyword = new XElement("keyword", name);
        keyword.Add(new XAttribute("guid", guid));
        if (parentGuid.HasValue && parentGuid.Value != Guid.Empty)
          keyword.Add(new XAttribute("parent-guid", parentGuid.Value));
      }
      else return;

      // When the parent is not in the tree yet, the keyword goes to the root but keeps its
      // parent-guid, so a later Add of the parent can pick it up.
      if (parentGuid.HasValue && parentGuid.Value != Guid.Empty)
      {
        XElement parent = GetKeyword(this.Xml, parentGuid.Value);
        if (parent != null)
          parent.Add(keyword);
        else this.Xml.Add(keyword);
        
      }
      else this.Xml.Add(keyword);

      // Keywords pointing to this guid are gathered first and only then moved, so the tree is not
      // changed while GetChildren walks it. Example: adding C with parent P before P puts C at the
      // root; adding P then moves C under P.
      List<XElement> findKeywords = new List<XElement>();
      GetChildren(findKeywords, this.Xml, guid);
      foreach (XElement item in findKeywords)
      {
        item.Remove();
        keyword.Add(item);
      }
      
      this.Load();
    }

    public void Update(Guid guid, string name)
    {
      if (this.Xml == null)
        return;

      XElement keyword = GetKeyword(this.Xml, guid);
      if (keyword != null)
      {
        // A new element replaces the old one, carrying over the guid, the parent-guid and all
        // child elements; it is appended to the same parent, so it moves to the end of its
        // siblings.
        XElement updatedKeyword = new XElement("keyword", name);
        updatedKeyword.Add(new XAttribute("guid", guid));
        if (keyword.Attribute("parent-guid") != null)
          updatedKeyword.Add(keyword.Attribute("parent-guid"));
        updatedKeyword.Add(keyword.Elements());
        
        if (keyword.Parent != null)
          keyword.Parent.Add(updatedKeyword);
        else this.Xml.Add(updatedKeyword);

        keyword.Remove();

        this.Load();
      }
    }

    #region Methods

    #region Protected

    protected override void Parse()
    {
      List<LegalActSectionKeyword> leafs = new List<LegalActSectionKeyword>();
      List<LegalActSectionKeyword> keywords = new List<LegalActSectionKeyword>();
      GetKeywords(leafs, keywords, this.Xml);
      this.Leafs = leafs.AsReadOnly();
      this.Keywords = keywords.AsReadOnly();
      
    }

    protected override void SetDefault()
    {
      this.Leafs = new List<LegalActSectionKeyword>().AsReadOnly();
      this.Keywords = new List<LegalActSectionKeyword>().AsReadOnly();
    }

    protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
    {
      //keywords
      List<LegalActSectionKeyword> curKeywords = new List<LegalActSectionKeyword>();
      // Null leafs makes GetKeywords fill only the flat list.
      GetKeywords(null, curKeywords, currentXml);

      List<LegalActSectionKeyword> chanKeywords = new List<LegalActSectionKeyword>();
      GetKeywords(null, chanKeywords, changerXml);

      List<LegalActMarkModification> modifications = new List<LegalActMarkModification>();


      //keywords
      for (int i = 0; curKeywords.Count() > i; )
      {
        // Contains and Remove match by guid through LegalActSectionKeyword.Equals, so a renamed
        // keyword pairs with its old version. Example: current {G1 Tax} against changer {G1 Taxes,
        // G2 VAT} gives Tax to Taxes and an addition of VAT.
        if (chanKeywords.Contains(curKeywords[i]))
        {
          LegalActSectionKeyword keyword = chanKeywords.Where(c => c.Guid == curKeywords[i].Guid).FirstOrDefault();
          if (curKeywords[i].Name != keyword.Name)
          {
            LegalActMarkModification modification = new LegalActMarkModification(this.Section, "keyword", curKeywords[i].Name, keyword.Name);
            modifications.Add(modification);
          }
          chanKeywords.Remove(keyword);
          curKeywords.RemoveAt(i);
          continue;
        }

        i++;
      }

      // Unmatched keywords left in current are removals; those left in changer are additions.
      foreach (LegalActSectionKeyword item in curKeywords)
      {
        LegalActMarkModification modification = new LegalActMarkModification(this.Section, "keyword", item.Name, string.Empty);
        modifications.Add(modification);
      }

      foreach (LegalActSectionKeyword item in chanKeywords)
      {
        LegalActMarkModification modification = new LegalActMarkModification(this.Section, "keyword", string.Empty, item.Name);
        modifications.Add(modification);
      }

      return modifications;
    }

    protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
    {
      List<LegalActSectionKeyword> keywords = new List<LegalActSectionKeyword>();
      GetKeywords(null, keywords, xml);
      foreach (var item in keywords)
      {
        yield return CreateDeleteProprtyModification("keyword", item.Name);
      }
    }

    protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
    {
      List<LegalActSectionKeyword> keywords = new List<LegalActSectionKeyword>();
      GetKeywords(null, keywords, xml);

      foreach (var item in keywords)
      {
        yield return CreateNewPropertyModification("keyword", item.Name);
      }
    }



    private void GetKeywords(List<LegalActSectionKeyword> leafs, List<LegalActSectionKeyword> keywords, XElement xml)
    {
      foreach (XElement item in xml.Elements("keyword"))
      {
        // new Guid throws on a guid or parent-guid attribute that is not a valid guid.
        Guid? guid = item.Attribute("guid") != null ? new Guid(item.Attribute("guid").Value) : (Guid?)null;
        Guid? parentGuid = item.Attribute("parent-guid") != null ? new Guid(item.Attribute("parent-guid").Value) : (Guid?)null;
        
        string nameValue = string.Empty;
        // The name is the first text node only; child keyword elements are skipped, as their text
        // belongs to them.
        foreach (XNode node in item.Nodes())
        {
          XText t = node as XText;
          if (node is XText)
          {
            nameValue = t.Value;
            break;
          }
        }

        // A keyword without a guid attribute is skipped together with its whole subtree.
        if (guid.HasValue)
        {
          LegalActSectionKeyword keyword = new LegalActSectionKeyword(guid.Value, nameValue, parentGuid);
          // A leaf is a keyword with no child elements of any kind.
          if (leafs != null && item.Elements().Count() == 0)
            leafs.Add(keyword);
          keywords.Add(keyword);
          
          this.GetKeywords(leafs, keywords, item);
        }
      }
    }

    private static XElement GetKeyword(XElement element, Guid guid)
    {
      foreach (XElement item in element.Elements("keyword"))
      {
        // Compares the attribute text to guid.ToString(), the form in which XAttribute writes a
        // Guid in Add; the search is depth first and stops at the first hit.
        if (item.Attribute("guid").Value == guid.ToString())
          return item;

        XElement subItem = GetKeyword(item, guid);
        if (subItem != null)
          return subItem;
      }
      return null;
    }

    private static void GetChildren(List<XElement> result, XElement element, Guid guid)
    {
      foreach (XElement item in element.Elements("keyword"))
      {
        // The search also descends into every item, so each descendant with that parent-guid is
        // collected.
        if (item.Attribute("parent-guid") != null &&
            item.Attribute("parent-guid").Value == guid.ToString())
          result.Add(item);

        GetChildren(result, item, guid);
      }
    }
    #endregion
    #endregion
  }
}
