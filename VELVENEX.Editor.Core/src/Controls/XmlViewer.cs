/*
 * Read-only XML viewer built on an ICSharpCode TextEditorControl that InitializeEditor creates in
 * code. LoadText shows any raw string. LoadXml keeps the element, saves it to a temp .xml file
 * under a Legislator temp folder and loads that file into the editor, so it can pick highlighting
 * from the extension.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Xml.Linq;
using ICSharpCode.TextEditor;

namespace VELVENEX.Editor.Core.Controls
{
  public partial class XmlViewer : XtraUserControl
  {

    /// <summary>
    /// Holds the last non-null element given to LoadXml. SaveXml writes it, so SaveXml needs a
    /// prior LoadXml call with a real element.
    /// </summary>
    private XElement XML;
    TextEditorControl control;

    public XmlViewer()
    {
      InitializeComponent();
      this.InitializeEditor();
    }

    public void LoadText(String text)
    {
        this.control.Text = text;
    }

    public void LoadXml(XElement xml)
    {
      // A null element is ignored, leaving both the shown text and XML unchanged.
      if (xml != null)
      {
        XML = xml;

        DirectoryInfo diTemp = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "Legislator"));
        if (!diTemp.Exists)
          diTemp.Create();

        string dataFile = Path.Combine(diTemp.FullName, (string.Empty).GenerateId() + ".xml");

        this.SaveXml(dataFile);
        control.LoadFile(dataFile, true, true);

        // The temp file is only needed for loading, and failures to delete it are ignored.
        try
        {
          File.Delete(dataFile);
        }
        catch { }
      }
    }

    private void InitializeEditor()
    {
      control = new TextEditorControl()
      {
        IsReadOnly = true,
        Dock = DockStyle.Fill
      };

      control.TextEditorProperties.ShowEOLMarker = false;
      control.TextEditorProperties.ShowHorizontalRuler = false;
      control.TextEditorProperties.ShowInvalidLines = true;
      control.TextEditorProperties.ShowLineNumbers = true;
      control.TextEditorProperties.ShowVerticalRuler = false;
      control.TextEditorProperties.ConvertTabsToSpaces = false;
      control.Font = new Font("Courier New", 10);

      this.Controls.Add(control);
    }

    public void SaveXml(string filePath)
    {
      XML.Save(filePath);
    }
  }
}
