/*
 * Checks that pressing Enter after a legal-basis paragraph sends the text for recognition and
 * fills the side panel's tree from the answer. The recognition service's URL is pointed at an
 * HttpListener on a free local port, which returns one canned JSON answer per request. Enter is
 * delivered to the editor through the protected key handlers. The panel's "search again" button is
 * then clicked and must stay disabled until its answer is in. The service URL lives in a shared
 * singleton, so it is restored in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Legislator.DependencyInjection;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Legalis;
using VELVENEX.Legalis.Controllers;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// Enter after a "Na podstawie…" paragraph of a package the main program opens: the Legalis
    /// service (here a listener of the test) recognises the act, which shows in the side panel.
    /// </summary>
    [Collection("ConfigFile")]
    public class LegalBasisPanelTests : EditorWindowSandbox
    {
        /// <summary>
        /// Enter is placed at this string's length, which is the end of the document's first
        /// paragraph.
        /// </summary>
        private const string LegalBasis = "Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym uchwala się, co następuje:";

        /// <summary>
        /// The canned answer holds one act with one unit, and the tree assertions match their
        /// Display values.
        /// </summary>
        private const string Recognition = @"{ ""DefaultLegalBasisText"": ""Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym"",
  ""LegalBasisActsTree"": [ { ""Display"": ""Ustawa z dnia 8 marca 1990 r. o samorządzie gminnym"", ""Title"": ""o samorządzie gminnym"", ""SolmerenSipId"": 16793509,
    ""RelationKind"": ""MainAct"", ""Type"": ""Ustawa"", ""Status"": ""Current"", ""ExternalActInfo"": { ""Journal"": { ""Type"": ""Dz. U."", ""Year"": 2024, ""Position"": 609 }, ""Status"": ""Current"" },
    ""Units"": [ { ""Display"": ""art. 18 ust. 2 pkt 15"", ""SolmerenSipId"": 1679350901, ""FullUnitMark"": ""art. 18 ust. 2 pkt 15"", ""Status"": ""Current"" } ] } ] }";

        [Fact]
        public void EnterAfterTheLegalBasisShowsTheRecognisedActInTheSidePanel()
        {
            string path = CreatePackage(Path.Combine(dir, "akt.zipx"), LegalBasis + "\r\n§ 1. Uchwala się budżet gminy Testowo na rok 2024.");

            // Port 0 lets the system choose a free port, and the probe is stopped at once so
            // HttpListener can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Cast to the concrete type because ServiceUrl is set through it; the change reaches
            // every user of the singleton until finally restores it.
            var legalis = (CurrentLegalRegulationsControllerSingleton)DependencyInjectionController.Instance.GetInstance<ICurrentLegalRegulationsControllerSingleton>();
            string serviceUrl = legalis.ServiceUrl;
            legalis.ServiceUrl = "http://localhost:" + port + "/";

            using (var listener = new HttpListener())
            {
                // HttpListener prefixes must end in "/", which the URL set above does.
                listener.Prefixes.Add(legalis.ServiceUrl);
                listener.Start();
                string request = null;
                // Each call answers exactly one request on the thread pool and keeps its body in
                // request. A test step that sends no request leaves its Wait to time out.
                Func<Task> serveOne = () => Task.Run(() =>
                {
                    var context = listener.GetContext();
                    request = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] body = Encoding.UTF8.GetBytes(Recognition);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                // Started before the window opens, so the listener is already waiting when Enter
                // triggers the request.
                var serve = serveOne();

                EditorForm form = null;
                try
                {
                    form = Open(path, false);

                    // Enter at the end of the legal basis, as the keyboard gives it to the editor
                    var editor = form.MainEditor;
                    // The caret goes to the end of the legal basis before the key events.
                    editor.Document.CaretPosition = editor.Document.CreatePosition(LegalBasis.Length);
                    var key = new KeyEventArgs(Keys.Return);
                    // OnKeyDown and OnKeyUp are protected, so reflection calls them as a real key
                    // press would.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { key });
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { new KeyEventArgs(Keys.Return) });

                    // Wait returns false after 60 seconds without a request, which fails the test.
                    Assert.True(serve.Wait(60000));
                    Assert.Contains("o samorządzie gminnym", request);
                    var panel = form.NavigateControl.GetControl<RegulationUsageControl>();
                    Assert.NotNull(panel);
                    // The tree is the panel's private field "tl", reached by reflection; renaming
                    // that field breaks this test.
                    var tree = (TreeList)typeof(RegulationUsageControl).GetField("tl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                    // the answer comes back on the thread pool, which other tests' servers may keep busy for a while
                    var watch = Stopwatch.StartNew();
                    // Pumping messages lets the UI-thread update run. The loop stops at the first
                    // node or after 60 seconds, and Single below then fails if the tree is still
                    // empty.
                    while (tree.Nodes.Count == 0 && watch.ElapsedMilliseconds < 60000)
                        Application.DoEvents();

                    TreeListNode act = tree.Nodes.Cast<TreeListNode>().Single();
                    Assert.Contains("o samorządzie gminnym", act.GetValue(0).ToString());
                    // The act's only child node is the unit from the canned answer.
                    Assert.Equal("art. 18 ust. 2 pkt 15", act.Nodes.Cast<TreeListNode>().Single().GetValue(0));

                    // the tab's "Wyszukaj" checks the legal basis again; its button waits for the answer
                    request = null;
                    serve = serveOne();
                    var search = (DevExpress.XtraBars.BarButtonItem)typeof(RegulationUsageControl).GetField("btnSearchAgain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                    search.PerformClick();
                    // Disabled right after the click, before any answer has come.
                    Assert.False(search.Enabled);
                    Assert.True(serve.Wait(60000));
                    Assert.Contains("o samorządzie gminnym", request);
                    watch.Restart();
                    // The button comes back once the answer is handled, and the loop pumps
                    // messages until then or for 60 seconds at most.
                    while (!search.Enabled && watch.ElapsedMilliseconds < 60000)
                        Application.DoEvents();
                    Assert.True(search.Enabled);
                }
                finally
                {
                    // The URL is restored even when an assertion failed, and the form is closed
                    // only if Open returned one.
                    legalis.ServiceUrl = serviceUrl;
                    if (form != null)
                        Close(form);
                }
            }
        }
    }
}
