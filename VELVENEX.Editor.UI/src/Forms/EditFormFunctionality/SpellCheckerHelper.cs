/*
 * Applies the ZIPX configuration's spell-checking settings to every EditorControl in the form's
 * tabs once a dictionary has loaded. When spell checking is on, each control without a checker
 * gets the shared singleton one. Its mode then follows SpellCheckAsYouType unless the document
 * mark is locked. When spell checking is off, every control's checker is removed, and a failure
 * while attaching a checker turns spell checking off in the settings.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using Legislator.Forms;
using Solmeren.Common;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraSpellChecker;
using DevExpress.Spreadsheet;
using Legislator.SpellCheck;
using Solmeren.Common.Interfeces;
using System.Linq;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    internal class SpellCheckerHelper : EditFormHelper
    {
        public SpellCheckerHelper(EditorForm form) : base(form)
        {
        }

        public void OnDictionaryLoaded()
        {
            var controls = Form.EditorTabs.GetControls<EditorControl>();
            if (controls.Count() > 0)
            {
                if (Form.ZipxConf.Settings.UseSpellChecker)
                {
                    foreach (var control in controls)
                    {
                        try
                        {
                            // Only controls without a checker get the shared one, so an attached
                            // checker is kept; automatic culture detection is turned off just for
                            // newly attached checkers.
                            if (control.SpellChecker.IsNull())
                            {
                                control.SpellChecker = SpellCheckerController.Singleton.SpellChecker;
                                control.Options.SpellChecker.AutoDetectDocumentCulture = false;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // The first failure shows a message, switches both settings off and
                            // detaches this control's checker, then returns, so the remaining
                            // controls are left as they are. A failure while reporting is only
                            // logged.
                            try
                            {
                                MessageBoxController.ShowException(ex, "Nie można było zainicjować modułu sprawdzania pisowni! Moduł ten zostanie wyłączony.");
                                Form.ZipxConf.Settings.UseSpellChecker = false;
                                Form.ZipxConf.Settings.SpellCheckAsYouType = false;
                                control.SpellChecker = null;
                            }
                            catch (System.Exception ex2)
                            {
                                LogFileController.LogException(ex2);
                            }
                            return;
                        }


                        if (control.SpellChecker.IsNotNull())
                        {
                            // With a locked mark the current mode is left unchanged; otherwise the
                            // mode is written only when it differs from the setting.
                            if (!Form.ZipxConf.Mark.IsLocked)
                            {
                                if (Form.ZipxConf.Settings.SpellCheckAsYouType)
                                {
                                    if (control.SpellChecker.SpellCheckMode != SpellCheckMode.AsYouType)
                                    {
                                        control.SpellChecker.SpellCheckMode = SpellCheckMode.AsYouType;
                                    }
                                }
                                else
                                {
                                    if (control.SpellChecker.SpellCheckMode != SpellCheckMode.OnDemand)
                                    {
                                        control.SpellChecker.SpellCheckMode = SpellCheckMode.OnDemand;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (var control in controls)
                    {
                        control.SpellChecker = null;
                    }
                }
            }
        }
    }
}
