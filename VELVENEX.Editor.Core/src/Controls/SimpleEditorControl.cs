/*
 * Specializes LegislatorEditor so the editing user is the current Windows account name and that
 * user's color is always red.
 */
using System;
using System.Drawing;
using Legislator.Editor;


namespace VELVENEX.Editor.Core.Controls
{
  public class SimpleEditorControl : LegislatorEditor
  {
    public SimpleEditorControl() : base()
    {      
    }

    public override string UserName
    {
      get
      {
          return Environment.UserName;
      }
    }

    public override Color GetUserColor()
    {
      return Color.Red;
    }


  }
}
