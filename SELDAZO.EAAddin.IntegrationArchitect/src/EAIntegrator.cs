using System;

namespace SELDAZO.EAAddin.IntegrationArchitect
{
    /// <summary>
    /// Implements support for external integration
    /// </summary>
    public abstract class EAIntegrator
    {
        /// <summary>
        /// Every callback below checks this for null first, so the class works with no host
        /// attached: void callbacks do nothing, boolean ones return true, and object or string ones
        /// return null or an empty string.
        /// </summary>
        private IntegrationArchitectPluginHost pluginHost;

        /// <summary>
        /// The Integration Architect Plugin manager
        /// </summary>
        public IntegrationArchitectPluginHost PluginHost
        {
            get { return pluginHost; }
            // The setter does no checks and can be called at any time; a callback that arrives
            // before a host is set takes the no-host path.
            set { pluginHost = value; }
        }

        /// <summary>
        /// Called when the add-in is first connected (if it is enabled).
        /// </summary>
        /// <param name="Repository">The EA model the user has open when they connect the add-in.</param>
        public virtual void EA_Connect(EA.Repository Repository)
        {
            // Connect the add-in to the model
            if (!object.Equals(pluginHost, null))
            {
                // The repository is handed to the host before the connect event is raised, so
                // OnConnect handlers can already rely on the host holding it.
                pluginHost.SetRepository(Repository);
                pluginHost.OnConnect(new SELDAZO.EAAddin.Foundation.RepositoryEventArgs(Repository));
            }
        }

        /// <summary>
        /// Called when the add-in is disconnected (if it is enabled).
        /// </summary>
        public virtual void EA_Disconnect()
        {
            // Disconnect the add-in from the model.
            if (!object.Equals(pluginHost, null))
            {
                // Disconnect receives no repository, so the host gets plain EventArgs; the
                // repository set at connect is not cleared here.
                pluginHost.OnDisconnect(new EventArgs());
            }
        }

        /// <summary>
        /// Called when the container menu bar is about to be displayed.
        /// </summary>
        /// <param name="Repository">The model in which the menu bar is opening.</param>
        /// <param name="Location">The area within the menu bar that is opening (one of
        /// TreeView, DiagramCanvas, Browser, or MainMenu for source control).</param>
        /// <param name="MenuName">The menu that has been clicked on.</param>
        public virtual object EA_GetMenuItems(EA.Repository Repository, string Location, string MenuName)
        {

            // Only the menu query is wrapped in a try: any exception from the host, including one
            // thrown while building the event args, is swallowed here and the method falls through
            // to return null, so a failing host shows no menu instead of surfacing an error.
            try
            {
                if (!object.Equals(pluginHost, null))
                {
                    // The host's return value is passed to the tool unchanged, whatever its type.
                    return pluginHost.OnGetMenuItems(new SELDAZO.EAAddin.Foundation.MenuItemEventArgs(Repository, Location, MenuName));
                }

            }
            catch (System.Exception e)
            {
                // The exception is only converted to a string and the result is discarded; nothing
                // is logged or rethrown, so a failure in OnGetMenuItems leaves no trace.
                e.ToString();
            }

            // Null is returned both when no host is attached and when the host threw, so a caller
            // cannot tell "no menu" apart from "menu query failed".
            return null;
        }

