/*
 * Wraps one template element and collects the placeholder fields written inside its LegalAct
 * child. Name, Category and Description read attributes of the wrapped element, with fixed
 * fallbacks when none was given. GetFields gathers attribute values and element texts holding both
 * brackets and passes each to fillFieldsList, which extracts placeholders one by one into
 * XmlTemplateField objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.UI.XmlTemplates
{
  internal sealed class XmlTemplate
  {
    #region Fields

    public XElement Xml { get; private set; }

    #endregion

    #region Properties

    public string Name
    {
      get
      {
        if (Xml != null) return Xml.Attribute("name").Value;
        else return "Szablon";
      }
    }

    public string Category
    {
      get
      {
        if (Xml != null) return Xml.Attribute("category").Value;
        else return string.Empty;
      }
    }

    public string Description
    {
      get
      {
        if (Xml != null) return Xml.Attribute("description").Value;
        else return string.Empty;
      }
    }

    #endregion

    #region Constructors

    private XmlTemplate()
    {

    }

    public XmlTemplate(XElement x)
      : this()
    {
      Xml = x;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns an empty list when there is no element or no LegalAct child; attributes are scanned
    /// before element values, so the list order follows that.
    /// </summary>
    public IEnumerable<XmlTemplateField> GetFields()
    {
      List<XmlTemplateField> result = new List<XmlTemplateField>();
      if (Xml != null)
      {
        XElement xLegalAct = Xml.Element("LegalAct");
        if (xLegalAct != null)
        {
          // Pola w atrybutach:
          var attributes = from xe in xLegalAct.Descendants().Attributes()
                             where xe.Value.Contains("[") && xe.Value.Contains("]")
                             select xe;
          foreach (var attribute in attributes)
            fillFieldsList(attribute.Value, result);

          // Pola w wartościach elementów:
          var data = from xe in xLegalAct.Descendants()
                     where xe.Value.Contains("[") && xe.Value.Contains("]")
                     select xe.Value;
          foreach (string item in data)
          {
            string itemData = item.Remove("[]");
            fillFieldsList(itemData, result);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Takes the text between the first '[' and the next ']', e.g. 'Dnia [Date;Termin] r.' yields
    /// 'Date;Termin', then recurses on the reduced text; any exception, such as a ']' only before
    /// the '[', ends the scan silently.
    /// </summary>
    private void fillFieldsList(string text, List<XmlTemplateField> l)
    {

      if (!string.IsNullOrEmpty(text) && text.Contains("[") && text.Contains("]"))
      {
        try
        {
          string field = text.Substring(text.IndexOf("[") + 1);
          field = field.Substring(0, field.IndexOf("]"));
          XmlTemplateField itemField = new XmlTemplateField(field);
          if (itemField.Caption != "LegislativeBodyNominative" &&
              itemField.Caption != "LegislativeBodyDative" &&
              itemField.Caption != "DATA")
          {
            var duplicates = from xe in l
                             where xe.Caption == itemField.Caption
                             select xe;
            // Descendant values include nested text, so one placeholder shows up under every
            // ancestor; matching by Caption keeps only its first occurrence.
            if (duplicates.Count() == 0) l.Add(itemField);
          }
          text = text.Remove(field).Remove("[]");
          fillFieldsList(text, l);
        }
        catch { }
      }
    }
    #endregion
  }
}
