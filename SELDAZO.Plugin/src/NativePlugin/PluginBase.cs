using SELDAZO.Plugin.PluginInterface;

namespace SELDAZO.Plugin.NativePlugin
{
    /// <summary>
    /// The base of a .NET plugin: it keeps the host it was handed to.
    /// </summary>
    public abstract class PluginBase
    {
        private IPluginHost host;

        public IPluginHost Host
        {
            get { return host; }
            set { host = value; }
        }

        public PluginPlatform Platform
        {
            get { return PluginPlatform.DotNet; }
        }

        public PluginNeededHostType NeededHostType
        {
            get { return PluginNeededHostType.Any; }
        }
    }
}
