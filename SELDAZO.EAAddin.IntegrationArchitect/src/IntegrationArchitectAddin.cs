using SELDAZO.EAAddin.IntegrationArchitect.Properties;

namespace SELDAZO.EAAddin.IntegrationArchitect
{
    /// <summary>
    /// The add-in class the tool creates: it hosts the plugins of the add-in's function group that
    /// lie beside its assembly.
    /// </summary>
    public class IntegrationArchitectAddin : EAIntegrator
    {
        public IntegrationArchitectAddin()
        {
            IntegrationArchitectPluginHost host = new IntegrationArchitectPluginHost(Resources.PluginFunctionGroupID);
            PluginHost = host;
            host.LoadPlugins();
        }
    }
}
