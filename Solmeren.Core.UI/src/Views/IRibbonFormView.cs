/*
 * Form contract exposing settable DevExpress ribbon and status bar controls plus a dialog
 * returning a WinForms DialogResult.
 */
using DevExpress.XtraBars.Ribbon;
using System;
using System.Windows.Forms;

namespace Solmeren.Core.UI.Views
{
    public interface IRibbonFormView
    {
        RibbonControl Ribbon { get; set; }
        RibbonStatusBar StatusBar { get; set; }

        DialogResult ShowBetterDialog(String message, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
