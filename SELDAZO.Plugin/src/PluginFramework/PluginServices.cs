using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SELDAZO.Plugin.PluginInterface;

namespace SELDAZO.Plugin.PluginFramework
{
    /// <summary>
    /// Which plugins to load: those of one function group, or all when FunctionGroupGUID is empty.
    /// </summary>
    public class PluginFilter
    {
        private string functionGroupGUID = string.Empty;

        public string FunctionGroupGUID
        {
            get { return functionGroupGUID; }
            set { functionGroupGUID = value; }
        }
    }

    /// <summary>
    /// A loaded plugin instance and the assembly it came from.
    /// </summary>
    public class AvailableBasePlugin
    {
        private readonly IPlugin instance;
        private readonly Assembly assembly;

        public AvailableBasePlugin(IPlugin instance, Assembly assembly)
        {
            this.instance = instance;
            this.assembly = assembly;
        }

        public IPlugin Instance
        {
            get { return instance; }
        }

        public Assembly Assembly
        {
            get { return assembly; }
        }
    }

    /// <summary>
    /// The loaded plugins, in the order they were loaded.
    /// </summary>
    public class AvailableBasePlugins : List<AvailableBasePlugin>
    {
    }

    /// <summary>
    /// Finds plugins in the assemblies of a folder and keeps one instance of each.
    /// </summary>
    public class PluginServices
    {
        private AvailableBasePlugins availablePlugins = new AvailableBasePlugins();

        public AvailableBasePlugins AvailablePlugins
        {
            get { return availablePlugins; }
            set { availablePlugins = value; }
        }

        /// <summary>
        /// Loads each DLL in the folder and makes one instance of each public, non-abstract IPlugin
        /// class whose FunctionGroupGUID equals the filter's, or of every one when the filter's is
        /// empty. Files that are not loadable assemblies are passed over.
        /// </summary>
        public void LoadPlugins(string path, PluginFilter filter)
        {
            foreach (string file in Directory.GetFiles(path, "*.dll"))
            {
                Type[] types;
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                    types = assembly.GetTypes();
                }
                catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException)
                {
                    continue;
                }

                foreach (Type type in types)
                {
                    if (type.IsPublic && type.IsClass && !type.IsAbstract && typeof(IPlugin).IsAssignableFrom(type))
                    {
                        IPlugin plugin = (IPlugin)Activator.CreateInstance(type);
                        if (string.IsNullOrEmpty(filter.FunctionGroupGUID) || filter.FunctionGroupGUID.Equals(plugin.FunctionGroupGUID))
                        {
                            AddPlugin(plugin, assembly);
                        }
                    }
                }
            }
        }

        public void AddPlugin(IPlugin plugin, Assembly assembly)
        {
            availablePlugins.Add(new AvailableBasePlugin(plugin, assembly));
        }
    }
}
