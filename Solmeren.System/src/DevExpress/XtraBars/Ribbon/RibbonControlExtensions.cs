/*
 * Extension methods for a DevExpress RibbonControl that find bar items, pages and page groups by
 * name and turn items on or off in bulk. Each lookup walks the ribbon's collections in a fixed
 * order and returns the first exact, case-sensitive name match. DisableRibbon either disables
 * everything except the progress label, or passes each item to a private filter that leaves a
 * fixed set of file, export, help and signing commands untouched. EnabledRibbon undoes either mode
 * by enabling every item. SelectMergedPage uses GetMergedPage and, for an MDI child, selects the
 * found page on the parent RibbonForm's ribbon.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraBars.Ribbon
{
    public static class RibbonControlExtensions
    {
        /// <summary>
        /// Linear scan of ribbon.Items that returns the first item whose Name equals name, or null
        /// when none matches.
        /// </summary>
        public static BarItem FindByName(this RibbonControl ribbon, string name)
        {
            foreach (BarItem item in ribbon.Items)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// With all == true every item except "lblProgress" is disabled; with all == false each
        /// item goes through disableRibbon's list of exceptions. Items are only ever disabled here,
        /// never enabled, so an item that was already disabled stays disabled in both modes.
        /// </summary>
        public static void DisableRibbon(this RibbonControl ribbon, bool all)
        {
            foreach (BarItem barItem in ribbon.Items)
            {
                if (all == true)
                {
                    if (barItem.Name != "lblProgress")
                        barItem.Enabled = false;
                }
                else
                {
                    disableRibbon(barItem);
                }
            }
            // Processes queued window messages, including repaints, before returning to the
            // caller.
            Application.DoEvents();
        }

        //--------------------------------
        // Method name: disableRibbon
        // input:       BarItem object
        // output:      void
        //
        // Purpose:     disable barItems.
        //
        // DESCRIPTION: disabling ribbon elements
        //--------------------------------
        private static void disableRibbon(BarItem o)
        {
            // Items named in this list, or whose name starts with "btnOpenedFile" (for example
            // "btnOpenedFile3"), are left as they are; every other item is disabled. Listed items
            // are not enabled, so one that was disabled earlier stays disabled. A command that
            // must stay usable while the ribbon is partly disabled has to be added to this list.
            if (o.Name != "btnCloseProject"
                && o.Name != "lblProgress"
                && o.Name != "mnuSave"
                && o.Name != "btnShowXML"
                && o.Name != "btnShowPDF"
                && o.Name != "btnOpenRtfEditor"
                && o.Name != "btnOpenProjectDb"
                && o.Name != "btnSaveProject"
                && o.Name != "btnSaveLapxToEzap"
                && o.Name != "btnOpenLapx"
                && o.Name != "mnuOpen"
                && o.Name != "btnSaveLapx"
                && o.Name != "btnNewProject"
                && o.Name != "btnExportPDF"
                && o.Name != "btnExportDOCX"
                && o.Name != "btnExportHTML"
                && o.Name != "btnExportZIP"
                && o.Name != "btnExportRTF"
                && o.Name != "btnExportWord"
                && o.Name != "btnExportWordML"
                && o.Name != "btnExportPDF2"
                && o.Name != "btnExportODT"
                && o.Name != "btnExportImage"
                && o.Name != "btnExportPNG"
                && o.Name != "btnExportBMP"
                && o.Name != "btnExportJPG"
                && o.Name != "btnExportTIF"
                && o.Name != "btnAppendLapxAsAttachment"
                && o.Name != "btnAppendLapx"
                && o.Name != "btnSaveHtmlProjectFile"
                && o.Name != "btnExportPDF2BIP"
                && o.Name != "btnOpenInRTFEditor"
                && o.Name != "btnBuyNow"
                && o.Name != "btnDocumentation"
                && o.Name != "btnSendMessage"
                && o.Name.StartsWith("btnOpenedFile") != true
                && o.Name != "btnShowStartPage"
                && o.Name != "btnUPE"
                && o.Name != "btnUpeProposal"
                && o.Name != "btnUpeProposal4"
                && o.Name != "btnHelp"
                && o.Name != "btnMinimize"
                && o.Name != "btnCopyProject"
                && o.Name != "btnSaveAs"
                && o.Name != "btnImportNordaria"
                && o.Name != "btnSignInfo"
                && o.Name != "btnSigning"
                && o.Name != "btnNordariaSaveAndSign"
                && o.Name != "btnVerify"
                && o.Name != "btnOptions_PDF"
                && o.Name != "btnOptions_DOCX"
                && o.Name != "btnPrint"
                && o.Name != "btnImportBestia"
                && o.Name != "btnImportBestia_XML"
                && o.Name != "btnImportBestia_Images"
                && o.Name != "btnImportXml"
                && o.Name != "btnCloseAllWindows"
                && o.Name != "btnRenewLicense"
                )
                o.Enabled = false;
        }

        /// <summary>
        /// Same as EnabledRibbon(ribbon, true), so Application.DoEvents runs after enabling.
        /// </summary>
        public static void EnabledRibbon(this RibbonControl ribbon)
        {
            EnabledRibbon(ribbon, true);
        }

        /// <summary>
        /// Enables every item with no exceptions, reversing both modes of DisableRibbon; passing
        /// false skips the message pump.
        /// </summary>
        public static void EnabledRibbon(this RibbonControl ribbon, bool doEvents)
        {
            foreach (BarItem item in ribbon.Items)
            {
                item.Enabled = true;
            }
            if (doEvents)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Does nothing when the ribbon is not on a form, or when the form is an MDI child whose
        /// parent is not a RibbonForm or has no ribbon.
        /// </summary>
        public static void SelectMergedPage(this RibbonControl e, string name)
        {
            var f = e.FindForm();
            if (f != null)
            {
                if (f.MdiParent != null)
                {
                    var parentForm = f.MdiParent as RibbonForm;
                    if (parentForm != null)
                    {
                        // The page is looked up on this ribbon (e) and then selected on the
                        // parent's ribbon, so it must be reachable through e's merged categories,
                        // categories or pages.
                        RibbonControl ribbon = parentForm.Ribbon;
                        if (ribbon != null)
                            ribbon.SelectedPage = e.GetMergedPage(name);
                    }
                }
                else
                    e.SelectedPage = e.GetMergedPage(name);
            }
        }

        /// <summary>
        /// The search order is pages of MergedCategories, then pages of the ribbon's own
        /// Categories, then Pages, then TotalPageCategory.Pages. The first match wins, so a merged
        /// page hides an own page with the same name. Returns null when no collection holds the
        /// name.
        /// </summary>
        public static RibbonPage GetMergedPage(this RibbonControl e, string name)
        {
            foreach (RibbonPageCategory category in e.MergedCategories)
            {
                foreach (RibbonPage page in category.Pages)
                {
                    if (page.Name == name)
                    {
                        return page;
                    }
                }
            }

            foreach (RibbonPageCategory category in e.Categories)
            {
                foreach (RibbonPage page in category.Pages)
                {
                    if (page.Name == name)
                    {
                        return page;
                    }
                }
            }

            foreach (RibbonPage page in e.Pages)
            {
                if (page.Name == name)
                {
                    return page;
                }
            }

            foreach (RibbonPage page in e.TotalPageCategory.Pages)
            {
                if (page.Name == name)
                {
                    return page;
                }
            }
            return null;
        }

        /// <summary>
        /// Pages in merged categories are searched in MergedGroups before Groups. Own categories
        /// and own pages are searched in Groups only, and in that order.
        /// </summary>
        public static RibbonPageGroup GetMergedPageGroup(this RibbonControl e, string name)
        {
            foreach (RibbonPageCategory category in e.MergedCategories)
            {
                foreach (RibbonPage page in category.Pages)
                {
                    foreach (RibbonPageGroup @group in page.MergedGroups)
                    {
                        if (@group.Name == name)
                        {
                            return @group;
                        }
                    }
                    foreach (RibbonPageGroup @group in page.Groups)
                    {
                        if (@group.Name == name)
                        {
                            return @group;
                        }
                    }
                }
            }

            foreach (RibbonPageCategory category in e.Categories)
            {
                foreach (RibbonPage page in category.Pages)
                {
                    foreach (RibbonPageGroup @group in page.Groups)
                    {
                        if (@group.Name == name)
                        {
                            return @group;
                        }
                    }
                }
            }

            foreach (RibbonPage page in e.Pages)
            {
                foreach (RibbonPageGroup @group in page.Groups)
                {
                    if (@group.Name == name)
                    {
                        return @group;
                    }
                }
            }

            // When no loop finds the name, the result of the ribbon's own GetGroupByName is
            // returned unchanged.
            return e.GetGroupByName(name);
        }
    }
}
