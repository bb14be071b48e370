namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility
{
    /// <summary>
    /// Where a menu opens: the tool's location strings, and the names the plugins use for them.
    /// </summary>
    public enum MenuShowing
    {
        Default,
        TreeView,
        Diagram,
        MainMenu,
        /// <summary>
        /// The project tree, whose selection the plugin reads.
        /// </summary>
        Model = TreeView,
        Central = TreeView,
        Element = TreeView,
        /// <summary>
        /// The main menu, from which the plugin reads the current diagram.
        /// </summary>
        Repository = MainMenu
    }

    /// <summary>
    /// A menu item's name and the locations where it shows.
    /// </summary>
    public class MenuItem
    {
        private readonly string name;
        private readonly MenuShowing[] where;

        public MenuItem(string name, params MenuShowing[] where)
        {
            this.name = name;
            this.where = where;
        }

        public string Name
        {
            get { return name; }
        }

        public MenuShowing[] Where
        {
            get { return where; }
        }
    }
}
