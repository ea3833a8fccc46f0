/*
 * Turns one placeholder body into a field: Field keeps it wrapped in brackets and Type starts as
 * "String". A body such as "Date;Termin" splits into Type "Date" and Caption "Termin"; with fewer
 * than two non-empty parts Caption stays null, and otherwise Caption is taken from the body
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.UI.XmlTemplates
{
  internal class XmlTemplateField
  {
    #region Fields

    public string Type { get; private set; }
    public string Caption { get; private set; }
    public string Value { get; set; }
    public string Field { get; private set; }

    #endregion

    #region Constructors

    private XmlTemplateField()
    {
      Type = "String";
    }

    public XmlTemplateField(string field)
      : this()
    {
      this.Field = string.Concat("[", field.Remove("[", "]"), "]");

      if (field.Contains(";"))
      {
        string[] f = field.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        if (f.Length > 1)
        {
          #region Type, Caption

          this.Type = f[0];
          this.Caption = f[1];

          #endregion
        }
      }
      else
      {
        this.Caption = field.Remove("[", "]");
      }
    }

    #endregion
  }
}
