using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;
using VELVENEX.Editor.Plugins.Managment;

namespace Tests.Plugins
{
    /// <summary>
    /// A temp folder holding a copy of VELVENEX.Editor.Plugins.dll with a Plugins folder beside it. The plug-in
    /// manager runs in its own AppDomain based there, so it searches that Plugins folder and starts with no list.
    /// Mono keeps the first path an assembly was loaded from for later domains, so the folder is the same for the
    /// whole run (one sandbox at a time) and each test names its plug-in assemblies differently.
    /// </summary>
    sealed class PluginSandbox : IDisposable
    {
        static readonly string TestsDll = new Uri(typeof(PluginSandbox).Assembly.CodeBase).LocalPath; // not the shadow copy
        static readonly string BinDir = Path.GetDirectoryName(TestsDll);
        readonly AppDomain domain;
        readonly Runner runner;

        public string PluginsDir { get; }
        public string Root { get; }

        public PluginSandbox()
        {
            Root = Path.Combine(Path.GetTempPath(), "plugins-test-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            PluginsDir = Path.Combine(Root, "Plugins");
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
            Directory.CreateDirectory(Root);
            File.Copy(Path.Combine(BinDir, "VELVENEX.Editor.Plugins.dll"), Path.Combine(Root, "VELVENEX.Editor.Plugins.dll"));
            domain = AppDomain.CreateDomain(Root, null, new AppDomainSetup { ApplicationBase = Root });
            runner = (Runner)domain.CreateInstanceFromAndUnwrap(TestsDll, typeof(Runner).FullName);
            runner.Init(BinDir);
        }

        /// <summary>PluginManager.GetPlugins() in the sandbox: "id: caption, caption" (or "id: -" without actions).</summary>
        public string[] GetPlugins() => runner.GetPlugins();

        /// <summary>Compiles a plug-in assembly with one IPluginLegislator and the given actions into the Plugins folder.</summary>
        public void AddPlugin(string name, params string[] actionCaptions)
        {
            var source = "using System; using System.Drawing; using System.Windows.Forms; using VELVENEX.Editor.Plugins.Core;\n" +
                $"public class {name}Plugin : IPluginLegislator {{ public string PluginId => \"{name}\"; public string PluginName => \"{name}\"; " +
                "public string PluginDescription => \"\"; public Version PluginVersion => new Version(1, 0); public UserControl GetPluginOptionsControl() => null; " +
                "public Bitmap PluginIcon => null; public string PluginManufacturer => \"\"; public bool RegistrationRequired => false; public bool IsRegister => false; " +
                "public string MoreInfoUrl => null; public UserControl GetPluginRegistrationControl() => null; public UserControl GetAboutBoxControl() => null; }\n" +
                string.Concat(actionCaptions.Select((caption, i) =>
                    $"public class {name}Action{i} : IPluginLegislatorAction {{ public string Caption => \"{caption}\"; public string Description => \"\"; " +
                    "public Bitmap Icon16 => null; public Bitmap Icon32 => null; public Bitmap Icon48 => null; public ActionButtonLocation ButtonLocation => ActionButtonLocation.MainForm; " +
                    $"public int ButtonOrder => {i}; public bool Visible => true; public bool Enabled => true; public string MoreInfoUrl => null; public object Execute() => \"{caption}\"; }}\n"));
            Compile(name, source, Path.Combine(BinDir, "VELVENEX.Editor.Plugins.Core.dll"));
        }

        /// <summary>Compiles an assembly without any plug-in type into the Plugins folder.</summary>
        public void AddLibrary(string name) => Compile(name, "public class " + name + " { }");

        public void AddFile(string fileName, string contents)
        {
            Directory.CreateDirectory(PluginsDir);
            File.WriteAllText(Path.Combine(PluginsDir, fileName), contents);
        }

        void Compile(string name, string source, params string[] references)
        {
            Directory.CreateDirectory(PluginsDir);
            var parameters = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll" }.Concat(references).ToArray(),
                Path.Combine(PluginsDir, name + ".dll"));
            using (var compiler = new CSharpCodeProvider())
            {
                var result = compiler.CompileAssemblyFromSource(parameters, source);
                if (result.Errors.HasErrors)
                    throw new InvalidOperationException(string.Join(Environment.NewLine, result.Errors.Cast<CompilerError>()));
            }
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            try { Directory.Delete(Root, true); } catch { }
        }

        public class Runner : MarshalByRefObject
        {
            public void Init(string binDir)
            {
                AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
                {
                    var file = Path.Combine(binDir, new AssemblyName(e.Name).Name + ".dll");
                    return File.Exists(file) ? Assembly.LoadFrom(file) : null;
                };
            }

            public string[] GetPlugins() => PluginManager.GetPlugins()
                .Select(p => p.Plugin.PluginId + ": " + (p.Actions == null ? "-" : string.Join(", ", p.Actions.OrderBy(a => a.ButtonOrder).Select(a => a.Caption))))
                .ToArray();
        }
    }
}
