using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Legislator.DependencyInjection;
using Microsoft.CSharp;
using VELVENEX.Editor.Plugins.Managment;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.Plugins
{
    /// <summary>
    /// The main program's plug-in job: a plug-in dropped into the Plugins folder of the configuration directory is
    /// moved into the Plugins folder beside the program and loaded by the plug-in manager the program takes from its
    /// container (Legislator.UI.Program.RegisterControllers). That manager moves files next to the entry assembly, so
    /// the test starts a small program in its own AppDomain from a temp folder that, like the program's folder, holds
    /// VELVENEX.Editor.Plugins.dll and a Plugins folder. The folder is PluginSandbox's (Mono keeps the first path an
    /// assembly was loaded from for later domains).
    /// </summary>
    public class PluginDropTests : IDisposable
    {
        static readonly string TestsDll = new Uri(typeof(PluginDropTests).Assembly.CodeBase).LocalPath;
        static readonly string BinDir = Path.GetDirectoryName(TestsDll);
        readonly string root = Path.Combine(Path.GetTempPath(), "plugins-test-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        readonly string configDir = Path.Combine(Path.GetTempPath(), "plugins-drop-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(root, true); } catch { }
            try { Directory.Delete(configDir, true); } catch { }
        }

        [Fact]
        public void PluginDroppedIntoConfigurationFolderIsMovedBesideTheProgramAndLoaded()
        {
            if (Directory.Exists(root))
                Directory.Delete(root, true);
            Directory.CreateDirectory(Path.Combine(root, "Plugins"));
            File.Copy(Path.Combine(BinDir, "VELVENEX.Editor.Plugins.dll"), Path.Combine(root, "VELVENEX.Editor.Plugins.dll"));
            var dropped = Path.Combine(configDir, "Plugins", "DroppedPlugin.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(dropped));
            Compile(dropped, "using System; using System.Drawing; using System.Windows.Forms; using VELVENEX.Editor.Plugins.Core;\n" +
                "public class DroppedPlugin : IPluginLegislator { public string PluginId => \"Dropped\"; public string PluginName => \"Dropped\"; " +
                "public string PluginDescription => \"\"; public Version PluginVersion => new Version(1, 0); public UserControl GetPluginOptionsControl() => null; " +
                "public Bitmap PluginIcon => null; public string PluginManufacturer => \"\"; public bool RegistrationRequired => false; public bool IsRegister => false; " +
                "public string MoreInfoUrl => null; public UserControl GetPluginRegistrationControl() => null; public UserControl GetAboutBoxControl() => null; }",
                Path.Combine(BinDir, "VELVENEX.Editor.Plugins.Core.dll"));
            var program = Path.Combine(root, "PluginHost.exe");
            Compile(program, "using System; using System.IO; using System.Reflection;\n" +
                "public static class PluginHost { public static int Main(string[] args) { AppDomain.CurrentDomain.AssemblyResolve += (s, e) => { " +
                "var name = Path.Combine(args[0], new AssemblyName(e.Name).Name); " +
                "return File.Exists(name + \".dll\") ? Assembly.LoadFrom(name + \".dll\") : File.Exists(name + \".exe\") ? Assembly.LoadFrom(name + \".exe\") : null; }; " +
                "return (int)Assembly.LoadFrom(Path.Combine(args[0], \"Tests.dll\")).GetType(\"Tests.Plugins.PluginDropTests\").GetMethod(\"ListPlugins\").Invoke(null, new object[] { args[1], args[2] }); } }",
                null);

            var result = Path.Combine(root, "plugins.txt");
            var domain = AppDomain.CreateDomain(root, null, new AppDomainSetup { ApplicationBase = root });
            try
            {
                domain.ExecuteAssembly(program, new[] { BinDir, configDir, result });
            }
            finally
            {
                AppDomain.Unload(domain);
            }

            Assert.Equal(new[] { "Dropped" }, File.ReadAllLines(result));
            Assert.False(File.Exists(dropped));
            Assert.True(File.Exists(Path.Combine(root, "Plugins", "DroppedPlugin.dll")));
        }

        /// <summary>Runs in the started program: the container's plug-in manager lists what it finds.</summary>
        public static int ListPlugins(string configDir, string resultFile)
        {
            Legislator.UI.Program.RegisterControllers();
            VelvenexConfigFile.CustomDirectory = configDir;
            var controller = DependencyInjectionController.Instance.GetInstance<IPluginManagerControllerSingleton>();
            File.WriteAllLines(resultFile, controller.GetPlugins().Select(x => x.Plugin.PluginId));
            return 0;
        }

        static void Compile(string output, string source, string reference)
        {
            var exe = output.EndsWith(".exe");
            var parameters = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", reference }.Where(x => x != null).ToArray(), output) { GenerateExecutable = exe };
            using (var compiler = new CSharpCodeProvider())
            {
                var compiled = compiler.CompileAssemblyFromSource(parameters, source);
                if (compiled.Errors.HasErrors)
                    throw new InvalidOperationException(string.Join(Environment.NewLine, compiled.Errors.Cast<CompilerError>()));
            }
        }
    }
}
