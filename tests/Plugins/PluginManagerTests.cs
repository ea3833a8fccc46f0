/*
 * Checks plugin discovery through PluginSandbox. GetPlugins renders each plugin as "Name: action,
 * action", or as "Name: -" when the plugin has no actions. Files that are not assemblies, and
 * assemblies without a plugin, are skipped rather than failing the search.
 */
using Xunit;

namespace Tests.Plugins
{
    public class PluginManagerTests
    {
        [Fact]
        public void FindsPluginInPluginsFolderWithItsActions()
        {
            using (var sandbox = new PluginSandbox())
            {
                sandbox.AddPlugin("Tiny", "Say hello", "Count");

                Assert.Equal(new[] { "Tiny: Say hello, Count" }, sandbox.GetPlugins());
            }
        }

        [Fact]
        public void SkipsBrokenFilesAndAssembliesWithoutPlugin()
        {
            using (var sandbox = new PluginSandbox())
            {
                sandbox.AddFile("broken.dll", "not an assembly");
                sandbox.AddLibrary("Helpers");
                sandbox.AddPlugin("Small", "Say hello");

                Assert.Equal(new[] { "Small: Say hello" }, sandbox.GetPlugins());
            }
        }

        [Fact]
        public void PluginWithoutActionsHasNoActionList()
        {
            using (var sandbox = new PluginSandbox())
            {
                sandbox.AddPlugin("Bare");

                Assert.Equal(new[] { "Bare: -" }, sandbox.GetPlugins());
            }
        }

        [Fact]
        public void EmptyResultIsSearchedAgainButFoundListIsKept()
        {
            using (var sandbox = new PluginSandbox())
            {
                Assert.Empty(sandbox.GetPlugins());

                sandbox.AddPlugin("First", "A");
                Assert.Equal(new[] { "First: A" }, sandbox.GetPlugins());

                // An empty result is not remembered, so the earlier call still found First. Once a
                // list has been found it is reused, so Second, added afterwards, never appears.
                sandbox.AddPlugin("Second", "B");
                Assert.Equal(new[] { "First: A" }, sandbox.GetPlugins());
            }
        }
    }
}
