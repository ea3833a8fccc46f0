/*
 * Finds plugins by loading each .dll in a "Plugins" folder next to the executing assembly, then
 * creating the first exported type that implements IPluginLegislator and every exported type in
 * that assembly that implements IPluginLegislatorAction. The results are cached in a static list
 * that all calls to GetPlugins share. If loading or creating anything for one file throws, the
 * error is logged, that file is skipped and the loop moves on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using VELVENEX.Configuration;
using VELVENEX.Editor.Plugins.Core;

namespace VELVENEX.Editor.Plugins.Managment
{
    /// <summary>
    /// Класс управления плагинами
    /// </summary>
    public static class PluginManager
    {
        #region private members
        /// <summary>
        /// Список плагинов
        /// </summary>
        private static List<IPluginLegislatorInfo> PluginList;
        #endregion

        #region API
        /// <summary>
        /// Получить список плагинов
        /// </summary>
        /// <returns>Список плагинов</returns>
        public static IEnumerable<IPluginLegislatorInfo> GetPlugins()
        {
            // Only a non-empty list counts as cached, so when no plugins were found the folder is
            // scanned again on every call.
            if(PluginList != null && PluginList.Count > 0)
                return PluginList;
            
            PluginList = new List<IPluginLegislatorInfo>();

            var pluginFolder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Plugins");
            if(Directory.Exists(pluginFolder))
            {
                var pluginfilies = Directory.GetFiles(pluginFolder, "*.dll");
                if(pluginfilies != null && pluginfilies.Length > 0)
                {
                    foreach (var pluginfile in pluginfilies)
                    {
                        try
                        {       
                            //Получаем сборку
                            var pluginAssambly = Assembly.LoadFile(pluginfile);
                            if(pluginAssambly != null)
                            {
                                //Получае класс плагина
                                var pluginType = (from t in pluginAssambly.GetExportedTypes() where t.GetInterface("IPluginLegislator") != null select t).FirstOrDefault();
                                // GetInterface matches by interface name, and FirstOrDefault keeps
                                // only the first matching type, so any other plugin classes in the
                                // same assembly are ignored.
                                if (pluginType != null)
                                {
                                    //Получаем информацию о плагине
                                    var plugin = Activator.CreateInstance(pluginType);
                                    // CreateInstance needs a public parameterless constructor, and
                                    // the cast needs the type to implement this IPluginLegislator;
                                    // either failure goes to the catch below.
                                    var pluginInfo = new PluginInfo { Plugin = (IPluginLegislator)plugin };

                                    //Поиск совместимых плагину действий
                                    var actions = from t in pluginAssambly.GetExportedTypes() where t.GetInterface("IPluginLegislatorAction") != null select t;                             
                                    if (actions != null && actions.Count() > 0)
                                    {
                                        var actionList = new List<IPluginLegislatorAction>();
                                        foreach (var action in actions)
                                        {
                                            var pluginAction = Activator.CreateInstance(action);
                                            actionList.Add((IPluginLegislatorAction)pluginAction);
                                        }
                                        // Actions is assigned only when the assembly exports at
                                        // least one action type.
                                        pluginInfo.Actions = actionList;
                                    }

                                    //Добавляем в список плагинов
                                    PluginList.Add(pluginInfo);   
                                } 
                            }
                        }
                        catch(Exception exception)
                        {
                            // A throw from any action constructor also lands here, so the plugin
                            // is not added even though its own instance was created.
                            ConfigFile.LogException(exception);
                        }
                    }
                }       
            }

            return PluginList;
        }
        #endregion
    }
}