        /// <summary>
        /// Called when a menu in the source control portion of the menu is about to be displayed.
        /// </summary>
        /// <param name="Repository">The interface to the EA model.</param>
        /// <param name="MenuLocation">The location of the menu bar the source control portion 
        /// is within - this will be the value provided in EA_GetMenuItems.</param>
        /// <param name="MenuName">The name of the menu being opened (the value provided in
        /// the array of strings returned from EA_GetMenuItems.</param>
        /// <param name="ItemName">The item the user is attempting to open - 
        /// will be the value contained in the strings returned from EA_GetMenuItems.</param>
        /// <param name="IsChecked">Set to True to indicate this menu item should be checked when opened.</param>
        public virtual void EA_GetMenuState(EA.Repository Repository, string MenuLocation, string MenuName, string ItemName, ref bool IsEnabled, ref bool IsChecked)
        {
            // Determine if this menu item should be checked and/or enabled.
            if (!object.Equals(pluginHost, null))
            {
                // The current IsEnabled and IsChecked values are passed into the args, so a host
                // that leaves them untouched hands back the same state the tool supplied.
                SELDAZO.EAAddin.Foundation.MenuStateEventArgs args = new SELDAZO.EAAddin.Foundation.MenuStateEventArgs(Repository, MenuLocation, MenuName, ItemName, IsEnabled, IsChecked);

                // The host reports its answer by changing properties on the args object instead of
                // returning a value; the ref parameters are copied back from those properties
                // afterwards.
                pluginHost.OnGetMenuState(args);
                // args was created a few lines above and is never reassigned, so this check always
                // passes; the copy-back below runs whenever a host is attached.
                if (!object.Equals(args, null))
                {
                    // Both ref parameters are written back even if the host changed neither, so
                    // the tool always sees the values held in args after OnGetMenuState returns.
                    IsChecked = args.IsChecked;
                    IsEnabled = args.IsEnabled;
                }
            }
        }

        /// <summary>
        /// Called when the user clicks on an item in the source control portion of the menu.
        /// </summary>
        /// <param name="Repository">The interface to the EA model.</param>
        /// <param name="Location">The location of the menu bar the source control portion 
        /// is within - this will be the value provided in EA_GetMenuItems.</param>
        /// <param name="MenuName">The name of the menu being opened (the value provided in
        /// the array of strings returned from EA_GetMenuItems.</param>
        /// <param name="ItemName">The item the user is attempting to open - 
        /// will be the value contained in the strings returned from EA_GetMenuItems.</param>
        public virtual void EA_MenuClick(EA.Repository Repository, string Location, string MenuName, string ItemName)
        {
            if (!object.Equals(pluginHost, null))
            {
                // Menu clicks go through MenuClickEventArgs, the same type EA_ShowHelp uses, so a
                // host receives clicks and help requests in the same shape through separate
                // handlers.
                pluginHost.OnMenuClick(new SELDAZO.EAAddin.Foundation.MenuClickEventArgs(Repository, Location, MenuName, ItemName));
            }
        }

        /// <summary>
        /// Called when the user clicks on an item in the Output Tab.
        /// </summary>
        /// <param name="Repository">The interface to the EA model.</param>
        /// <param name="TabName">The name of the Tab within the Output window.</param>
        /// <param name="LineText">The text displayed in the underlying report.</param>
        /// <param name="ID">The ID of the item in the underlying report.</param>
        public virtual void EA_OnOutputItemClicked(EA.Repository Repository, string TabName, string LineText, long ID)
        {
            if (!object.Equals(pluginHost, null))
            {
                // Single and double clicks carry identical arguments and differ only in which host
                // handler is called.
                pluginHost.OnOutputItemClicked(new SELDAZO.EAAddin.Foundation.OutputItemEventArgs(Repository, TabName, LineText, ID));
            }
        }

