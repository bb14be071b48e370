namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation
{
    /// <summary>
    /// A plugin that offers one item in the add-in's menu.
    /// </summary>
    public interface IIntegrationArchitectPlugin
    {
        /// <summary>
        /// Called once the host is set.
        /// </summary>
        void PluginInit();

        /// <summary>
        /// Runs the plugin when its menu item is clicked.
        /// </summary>
        void Run();

        /// <summary>
        /// The state of the menu item at the tool's location string.
        /// </summary>
        MenuStates MenuItemState(string location);

        bool IsMenuItem(string itemName);

        /// <summary>
        /// Whether the item shows at the tool's location string.
        /// </summary>
        bool ShowMenuItem(string location);

        string MenuItemName { get; }
    }
}
