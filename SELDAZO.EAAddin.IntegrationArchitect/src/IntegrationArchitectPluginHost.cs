/*
 * Connects the add-in's menu and repository callbacks to plugins loaded at run time. A constructor
 * stores a function-group GUID, a main menu name and, optionally, a shared PluginServices.
 * LoadPlugins then loads plugin assemblies from the add-in's directory, filtered by that GUID,
 * gives each instance this host and initialises those that implement IIntegrationArchitectPlugin.
 * Menu requests pass through OnGetMenuItems, OnGetMenuState and OnMenuClick, which match the main
 * menu name and find the plugin by item name, with popupLocation as shared state between listing
 * and clicking. The many On... methods raise events to subscribers and return a fixed default when
 * none is attached.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

using SELDAZO.UserInfo;
using SELDAZO.Sys;
using SELDAZO.Plugin.PluginInterface;
using SELDAZO.Plugin.PluginFramework;

using SELDAZO.EAAddin.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Properties;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility;

namespace SELDAZO.EAAddin.IntegrationArchitect
{
    /// <summary>
    /// Unterstützt GUI-losen Zugriff auf die PlugIns dieser IntegrationArchitect.
    /// </summary>
    public class IntegrationArchitectPluginHost : IIntegrationArchitectPluginHost
    {
        /// <summary>
        /// Reported through IPluginHost.Platform and never changed after construction.
        /// </summary>
        private readonly PluginPlatform platform = PluginPlatform.DotNet;
        private readonly PluginNeededHostType neededHostType;
        /// <summary>
        /// Reused by the parameterless LoadPlugins, which overwrites its FunctionGroupGUID on every
        /// call before loading.
        /// </summary>
        private PluginFilter pluginFilter = new PluginFilter();
        /// <summary>
        /// Default service container, replaced by InitPluginHost when a caller passes a non-null
        /// one, or later through the PluginsService setter; its AvailablePlugins list is what every
        /// menu lookup iterates.
        /// </summary>
        private PluginServices pluginServices = new PluginServices();

        /// <summary>
        /// Stays null until SetRepository is called and is exposed only through the explicit
        /// IIntegrationArchitectPluginHost.Repository property.
        /// </summary>
        private EA.Repository repository = null;

        /// <summary>
        /// Directory of the calling assembly's file, computed once when the instance is created;
        /// the parameterless LoadPlugins searches this directory for plugin assemblies.
        /// </summary>
        private readonly string dllPath = new FileInfo(System.Reflection.
         Assembly.GetCallingAssembly().Location).DirectoryName;
        /// <summary>
        /// Starts as the resource default and is replaced by InitPluginHost when a non-empty menu
        /// name is given; OnGetMenuItems, OnGetMenuState and OnMenuClick all compare incoming menu
        /// names against this value.
        /// </summary>
        private string mainMenuName = Resources.DefaultMenuName;
        /// <summary>
        /// Empty unless a non-empty GUID reaches InitPluginHost; copied into pluginFilter by
        /// LoadPlugins to select which plugins are loaded.
        /// </summary>
        private string functionGroupGuid = string.Empty;

        /// <summary>
        /// Set by GetPluginMenuNames from the requested location and reset to Default after a click
        /// on the main menu, so plugins reading PopupLocation during Run see the location of the
        /// menu that was opened.
        /// </summary>
        private MenuShowing popupLocation = MenuShowing.Default;

        /// <summary>
        /// Source of the product name and description that the host reports through IPluginHost.
        /// </summary>
        private readonly AssemblyInfo assInfo = new AssemblyInfo();

        #region IPluginHost-Member

        #region IIntegrationArchitectPluginHost

        /// <summary>
        /// Liefert die aktuell gültige Referenz auf das Enterprise Architect Repository.
        /// </summary>
        EA.Repository IIntegrationArchitectPluginHost.Repository
        {
            get { return repository; }
        }

        /// <summary>
        /// Liefert die Anzeigepositiuon des Kontextmenüs aus.
        /// </summary>
        public MenuShowing PopupLocation
        {
            // Holds the value last parsed in GetPluginMenuNames, or Default if parsing failed or a
            // main-menu click has since been handled.
            get { return popupLocation; }
        }

        #endregion


        string IPluginHost.Name
        {
            // The host's name is the product name from the assembly information, not the menu
            // name.
            get { return assInfo.Product; }
        }
        
        string IPluginHost.GUID
        {
            // The host always reports an empty GUID.
            get { return string.Empty; }
        }
        
        string IPluginHost.Description
        {
            get { return assInfo.Description; }
        }
        
        PluginPlatform IPluginHost.Platform
        {
            get { return platform; }
        }

        /// <summary>
        /// Plugins reading Repository through the host interface get null until this has been
        /// called with a repository.
        /// </summary>
        internal void SetRepository(EA.Repository repository)
        {
            this.repository = repository;
        }
        
        /// <summary>
        /// Replacing the container swaps the whole plugin list used by the menu lookups;
        /// AvailablePlugins then reads from the new instance.
        /// </summary>
        public PluginServices PluginsService
        {
            get { return pluginServices; }
            set { pluginServices = value; }
        }

        /// <summary>
        /// Delegates to whatever pluginServices currently holds, so it reflects any later
        /// replacement through PluginsService.
        /// </summary>
        public AvailableBasePlugins AvailablePlugins
        {
            get { return pluginServices.AvailablePlugins; }
            set { pluginServices.AvailablePlugins = value; }
        }

        #endregion

        #region Конструктор

        /// <summary>
        /// All constructors delegate to InitPluginHost; omitted arguments are passed as an empty
        /// string or null and so keep the field defaults.
        /// </summary>
        public IntegrationArchitectPluginHost(string functionGroupGuid)
        {
            InitPluginHost(functionGroupGuid, string.Empty, null);
        }

        public IntegrationArchitectPluginHost(string functionGroupGuid,
            string menuName)
        {
            InitPluginHost(functionGroupGuid, menuName, null);
        }

        public IntegrationArchitectPluginHost(string functionGroupGuid,
            string menuName, PluginServices pluginServices)
        {
            InitPluginHost(functionGroupGuid, menuName, pluginServices);
        }

        /// <summary>
        /// Each argument overrides its default only when it carries a value: an empty or null GUID
        /// or menu name, or a null service container, leaves the field as it was.
        /// </summary>
        protected void InitPluginHost(string functionGroupGuid, string menuName,
            PluginServices pluginServices)
        {
            if (!string.IsNullOrEmpty(functionGroupGuid))
            {
                this.functionGroupGuid = functionGroupGuid;
            }

            if (!string.IsNullOrEmpty(menuName))
            {
                // A name starting with "-" is stored unchanged, while any other name is first
                // wrapped with MainMenuPattern; for example "-Tools" is kept as "-Tools", but
                // "Tools" is stored only in its formatted form, and incoming menu names must match
                // that stored form exactly.
                if (!menuName.StartsWith("-"))
                {
                    menuName = string.Format(Resources.MainMenuPattern, menuName);
                }
                mainMenuName = menuName;
            }

            // object.Equals with null works as a plain null test here, so only a real container
            // replaces the default.
            if (!object.Equals(pluginServices, null))
            {
                this.pluginServices = pluginServices;
            }
        }

        #endregion

        #region Plugin-Zugriff

        /// <summary>
        /// Lädt alle verfügbaren Plugin-Instanzen.
        /// </summary>
        public void LoadPlugins()
        {
            // The filter GUID must be set before loading because PluginServices uses it to select
            // plugins; any exception aborts the rest of the loop, so later plugins stay without
            // Host or PluginInit, and the error is shown to the user instead of rethrown.
            try
            {
                pluginFilter.FunctionGroupGUID = functionGroupGuid;
                PluginsService.LoadPlugins(dllPath, pluginFilter);

                IIntegrationArchitectPlugin plugin;
                foreach (AvailableBasePlugin availablePlugin
                    in PluginsService.AvailablePlugins)
                {
                    // Every loaded instance gets this host, even one that is not an
                    // IIntegrationArchitectPlugin, and it is assigned before PluginInit, so
                    // plugins can already reach the host while they initialise.
                    availablePlugin.Instance.Host = this;
                    plugin = (availablePlugin.Instance as IIntegrationArchitectPlugin);
                    if (!object.Equals(plugin, null))
                    {
                        plugin.PluginInit();
                    }
                }
            }
            catch(Exception ex)
            {
                // Only the exception message is passed, together with the resource text.
                Messages.ErrorMemo(Resources.msgErrorLoadPlugin, ex.Message);
            }
        }

        /// <summary>
        /// Registers an already created instance directly; unlike the parameterless LoadPlugins it
        /// neither assigns Host nor calls PluginInit.
        /// </summary>
        public void AddPlugin(IPlugin plugin, Assembly assemblyInfo)
        {
            pluginServices.AddPlugin(plugin, assemblyInfo);
        }

        /// <summary>
        /// Resolves the directory from the calling assembly at call time and uses the caller's
        /// filter unchanged, without applying functionGroupGuid, assigning Host or calling
        /// PluginInit.
        /// </summary>
        public void LoadPlugins(PluginFilter Filter)
        {
            FileInfo info = new FileInfo(System.Reflection.
                Assembly.GetCallingAssembly().Location);
            pluginServices.LoadPlugins(info.Directory.FullName,
                Filter);
        }

        /// <summary>
        /// Loads from an explicit directory with the given filter; as with the other overloads,
        /// hosting and initialisation are left to the caller.
        /// </summary>
        public void LoadPlugins(string Path, PluginFilter Filter)
        {
            pluginServices.LoadPlugins(Path, Filter);
        }

        /// <summary>
        /// Linear scan in AvailablePlugins order: the first IIntegrationArchitectPlugin whose
        /// IsMenuItem accepts the name is returned, so if two plugins claim the same item the
        /// earlier one wins; null means no plugin claimed it.
        /// </summary>
        internal IIntegrationArchitectPlugin GetPluginByMenuName(string itemName)
        {
            IIntegrationArchitectPlugin plugin = null;

            foreach (AvailableBasePlugin availablePlugin
                in PluginsService.AvailablePlugins)
            {
                if (availablePlugin.Instance is IIntegrationArchitectPlugin)
                {
                    plugin = (availablePlugin.Instance as IIntegrationArchitectPlugin);
                    if (!object.Equals(plugin, null)
                    && plugin.IsMenuItem(itemName))
                    {
                        return plugin;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// First records the parsed popup location, then collects MenuItemName from each plugin
        /// whose ShowMenuItem accepts the raw location string, in plugin-list order; an empty array
        /// results when no plugin wants to appear there.
        /// </summary>
        internal string[] GetPluginMenuNames(string location)
        {
            try
            {
                // Reset first so that a failed parse leaves Default instead of the location from a
                // previous call.
                popupLocation = MenuShowing.Default;
                if (!object.Equals(Enum.Parse(typeof(MenuShowing),
                 location, true), null))
                {
                    // Parsing ignores case, so a location string that matches a MenuShowing name
                    // in any casing selects that member; an unknown or null string makes
                    // Enum.Parse throw before the assignment.
                    popupLocation = (MenuShowing)Enum.Parse(typeof(MenuShowing),
                        location, true);
                }
            }
            catch (Exception ex)
            {
                // A parse failure is not reported; the listing below still runs with popupLocation
                // at Default.
                ex.ToString();
            }

            List<string> menuNames = new List<string>();
            List<IIntegrationArchitectPlugin> pluginMenuList = GetPluginMenuList();
            foreach (IIntegrationArchitectPlugin plugin in pluginMenuList)
            {
                // Plugins receive the original location string, not the parsed enum value, so
                // their decision does not depend on whether parsing succeeded.
                if (plugin.ShowMenuItem(location))
                {
                    menuNames.Add(plugin.MenuItemName);
                }
            }

            return (menuNames.ToArray());
        }

        /// <summary>
        /// The return type is object because the caller gets either a string array or a single
        /// string: the item names for the main menu, the main menu name itself when the requested
        /// menu name is empty (the top-level request), and an empty string for any other menu or a
        /// null argument.
        /// </summary>
        internal object OnGetMenuItems(MenuItemEventArgs e)
        {
            if (!object.Equals(e, null))
            {
                if (e.MenuName.Equals(mainMenuName))
                {
                    return GetPluginMenuNames(e.Location);
                }
                if (e.MenuName.Length.Equals(0))
                {
                    return mainMenuName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Changes the event arguments only when the main menu is asked about and a plugin claims
        /// the item; otherwise e keeps whatever enabled and checked values it already carried.
        /// </summary>
        internal void OnGetMenuState(MenuStateEventArgs e)
        {
            if (!object.Equals(e, null))
            {
                if (e.MenuName.Equals(mainMenuName))
                {
                    IIntegrationArchitectPlugin plugin = GetPluginByMenuName(e.ItemName);
                    if (!object.Equals(plugin, null))
                    {
                        // The plugin returns a flag combination that is split into the two
                        // booleans below.
                        MenuStates state = plugin.MenuItemState(e.Location);
                        // Each flag is tested separately: a state of Enabled | Checked sets both
                        // to true, while a state holding only Checked gives IsEnabled false and
                        // IsChecked true.
                        e.IsEnabled = ((state & MenuStates.Enabled) ==
                         MenuStates.Enabled);
                        e.IsChecked = ((state & MenuStates.Checked) ==
                         MenuStates.Checked);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list on every call, keeping AvailablePlugins order and skipping instances
        /// that do not implement IIntegrationArchitectPlugin; callers may change it without
        /// affecting the loaded plugins.
        /// </summary>
        internal List<IIntegrationArchitectPlugin> GetPluginMenuList()
        {
            List<IIntegrationArchitectPlugin> pluginList = new List<IIntegrationArchitectPlugin>();

            IIntegrationArchitectPlugin plugin;
            foreach (AvailableBasePlugin availablePlugin
                in PluginsService.AvailablePlugins)
            {
                if (availablePlugin.Instance is IIntegrationArchitectPlugin)
                {
                    plugin = (availablePlugin.Instance as IIntegrationArchitectPlugin);
                    if (!object.Equals(plugin, null))
                    {
                        pluginList.Add(plugin);
                    }
                }
            }

            return pluginList;
        }

        /// <summary>
        /// Clicks on other menus or with a null argument are ignored; for the main menu the
        /// claiming plugin runs, and an exception from Run is shown to the user instead of reaching
        /// the caller.
        /// </summary>
        public void OnMenuClick(MenuClickEventArgs e)
        {
            if (!object.Equals(e, null))
            {
                if (e.MenuName.Equals(mainMenuName))
                {
                    IIntegrationArchitectPlugin plugin = GetPluginByMenuName(e.ItemName);
                    if (!object.Equals(plugin, null))
                    {
                        try
                        {
                            plugin.Run();
                        }
                        catch (Exception ex)
                        {
                            // The resource text and the exception message are joined by a line
                            // break, and the exception itself is passed on as well.
                            Messages.ErrorMemo(Resources.msgErrorExecutePlugin +
                                Environment.NewLine +
                                ex.Message, ex);
                        }
                    }
                    // Reset happens for every main-menu click, whether or not a plugin matched and
                    // whether or not Run threw.
                    popupLocation = MenuShowing.Default;
                } //if
            } //if
        }

        #endregion

        #region EventHandler-Definitionen

        #region eventInitializeTechnologies

        /// <summary>
        /// All On... methods below follow one pattern: if no handler is attached they return a
        /// fixed default, otherwise they invoke the delegate, and with several handlers a returning
        /// delegate yields only the last handler's result.
        /// </summary>
        public event InitializeTechnologiesEventHandler InitializeTechnologies;
        /// <summary>
        /// Returns null when nobody has subscribed.
        /// </summary>
        public object OnInitializeTechnologies(RepositoryEventArgs e)
        {
            if (!object.Equals(this.InitializeTechnologies, null))
            {
                return this.InitializeTechnologies(this, e);
            }
            return null;
        }

        #endregion

        #region eventRetrieveModelTemplate

        public event RetrieveModelTemplateEventHandler RetrieveModelTemplate;
        /// <summary>
        /// Returns an empty string, not null, when nobody has subscribed.
        /// </summary>
        public string OnRetrieveModelTemplate(RetrieveModelTemplateEventArgs e)
        {
            if (!object.Equals(this.RetrieveModelTemplate, null))
            {
                return this.RetrieveModelTemplate(this, e);
            }
            return string.Empty;
        }

        #endregion

        #region eventConnect

        public event ConnectEventHandler Connect;
        /// <summary>
        /// Handlers run synchronously on the calling thread in subscription order, so a handler
        /// that throws stops the remaining ones and the exception reaches the caller.
        /// </summary>
        public void OnConnect(RepositoryEventArgs e)
        {
            if (!object.Equals(this.Connect, null))
            {
                this.Connect(this, e);
            }
        }

        #endregion

        #region eventDisconnect

        public event DisconnectEventHandler Disconnect;
        /// <summary>
        /// Takes plain EventArgs, so handlers get no repository from the arguments.
        /// </summary>
        public void OnDisconnect(EventArgs e)
        {
            if (!object.Equals(this.Disconnect, null))
            {
                this.Disconnect(this, e);
            }
        }

        #endregion

        #region eventOutputItemClicked

        public event OutputItemClickedEventHandler OutputItemClicked;
        public void OnOutputItemClicked(OutputItemEventArgs e)
        {
            if (!object.Equals(this.OutputItemClicked, null))
            {
                this.OutputItemClicked(this, e);
            }
        }

        #endregion

        #region eventOutputItemDoubleClicked

        public event OutputItemDoubleClickedEventHandler OutputItemDoubleClicked;
        public void OnOutputItemDoubleClicked(OutputItemEventArgs e)
        {
            if (!object.Equals(this.OutputItemDoubleClicked, null))
            {
                this.OutputItemDoubleClicked(this, e);
            }
        }

        #endregion

        #region eventShowHelp

        public event ShowHelpEventHandler ShowHelp;
        /// <summary>
        /// Reuses the menu click arguments, so handlers can tell which menu and item help was
        /// requested for.
        /// </summary>
        public void OnShowHelp(MenuClickEventArgs e)
        {
            if (!object.Equals(this.ShowHelp, null))
            {
                this.ShowHelp(this, e);
            }
        }

        #endregion

        #region eventFileOpen

        public event FileOpenEventHandler FileOpen;
        public void OnFileOpen(RepositoryEventArgs e)
        {
            if (!object.Equals(this.FileOpen, null))
            {
                this.FileOpen(this, e);
            }
        }

        #endregion

        #region eventFileClose

        public event FileCloseEventHandler FileClose;
        public void OnFileClose(RepositoryEventArgs e)
        {
            if (!object.Equals(this.FileClose, null))
            {
                this.FileClose(this, e);
            }
        }

        #endregion

        #region eventPostTransform

        public event PostTransformEventHandler PostTransform;
        /// <summary>
        /// Returns true when nobody has subscribed; otherwise the last handler's boolean is passed
        /// through unchanged.
        /// </summary>
        public bool OnPostTransform(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PostTransform, null))
            {
                return this.PostTransform(this, e);
            }
            return true;
        }

        #endregion

        #region PreDelete...

        #region eventPreDeleteElement

        public event PreDeleteElementEventHandler PreDeleteElement;
        /// <summary>
        /// Each pre-delete method returns true when no handler is attached; with several handlers
        /// only the result of the last one is returned, so an earlier false is lost.
        /// </summary>
        public bool OnPreDeleteElement(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreDeleteElement, null))
            {
                return this.PreDeleteElement(this, e);
            }
            return true;
        }

        #endregion

        #region eventPreDeleteConnector

        public event PreDeleteConnectorEventHandler PreDeleteConnector;
        public bool OnPreDeleteConnector(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreDeleteConnector, null))
            {
                return this.PreDeleteConnector(this, e);
            }
            return true;
        }

        #endregion

        #region eventPreDeleteDiagram

        public event PreDeleteDiagramEventHandler PreDeleteDiagram;
        public bool OnPreDeleteDiagram(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreDeleteDiagram, null))
            {
                return this.PreDeleteDiagram(this, e);
            }
            return true;
        }

        #endregion

        #region eventPreDeletePackage

        public event PreDeletePackageEventHandler PreDeletePackage;
        public bool OnPreDeletePackage(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreDeletePackage, null))
            {
                return this.PreDeletePackage(this, e);
            }
            return true;
        }
        #endregion

        #endregion

        #region preNew...

        #region eventPreNewElement

        public event PreNewElementEventHandler PreNewElement;
        /// <summary>
        /// The pre-new methods share the same default of true and the same last-handler-wins
        /// result.
        /// </summary>
        public bool OnPreNewElement(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreNewElement, null))
            {
                return this.PreNewElement(this, e);
            }
            return true;
        }
        #endregion

        #region eventPreNewConnector

        public event PreNewConnectorEventHandler PreNewConnector;
        public bool OnPreNewConnector(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreNewConnector, null))
            {
                return this.PreNewConnector(this, e);
            }
            return true;
        }
        #endregion

        #region eventPreNewAttribute

        public event PreNewAttributeEventHandler PreNewAttribute;
        public bool OnPreNewAttribute(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreNewAttribute, null))
            {
                return this.PreNewAttribute(this, e);
            }
            return true;
        }
        #endregion

        #region eventPreNewMethod

        public event PreNewMethodEventHandler PreNewMethod;
        public bool OnPreNewMethod(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreNewMethod, null))
            {
                return this.PreNewMethod(this, e);
            }
            return true;
        }
        #endregion

        #region eventPreNewPackage

        public event PreNewPackageEventHandler PreNewPackage;
        public bool OnPreNewPackage(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreNewPackage, null))
            {
                return this.PreNewPackage(this, e);
            }
            return true;
        }

        #endregion

        #endregion

        #region postNew...

        #region eventPostNewElement

        public event PostNewElementEventHandler PostNewElement;
        /// <summary>
        /// The post-new methods also return true by default and pass through the last handler's
        /// result.
        /// </summary>
        public bool OnPostNewElement(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PostNewElement, null))
            {
                return this.PostNewElement(this, e);
            }
            return true;
        }
        #endregion

        #region eventPostNewConnector

        public event PostNewConnectorEventHandler PostNewConnector;
        public bool OnPostNewConnector(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PostNewConnector, null))
            {
                return this.PostNewConnector(this, e);
            }
            return true;
        }
        #endregion

        #region eventPostNewAttribute

        public event PostNewAttributeEventHandler PostNewAttribute;
        public bool OnPostNewAttribute(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PostNewAttribute, null))
            {
                return this.PostNewAttribute(this, e);
            }
            return true;
        }
        #endregion

        #region eventPostNewMethod

        public event PostNewMethodEventHandler PostNewMethod;
        public bool OnPostNewMethod(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PostNewMethod, null))
            {
                return this.PostNewMethod(this, e);
            }
            return true;
        }
        #endregion

        #region eventPostNewPackage

        public event PostNewPackageEventHandler PostNewPackage;
        public bool OnPostNewPackage(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PostNewPackage, null))
            {
                return this.PostNewPackage(this, e);
            }
            return true;
        }
        #endregion

        #endregion

        #region Technology...

        public event PreDeleteTechnologyEventHandler PreDeleteTechnology;
        /// <summary>
        /// Returns true when nobody has subscribed, like the other pre-events.
        /// </summary>
        public bool OnPreDeleteTechnology(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.PreDeleteTechnology, null))
            {
                return this.PreDeleteTechnology(this, e);
            }
            return true;
        }

        public event DeleteTechnologyEventHandler DeleteTechnology;
        /// <summary>
        /// Unlike the pre-event above, this notification returns nothing to the caller.
        /// </summary>
        public void OnDeleteTechnology(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.DeleteTechnology, null))
            {
                this.DeleteTechnology(this, e);
            }
        }
        
        public event ImportTechnologyEventHandler ImportTechnology;
        /// <summary>
        /// Plain notification: handlers cannot send a result back through the return value.
        /// </summary>
        public void OnImportTechnology(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.ImportTechnology, null))
            {
                this.ImportTechnology(this, e);
            }
        }

        #endregion

        #region eventContextItemChanged

        public event ContextItemChangedEventHandler ContextItemChanged;
        /// <summary>
        /// The three context-item events share ContextItemEventArgs and return nothing.
        /// </summary>
        public void OnContextItemChanged(ContextItemEventArgs e)
        {
            if (!object.Equals(this.ContextItemChanged, null))
            {
                this.ContextItemChanged(this, e);
            }
        }
        #endregion

        #region eventContextItemDoubleClicked

        public event ContextItemDoubleClickedEventHandler ContextItemDoubleClicked;
        /// <summary>
        /// Forwards the double-click arguments unchanged to all subscribers.
        /// </summary>
        public void OnContextItemDoubleClicked(ContextItemEventArgs e)
        {
            if (!object.Equals(this.ContextItemDoubleClicked, null))
            {
                this.ContextItemDoubleClicked(this, e);
            }
        }
        #endregion

        #region eventNotifyContextItemModified

        public event NotifyContextItemModifiedEventHandler NotifyContextItemModified;
        /// <summary>
        /// Subscribers are told about the modification after the fact; no result is returned.
        /// </summary>
        public void OnNotifyContextItemModified(ContextItemEventArgs e)
        {
            if (!object.Equals(this.NotifyContextItemModified, null))
            {
                this.NotifyContextItemModified(this, e);
            }
        }
        #endregion

        #region eventQueryAvailableCompartments

        public event QueryAvailableCompartmentsEventHandler QueryAvailableCompartments;
        /// <summary>
        /// Returns an empty string rather than null when nobody has subscribed, unlike
        /// OnInitializeTechnologies.
        /// </summary>
        public object OnQueryAvailableCompartments
            (RepositoryEventArgs e)
        {
            if (!object.Equals(this.QueryAvailableCompartments, null))
            {
                return this.QueryAvailableCompartments(this, e);
            }
            return string.Empty;
        }

        #endregion

        #region eventGetCompartmentData

        public event GetCompartmentDataEventHandler GetCompartmentData;
        /// <summary>
        /// Same default as OnQueryAvailableCompartments: an empty string when no handler is
        /// attached.
        /// </summary>
        public object OnGetCompartmentData(GetCompartmentDataEventArgs e)
        {
            if (!object.Equals(this.GetCompartmentData, null))
            {
                return this.GetCompartmentData(this, e);
            }
            return string.Empty;
        }
        #endregion

        #region ValidationContext-Events

        #region eventInitializeUserRules

        public event InitializeUserRulesEventHandler InitializeUserRules;
        /// <summary>
        /// The validation events return nothing; handlers can only report back through their
        /// argument objects.
        /// </summary>
        public void OnInitializeUserRules(RepositoryEvPropertiesEventArgs e)
        {
            if (!object.Equals(this.InitializeUserRules, null))
            {
                this.InitializeUserRules(this, e);
            }
        }
        #endregion

        #region eventStartValidation

        public event StartValidationEventHandler StartValidation;
        /// <summary>
        /// Start and end validation take the same argument type, so one handler can serve both.
        /// </summary>
        public void OnStartValidation(ValidationEventArgs e)
        {
            if (!object.Equals(this.StartValidation, null))
            {
                this.StartValidation(this, e);
            }
        }
        #endregion

        #region eventEndValidation

        public event EndValidationEventHandler EndValidation;
        public void OnEndValidation(ValidationEventArgs e)
        {
            if (!object.Equals(this.EndValidation, null))
            {
                this.EndValidation(this, e);
            }
        }
        #endregion

        #region eventRunElementRule

        public event RunElementRuleEventHandler RunElementRule;
        /// <summary>
        /// Each rule event carries its own argument type, and the package, diagram and connector
        /// rules share RunRuleEventArgs.
        /// </summary>
        public void OnRunElementRule(RunElementRuleEventArgs e)
        {
            if (!object.Equals(this.RunElementRule, null))
            {
                this.RunElementRule(this, e);
            }
        }
        #endregion

        #region eventRunPackageRule

        public event RunPackageRuleEventHandler RunPackageRule;
        public void OnRunPackageRule(RunRuleEventArgs e)
        {
            if (!object.Equals(this.RunPackageRule, null))
            {
                this.RunPackageRule(this, e);
            }
        }
        #endregion

        #region eventRunDiagramRule

        public event RunDiagramRuleEventHandler RunDiagramRule;
        public void OnRunDiagramRule(RunRuleEventArgs e)
        {
            if (!object.Equals(this.RunDiagramRule, null))
            {
                this.RunDiagramRule(this, e);
            }
        }
        #endregion

        #region eventRunConnectorRule

        public event RunConnectorRuleEventHandler RunConnectorRule;
        public void OnRunConnectorRule(RunRuleEventArgs e)
        {
            if (!object.Equals(this.RunConnectorRule, null))
            {
                this.RunConnectorRule(this, e);
            }
        }
        #endregion

        #region eventRunAttributeRule

        public event RunAttributeRuleEventHandler RunAttributeRule;
        /// <summary>
        /// Attribute, method and parameter rules each use a dedicated argument type.
        /// </summary>
        public void OnRunAttributeRule(RunAttributeRuleEventArgs e)
        {
            if (!object.Equals(this.RunAttributeRule, null))
            {
                this.RunAttributeRule(this, e);
            }
        }
        #endregion

        #region eventRunMethodRule

        public event RunMethodRuleEventHandler RunMethodRule;
        public void OnRunMethodRule(RunMethodRuleEventArgs e)
        {
            if (!object.Equals(this.RunMethodRule, null))
            {
                this.RunMethodRule(this, e);
            }
        }
        #endregion

        #region eventRunParameterRule

        public event RunParameterRuleEventHandler RunParameterRule;
        public void OnRunParameterRule(RunParameterRuleEventArgs e)
        {
            if (!object.Equals(this.RunParameterRule, null))
            {
                this.RunParameterRule(this, e);
            }
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Does nothing when a plugin is closed; the plugin stays in AvailablePlugins.
        /// </summary>
        void IPluginHost.PluginClose(IPlugin Plugin)
        {
        }
    }
}
