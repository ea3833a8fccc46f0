/*
 * Hosts a SymbolControl in a DevExpress popup container. It closes the popup on any selection and
 * republishes the choice, including "MORE", through its own SelectedSymbol and SymbolChanged.
 */
using System;
using DevExpress.XtraBars;
using System.Windows.Forms;

namespace VELVENEX.Editor.Core.Controls
{
  public class SymbolPopupControl : PopupControlContainer
  {
    SymbolControl control;

    public SymbolPopupControl()
    {
      control = new SymbolControl();
      control.Dock = DockStyle.Fill;
      control.SymbolChanged += control_SymbolChanged;

      this.Controls.Add(control);
    }

    void control_SymbolChanged(object sender, EventArgs e)
    {
      // The popup hides before the value is copied and the event is raised, so handlers run with
      // it already closed.
      this.HidePopup();

      SelectedSymbol = control.SelectedSymbol;

      if (SymbolChanged != null)
        SymbolChanged(sender, e);
    }

    public event EventHandler SymbolChanged;

    public string SelectedSymbol { get; private set; }
  }
}
