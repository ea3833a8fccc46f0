/*
 * Keeps one process-wide IController in Instance. The first successful creation call sets it, and
 * every later call from either method returns that same instance and ignores its argument.
 */
namespace VELVENEX.Editor.Plugins.Core.API
{
    public static class LegislatorController
    {
        public static IController Instance { get; private set; }
        /// <summary>
        /// A null or empty path leaves Instance unset, so the call returns null when nothing has
        /// been created yet.
        /// </summary>
        public static IController CreateController(string legislatorPath)
        {
            if (Instance == null && IsLegislatorPathValid(legislatorPath))
            {
                Instance = Controller.GetController(legislatorPath);
            }

            return Instance;
        }

        private static bool IsLegislatorPathValid(string legislatorPath)
        {
            return !string.IsNullOrEmpty(legislatorPath);
        }

        /// <summary>
        /// Shares Instance with CreateController, so whichever call sets it first decides which
        /// controller later calls get.
        /// </summary>
        public static IController CreatePluginController()
        {
            if (Instance == null)
            {
                Instance = Controller.PluginInstance;
            }

            return Instance;
        }
    }
}
