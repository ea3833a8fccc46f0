using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests.Updaters
{
    /// <summary>
    /// Serves one answer on 127.0.0.1 and starts an updater's Main, answering its message boxes with
    /// "No" and, where no window manager activates a form, raising Activated.
    /// </summary>
    internal sealed class UpdaterRun : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public string Url { get; }

        public UpdaterRun(byte[] body, int status = 200)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/update.zip";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        ctx.Response.StatusCode = status;
                        ctx.Response.ContentLength64 = body.Length;
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public static byte[] Zip(params (string name, string text)[] files)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                foreach (var f in files)
                    using (var w = new StreamWriter(zip.CreateEntry(f.name).Open()))
                        w.Write(f.text);
            return ms.ToArray();
        }

        /// <summary>Runs the updater in an application domain of its own, as its own program: Mono keeps
        /// one WinForms message thread per domain, and the updater looks for itself as the entry assembly.</summary>
        public static void RunMain(Type mainForm, string[] args, bool activate)
        {
            var domain = AppDomain.CreateDomain(mainForm.FullName, null, AppDomain.CurrentDomain.BaseDirectory, null, false);
            var runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
            string error = runner.Run(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, mainForm.Assembly.GetName().Name + ".exe"), mainForm.FullName, args, activate);
            if (error != null)
                throw new Exception(error);
        }

        private sealed class Runner : MarshalByRefObject
        {
            public string Run(string exe, string mainForm, string[] args, bool activate)
            {
                string error = null;
                var closed = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    try
                    {
                        // Mono does not fire a timer again while its Tick runs: one timer answers the message
                        // boxes, another finds the main form (and stands in for the window manager that activates it).
                        var answer = new System.Windows.Forms.Timer { Interval = 200 };
                        answer.Tick += (s, e) =>
                        {
                            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                                if (f.GetType().FullName != mainForm)
                                    f.DialogResult = DialogResult.No;
                        };
                        var watch = new System.Windows.Forms.Timer { Interval = 200 };
                        watch.Tick += (s, e) =>
                        {
                            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == mainForm && f.Visible);
                            if (form == null)
                                return;
                            watch.Stop();
                            if (!activate)
                                return;
                            // From the idle main loop, as a window manager's message comes: inside a Tick Mono
                            // delivers no posted calls (the download's end), inside a posted call Close ends no loop.
                            EventHandler idle = null;
                            idle = (s2, e2) =>
                            {
                                Application.Idle -= idle;
                                typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
                            };
                            Application.Idle += idle;
                        };
                        answer.Start();
                        watch.Start();
                        AppDomain.CurrentDomain.ExecuteAssembly(exe, args);
                        answer.Dispose();
                        watch.Dispose();
                    }
                    catch (Exception ex) { error = ex.ToString(); }
                    closed.Set();
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                return closed.WaitOne(TimeSpan.FromSeconds(90)) ? error : "The updater did not finish.";
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
