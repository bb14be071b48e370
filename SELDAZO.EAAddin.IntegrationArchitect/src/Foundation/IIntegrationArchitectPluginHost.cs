using SELDAZO.EAAddin.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility;
using SELDAZO.Plugin.PluginInterface;

namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation
{
    /// <summary>
    /// The host as its plugins see it: the tool's events, its repository and where the menu opened.
    /// </summary>
    public interface IIntegrationArchitectPluginHost : IPluginHost, IFoundation
    {
        EA.Repository Repository { get; }

        MenuShowing PopupLocation { get; }
    }
}
