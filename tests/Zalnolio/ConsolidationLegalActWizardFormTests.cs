/*
 * Opens the consolidation wizard form by its type name through reflection, with a Progress stub
 * that ignores all progress calls and a single source document. On page4 it checks one unit in the
 * preview's table of contents and moves on by clicking the wizard's second button. It then steps
 * back and does the same with a second unit. Only the unit checked last may remain among the
 * document's exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DALDADOR.Common.LegalActs;
using DevExpress.XtraTab;
using DevExpress.XtraWizard;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using VELVENEX.Editor.ZALNOLIO.Common;
using VELVENEX.Editor.ZALNOLIO.Controls;
using VELVENEX.Editor.ZALNOLIO.Documents;
using Xunit;

namespace Tests.Zalnolio
{
    [Collection("ConfigFile")]
    public class ConsolidationLegalActWizardFormTests : Tests.EditorWindow.EditorWindowSandbox
    {
        private class Progress : IProgressController
        {
            /// <summary>
            /// The stub never raises these events.
            /// </summary>
            public event EventHandler<Solmeren.CommonClasses.EventArgs<string>> Process;
            public event EventHandler ProcessEnd;
            public void OnProcess(string message, params string[] args) { }
            public void OnProcessEnd() { }
        }

        [Fact]
        public void AnElementUncheckedOnReturningToThePreviewsIsNoLongerLeftOut()
        {
            var type = typeof(SourceLegalActInfo).Assembly.GetType("VELVENEX.Editor.ZALNOLIO.Forms.ConsolidationLegalActWizardForm");
            using (var form = (Form)Activator.CreateInstance(type, new Progress()))
            {
                // Reads a private instance field of the form by name.
                Func<string, object> field = name => type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var wizard = (WizardControl)field("wizard");
                var tabs = (XtraTabControl)field("tabs");
                var document = new SourceLegalActInfo { LegalAct = new LegalActPreview { Id = 7 }, SollalorMark = LegalActMark.Load(new XElement("metryka")) };
                ((List<SourceLegalActInfo>)type.GetProperty("Documents").GetValue(form)).Add(document);
                Action<string> checkAndGoOn = unitId =>
                {
                    var toc = tabs.TabPages[0].Controls.OfType<SourceDocumentPreviewControl>().Single().TableOfContentControl;
                    // Each call fills the table of contents with the same two articles, a1 and a2,
                    // before checking one of them.
                    toc.Populate(XElement.Parse("<akt><artykul id='a1' nr='1'/><artykul id='a2' nr='2'/></akt>"));
                    var tree = toc.Controls.OfType<TableOfContentTreeControl>().Single().Controls.OfType<TreeView>().Single();
                    tree.Nodes.Cast<TreeNode>().Single(n => ((TableOfContentTreeElement)n.Tag).UnitId == unitId).Checked = true;
                    // OnClick raises Click on the wizard's second Button as a user click would;
                    // which button that is depends on the wizard's control order.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard.Controls.OfType<Button>().ElementAt(1), new object[] { EventArgs.Empty });
                };

                wizard.SelectedPage = (BaseWizardPage)field("page4");
                checkAndGoOn("a1");
                wizard.SetPreviousPage();
                checkAndGoOn("a2");

                // Only a2 remains: the a1 checked on the first pass no longer counts after
                // returning to the previews and checking a2.
                Assert.Equal(new[] { "a2" }, document.Exceptions.Select(x => x.UnitId));
            }
        }
    }
}