        /// <summary>
        /// Called when the user double clicks an item in the Output Tab.
        /// </summary>
        /// <param name="Repository">The interface to the EA model.</param>
        /// <param name="TabName">The name of the Tab within the Output window.</param>
        /// <param name="LineText">The text displayed in the underlying report.</param>
        /// <param name="ID">The ID of the item in the underlying report.</param>
        public virtual void EA_OnOutputItemDoubleClicked(EA.Repository Repository, string TabName, string LineText, long ID)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnOutputItemDoubleClicked(new SELDAZO.EAAddin.Foundation.OutputItemEventArgs(Repository, TabName, LineText, ID));
            }
        }

        /// <summary>
        /// Called when the user selects a menu item to open a specified help file.
        /// </summary>
        /// <param name="Repository">The model in which the menu bar is opening.</param>
        /// <param name="MenuName">The menu that has been clicked on.</param>
        /// <param name="ItemName">
        /// The item the user is attempting to open - will be the value contained 
        /// in the strings returned from EA_GetMenuItems.
        /// </param>
        public virtual void EA_ShowHelp(EA.Repository Repository, string MenuLocation, string MenuName, string ItemName)
        {
            if (!object.Equals(pluginHost, null))
            {
                // MenuLocation is forwarded here even though the XML comment above does not
                // document it.
                pluginHost.OnShowHelp(new SELDAZO.EAAddin.Foundation.MenuClickEventArgs(Repository, MenuLocation, MenuName, ItemName));
            }
        }

        /// <summary>
        /// Called when a new model is created. The name of the template file will be returned to the add-in.
        /// </summary>
        /// <param name="Repository">The EA model the user has open when they connect the add-in.</param>
        public virtual string EA_OnRetrieveModelTemplate(EA.Repository Repository, string sLocation)
        {
            if (!object.Equals(pluginHost, null))
            {
                // Without a host this returns an empty string rather than null, unlike the
                // object-returning callbacks.
                return pluginHost.OnRetrieveModelTemplate(new SELDAZO.EAAddin.Foundation.RetrieveModelTemplateEventArgs(Repository, sLocation));
            }

            // An empty string here means no template is supplied.
            return string.Empty;
        }

        /// <summary>
        /// Called when the add-in should install the specified technologies. For example:
        /// 
        /// { "SDLC 1.0.eap", "MDG Technologies.eap" }
        /// </summary>
        /// <returns>an array of strings, the names of the technology files to install.</returns>
        public virtual object EA_OnInitializeTechnologies(EA.Repository Repository)
        {
            if (!object.Equals(pluginHost, null))
            {
                // The host's result is passed through as an object; without a host the tool
                // receives null.
                return pluginHost.OnInitializeTechnologies(new SELDAZO.EAAddin.Foundation.RepositoryEventArgs(Repository));
            }

            // Null here means no technology files are named.
            return null;
        }

        /// <summary>
        /// Called just after a model has been opened - you could carry out repository specific processing here.
        /// </summary>
        /// <param name="Repository">The EA model the user has open when they connect the add-in.</param>
        public virtual void EA_FileOpen(EA.Repository Repository)
        {
            if (!object.Equals(pluginHost, null))
            {
                // File open and close events receive fresh RepositoryEventArgs, but SetRepository
                // is called only at connect, so the host's stored repository is not refreshed on
                // these events.
                pluginHost.OnFileOpen(new SELDAZO.EAAddin.Foundation.RepositoryEventArgs(Repository));
            }
        }

        /// <summary>
        /// Called when the current model is about to be closed - perform any de-initialization here.
        /// </summary>
        /// <param name="Repository">The EA model the user has open when they connect the add-in.</param>
        public virtual void EA_FileClose(EA.Repository Repository)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnFileClose(new SELDAZO.EAAddin.Foundation.RepositoryEventArgs(Repository));
            }
        }

        /// <summary>
        /// Fires after a transformation has happened
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>False if the model is being manipulated directly throughout the transform; otherwise true.</returns>
        public virtual bool EA_OnPostTransform(EA.Repository Repository, EA.EventProperties Info)
        {
            // With no host attached this returns true; the || short-circuits, so OnPostTransform
            // runs and decides the result only when a host is present.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPostTransform(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));

        }

        /// <summary>
        /// Fires before an element is deleted.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal delete; otherwise false.</returns>
        public virtual bool EA_OnPreDeleteElement(EA.Repository Repository, EA.EventProperties Info)
        {
            // Same pattern as the other pre-event hooks: no host means true, so the delete always
            // goes ahead when nothing is plugged in, and only an attached host can veto it by
            // returning false.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreDeleteElement(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires before a connector is deleted.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal delete; otherwise false.</returns>
        public virtual bool EA_OnPreDeleteConnector(EA.Repository Repository, EA.EventProperties Info)
        {
            // No host returns true, so connector deletes are never blocked unless a host is
            // attached and returns false.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreDeleteConnector(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires before a diagram is deleted.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal delete; otherwise false.</returns>
        public virtual bool EA_OnPreDeleteDiagram(EA.Repository Repository, EA.EventProperties Info)
        {
            // No host returns true, so diagram deletes are never blocked unless a host is attached
            // and returns false.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreDeleteDiagram(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires before a package is deleted.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal delete; otherwise false.</returns>
        public virtual bool EA_OnPreDeletePackage(EA.Repository Repository, EA.EventProperties Info)
        {
            // No host returns true, so package deletes are never blocked unless a host is attached
            // and returns false.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreDeletePackage(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires before a new element is created in the model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal element creation; otherwise false.</returns>
        public virtual bool EA_OnPreNewElement(EA.Repository Repository, EA.EventProperties Info)
        {
            // No host returns true, so element creation proceeds; with a host attached, its return
            // value alone decides.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreNewElement(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires before a new connector is created  in the model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal element creation; otherwise false.</returns>
        public virtual bool EA_OnPreNewConnector(EA.Repository Repository, EA.EventProperties Info)
        {
            // No host returns true, so connector creation proceeds; with a host attached, its
            // return value alone decides.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreNewConnector(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires before a new attribute is created in the model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal element creation; otherwise false.</returns>
        public virtual bool EA_OnPreNewAttribute(EA.Repository Repository, EA.EventProperties Info)
        {
            // No host returns true, so attribute creation proceeds; with a host attached, its
            // return value alone decides.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreNewAttribute(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires before a new method is created in the model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal element creation; otherwise false.</returns>
        public virtual bool EA_OnPreNewMethod(EA.Repository Repository, EA.EventProperties Info)
        {
            // No host returns true, so method creation proceeds; with a host attached, its return
            // value alone decides.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreNewMethod(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires before a new package is created in the current model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal element creation; otherwise false.</returns>
        public virtual bool EA_OnPreNewPackage(EA.Repository Repository, EA.EventProperties Info)
        {
            // No host returns true, so package creation proceeds; with a host attached, its return
            // value alone decides.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreNewPackage(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires after a new element is created in the model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal element creation; otherwise false.</returns>
        public virtual bool EA_OnPostNewElement(EA.Repository Repository, EA.EventProperties Info)
        {
            // Post-creation hooks follow the same default: true when no host is attached,
            // otherwise whatever the host returns.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPostNewElement(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires after a new connector is created in the model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal connector creation; otherwise false.</returns>
        public virtual bool EA_OnPostNewConnector(EA.Repository Repository, EA.EventProperties Info)
        {
            // Returns true without a host; otherwise the host's result is passed straight back to
            // the tool.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPostNewConnector(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires after a new attribute is created in the model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal attribute creation; otherwise false.</returns>
        public virtual bool EA_OnPostNewAttribute(EA.Repository Repository, EA.EventProperties Info)
        {
            // Returns true without a host; otherwise the host's result is passed straight back to
            // the tool.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPostNewAttribute(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires after a new method is created in the model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal method creation; otherwise false.</returns>
        public virtual bool EA_OnPostNewMethod(EA.Repository Repository, EA.EventProperties Info)
        {
            // Returns true without a host; otherwise the host's result is passed straight back to
            // the tool.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPostNewMethod(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));

        }

        /// <summary>
        /// Fires after a new package is created in the current model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal element creation; otherwise false.</returns>
        public virtual bool EA_OnPostNewPackage(EA.Repository Repository, EA.EventProperties Info)
        {
            // Returns true without a host; otherwise the host's result is passed straight back to
            // the tool.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPostNewPackage(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires before a technology is deleted from the current model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        /// <returns>True to continue processing the normal technology delete; otherwise false.</returns>
        public virtual bool EA_OnPreDeleteTechnology(EA.Repository Repository, EA.EventProperties Info)
        {
            // No host returns true, so technology deletes are never blocked unless a host is
            // attached and returns false.
            return object.Equals(pluginHost, null)
                || pluginHost.OnPreDeleteTechnology(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
        }

        /// <summary>
        /// Fires after a technology is deleted from the current model
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        public virtual void EA_OnDeleteTechnology(EA.Repository Repository, EA.EventProperties Info)
        {
            if (!object.Equals(pluginHost, null))
            {
                // Post-delete and import technology events have no return value, so a host can
                // react to them but cannot cancel them.
                pluginHost.OnDeleteTechnology(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
            }
        }

        /// <summary>
        /// Fires after a new technology is imported into the current model.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Info">The Event Properties</param>
        public virtual void EA_OnImportTechnology(EA.Repository Repository, EA.EventProperties Info)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnImportTechnology(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs(Repository, Info));
            }
        }

        /// <summary>
        /// Fires when the user clicks on an item in the context window.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="GUID">The GUID of the context item.</param>
        /// <param name="ot">The type of the context item.</param>
        public virtual void EA_OnContextItemChanged(EA.Repository Repository, string GUID, EA.ObjectType ot)
        {
            if (!object.Equals(pluginHost, null))
            {
                // The GUID and object type are forwarded unchecked; an empty or unknown GUID
                // reaches the host as is.
                pluginHost.OnContextItemChanged(
                    new SELDAZO.EAAddin.Foundation.ContextItemEventArgs(Repository, GUID, ot));
            }
        }

        /// <summary>
        /// Fires when the user double-clicks on an item displayed in the context window.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="GUID">The GUID of the context item.</param>
        /// <param name="ot">The type of the context item.</param>
        public virtual void EA_OnContextItemDoubleClicked(EA.Repository Repository, string GUID, EA.ObjectType ot)
        {
            if (!object.Equals(pluginHost, null))
            {
                // Same arguments as the single-change event; only the host handler differs.
                pluginHost.OnContextItemDoubleClicked(
                    new SELDAZO.EAAddin.Foundation.ContextItemEventArgs(Repository, GUID, ot));
            }
        }

        /// <summary>
        /// Fires when the system thinks an item has been modified
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="GUID">The GUID of the context item.</param>
        /// <param name="ot">The type of the context item.</param>
        public virtual void EA_OnNotifyContextItemModified(EA.Repository Repository, string GUID, EA.ObjectType ot)
        {
            if (!object.Equals(pluginHost, null))
            {
                // Same arguments as the other context-item events; only the host handler differs.
                pluginHost.OnNotifyContextItemModified(
                    new SELDAZO.EAAddin.Foundation.ContextItemEventArgs(Repository, GUID, ot));
            }
        }

        /// <summary>
        /// Used to determine the available compartments the Add-In provides content for; this is 
        /// used by EA to update the list in the Diagram Properties window.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <returns>A String array displaying compartment names which can be rendered.</returns>
        public virtual object EA_QueryAvailableCompartments(EA.Repository Repository)
        {
            if (!object.Equals(pluginHost, null))
            {
                // Without a host, null is returned, so no compartments are offered.
                return pluginHost.OnQueryAvailableCompartments(
                    new SELDAZO.EAAddin.Foundation.RepositoryEventArgs(Repository));
            }

            return null;
        }

        /// <summary>
        /// Used to retrieve compartment data from the Add-In; used to update the display of model 
        /// elements on a diagram.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="sCompartment">The name of the render-able compartment to be updated.</param>
        /// <param name="sGUID">The GUID of the diagram object to be updated.</param>
        /// <param name="oType">The object type of the diagram object to be updated.</param>
        public virtual object EA_GetCompartmentData(EA.Repository Repository, string sCompartment, string sGUID, EA.ObjectType oType)
        {
            if (!object.Equals(pluginHost, null))
            {
                return pluginHost.OnGetCompartmentData(
                    new SELDAZO.EAAddin.Foundation.GetCompartmentDataEventArgs(Repository, sCompartment, sGUID, oType));
            }

            // Null here means no compartment data is supplied.
            return null;
        }

        /// <summary>
        /// Called when the user runs a model validation, so that the add-in can define its rules.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        public virtual void EA_OnInitializeUserRules(EA.Repository Repository)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnInitializeUserRules(
                    new SELDAZO.EAAddin.Foundation.RepositoryEvPropertiesEventArgs { Repository = Repository });
            }
        }

        /// <summary>
        /// Fires when a model validation starts.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Args">The validation's parameters.</param>
        public virtual void EA_OnStartValidation(EA.Repository Repository, params object[] Args)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnStartValidation(
                    new SELDAZO.EAAddin.Foundation.ValidationEventArgs { Repository = Repository, ParamArray = Args });
            }
        }

        /// <summary>
        /// Fires when a model validation ends.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="Args">The validation's parameters.</param>
        public virtual void EA_OnEndValidation(EA.Repository Repository, params object[] Args)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnEndValidation(
                    new SELDAZO.EAAddin.Foundation.ValidationEventArgs { Repository = Repository, ParamArray = Args });
            }
        }

        /// <summary>
        /// Fires for each element the validation checks with the add-in's rule.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="RuleID">The rule to check.</param>
        /// <param name="Element">The element to check.</param>
        public virtual void EA_OnRunElementRule(EA.Repository Repository, string RuleID, EA.Element Element)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnRunElementRule(
                    new SELDAZO.EAAddin.Foundation.RunElementRuleEventArgs { Repository = Repository, RuleID = RuleID, ObjectID = Element.ElementID, Element = Element });
            }
        }

        /// <summary>
        /// Fires for each package the validation checks with the add-in's rule.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="RuleID">The rule to check.</param>
        /// <param name="PackageID">The ID of the package to check.</param>
        public virtual void EA_OnRunPackageRule(EA.Repository Repository, string RuleID, long PackageID)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnRunPackageRule(
                    new SELDAZO.EAAddin.Foundation.RunRuleEventArgs { Repository = Repository, RuleID = RuleID, ObjectID = PackageID });
            }
        }

        /// <summary>
        /// Fires for each diagram the validation checks with the add-in's rule.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="RuleID">The rule to check.</param>
        /// <param name="DiagramID">The ID of the diagram to check.</param>
        public virtual void EA_OnRunDiagramRule(EA.Repository Repository, string RuleID, long DiagramID)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnRunDiagramRule(
                    new SELDAZO.EAAddin.Foundation.RunRuleEventArgs { Repository = Repository, RuleID = RuleID, ObjectID = DiagramID });
            }
        }

        /// <summary>
        /// Fires for each connector the validation checks with the add-in's rule.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="RuleID">The rule to check.</param>
        /// <param name="ConnectorID">The ID of the connector to check.</param>
        public virtual void EA_OnRunConnectorRule(EA.Repository Repository, string RuleID, long ConnectorID)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnRunConnectorRule(
                    new SELDAZO.EAAddin.Foundation.RunRuleEventArgs { Repository = Repository, RuleID = RuleID, ObjectID = ConnectorID });
            }
        }

        /// <summary>
        /// Fires for each attribute the validation checks with the add-in's rule.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="RuleID">The rule to check.</param>
        /// <param name="AttributeGUID">The GUID of the attribute to check.</param>
        /// <param name="ObjectID">The ID of the element that owns the attribute.</param>
        public virtual void EA_OnRunAttributeRule(EA.Repository Repository, string RuleID, string AttributeGUID, long ObjectID)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnRunAttributeRule(
                    new SELDAZO.EAAddin.Foundation.RunAttributeRuleEventArgs { Repository = Repository, RuleID = RuleID, AttGuid = AttributeGUID, ObjectID = ObjectID });
            }
        }

        /// <summary>
        /// Fires for each method the validation checks with the add-in's rule.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="RuleID">The rule to check.</param>
        /// <param name="MethodGUID">The GUID of the method to check.</param>
        /// <param name="ObjectID">The ID of the element that owns the method.</param>
        public virtual void EA_OnRunMethodRule(EA.Repository Repository, string RuleID, string MethodGUID, long ObjectID)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnRunMethodRule(
                    new SELDAZO.EAAddin.Foundation.RunMethodRuleEventArgs { Repository = Repository, RuleID = RuleID, MethodGuid = MethodGUID, ObjectID = ObjectID });
            }
        }

        /// <summary>
        /// Fires for each method parameter the validation checks with the add-in's rule.
        /// </summary>
        /// <param name="Repository">The EA.Repository being referenced</param>
        /// <param name="RuleID">The rule to check.</param>
        /// <param name="ParameterGUID">The GUID of the parameter to check.</param>
        /// <param name="MethodGUID">The GUID of the method that owns the parameter.</param>
        /// <param name="ObjectID">The ID of the element that owns the method.</param>
        public virtual void EA_OnRunParameterRule(EA.Repository Repository, string RuleID, string ParameterGUID, string MethodGUID, long ObjectID)
        {
            if (!object.Equals(pluginHost, null))
            {
                pluginHost.OnRunParameterRule(
                    new SELDAZO.EAAddin.Foundation.RunParameterRuleEventArgs { Repository = Repository, RuleID = RuleID, ParameterGuid = ParameterGUID, MethodGuid = MethodGUID, ObjectID = ObjectID });
            }
        }
    }
}
