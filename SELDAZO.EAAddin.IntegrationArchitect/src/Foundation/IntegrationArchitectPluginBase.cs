using System;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility;
using SELDAZO.EAAddin.IntegrationArchitect.Properties;
using SELDAZO.Plugin.NativePlugin;

namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation
{
    /// <summary>
    /// The base of the add-in's plugins: their menu item and the host they were handed to.
    /// </summary>
    public abstract class IntegrationArchitectPluginBase : PluginBase
    {
        private MenuItem eaMenuItem;

        /// <summary>
        /// The plugin's item in the add-in's menu and where it shows.
        /// </summary>
        public MenuItem EAMenuItem
        {
            get { return eaMenuItem; }
            set { eaMenuItem = value; }
        }

        public IIntegrationArchitectPluginHost IAHost
        {
            get { return Host as IIntegrationArchitectPluginHost; }
        }

        /// <summary>
        /// Throws when the plugin has no host or the host no repository.
        /// </summary>
        protected void CheckHostAndRepository()
        {
            if (object.Equals(IAHost, null))
            {
                throw new Exception(Resources.msgNoHost);
            }
            if (object.Equals(IAHost.Repository, null))
            {
                throw new Exception(Resources.msgNoRepository);
            }
        }

        public virtual MenuStates MenuItemState(string location)
        {
            return MenuStates.Enabled;
        }

        public bool IsMenuItem(string itemName)
        {
            return eaMenuItem.Name.Equals(itemName);
        }

        /// <summary>
        /// The location string is read as the host reads it, ignoring case.
        /// </summary>
        public bool ShowMenuItem(string location)
        {
            MenuShowing showing;
            return Enum.TryParse(location, true, out showing) && Array.IndexOf(eaMenuItem.Where, showing) > -1;
        }

        public string MenuItemName
        {
            get { return eaMenuItem.Name; }
        }
    }
}
