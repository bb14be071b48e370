namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// The platform a plugin is written for.
    /// </summary>
    public enum PluginPlatform
    {
        DotNet
    }

    /// <summary>
    /// The kind of host a plugin needs.
    /// </summary>
    public enum PluginNeededHostType
    {
        Any
    }

    /// <summary>
    /// A plugin that a host loads and hands itself to.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// The host that loaded the plugin.
        /// </summary>
        IPluginHost Host { get; set; }

        PluginPlatform Platform { get; }

        PluginNeededHostType NeededHostType { get; }

        string FunctionGroupDescription { get; }

        /// <summary>
        /// The function group a host loads the plugin for.
        /// </summary>
        string FunctionGroupGUID { get; }

        string GUID { get; }

        string PluginLicenseKey { get; }

        string NeededHostGUID { get; }
    }

    /// <summary>
    /// The program that loads plugins.
    /// </summary>
    public interface IPluginHost
    {
        string Name { get; }

        string GUID { get; }

        string Description { get; }

        PluginPlatform Platform { get; }

        /// <summary>
        /// Called when a plugin closes.
        /// </summary>
        void PluginClose(IPlugin Plugin);
    }
}
