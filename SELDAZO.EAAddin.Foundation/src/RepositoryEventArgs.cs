/*
 * Defines the event data classes for the add-in's events, all deriving from RepositoryEventArgs so
 * each carries the repository. Derived classes add their event's values through settable
 * properties. Every class has a parameterless constructor that leaves fields at their defaults,
 * and some add constructors that fill all fields. Menu data grows by inheritance from location and
 * menu name to item name to enabled and checked flags. Rule data grows from rule and object ids to
 * element, attribute, method and parameter identifiers.
 */
using System;

namespace SELDAZO.EAAddin.Foundation
{
    /// <summary>
    /// The repository may be null when the parameterless constructor is used; nothing here checks
    /// it.
    /// </summary>
    public class RepositoryEventArgs : EventArgs
    {
        private EA.Repository repository;

        public EA.Repository Repository
        {
            get { return repository; }
            set { repository = value; }
        }

        public RepositoryEventArgs() { }
        public RepositoryEventArgs(EA.Repository repository)
        {
            this.repository = repository;
        }
    }

    /// <summary>
    /// Handed to DeleteTechnologyEventHandler handlers; the constructor sets the repository through
    /// the inherited property.
    /// </summary>
    public class RepositoryEvPropertiesEventArgs : RepositoryEventArgs
    {
        private EA.EventProperties properties;

        public EA.EventProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }
        public RepositoryEvPropertiesEventArgs() { }
        public RepositoryEvPropertiesEventArgs(EA.Repository repositroy, EA.EventProperties properties)
        {
            Repository = repositroy;
            this.properties = properties;
        }
    }

    /// <summary>
    /// Location is stored as given; nothing here checks or resolves it.
    /// </summary>
    public class RetrieveModelTemplateEventArgs : RepositoryEventArgs
    {
        private string location;

        public string Location
        {
            get { return location; }
            set { location = value; }
        }
        public RetrieveModelTemplateEventArgs() { }
        public RetrieveModelTemplateEventArgs(EA.Repository Repository, string Location)
        {
            this.Repository = Repository;
            this.location = Location;
        }
    }

    /// <summary>
    /// GetMenuItemsEventHandler handlers receive this and return an object, so the menu data
    /// travels in the argument and the answer in the return value.
    /// </summary>
    public class MenuItemEventArgs : RepositoryEventArgs
    {
        private string location;

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        private string menuName;

        public string MenuName
        {
            get { return menuName; }
            set { menuName = value; }
        }
        public MenuItemEventArgs() { }
        public MenuItemEventArgs(EA.Repository Repository, string Location, string MenuName)
        {
            this.Repository = Repository;
            this.location = Location;
            this.menuName = MenuName;
        }
    }

    public class MenuClickEventArgs : MenuItemEventArgs
    {
        private string itemName;

        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }
        public MenuClickEventArgs() { }
        public MenuClickEventArgs(EA.Repository Repository, string Location, string MenuName, string ItemName)
        {
            this.Repository = Repository;
            this.Location = Location;
            this.MenuName = MenuName;
            this.itemName = ItemName;
        }
    }

    /// <summary>
    /// GetMenuStateEventHandler returns void, so IsEnabled and IsChecked are settable, letting a
    /// handler leave the state in the argument for the caller to read.
    /// </summary>
    public class MenuStateEventArgs : MenuClickEventArgs
    {
        private bool isEnabled;
        private bool isChecked;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }

        public MenuStateEventArgs() { }
        /// <summary>
        /// Takes IsEnabled before IsChecked; swapping the two bool arguments still compiles.
        /// </summary>
        public MenuStateEventArgs(EA.Repository Repository, string MenuLocation, string MenuName, string ItemName, bool IsEnabled, bool IsChecked)
        {
            this.Repository = Repository;
            this.Location = MenuLocation;
            this.MenuName = MenuName;
            this.ItemName = ItemName;
            this.isChecked = IsChecked;
            this.isEnabled = IsEnabled;
        }
    }

    public class OutputItemEventArgs : RepositoryEventArgs
    {
        private string tableName;

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private long id;

        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        public OutputItemEventArgs() { }
        /// <summary>
        /// The constructor's LineText goes to Text and ID goes to Id.
        /// </summary>
        public OutputItemEventArgs(EA.Repository Repository, string TableName, string LineText, long ID)
        {
            this.Repository = Repository;
            this.tableName = TableName;
            this.text = LineText;
            this.id = ID;
        }
    }

    /// <summary>
    /// Passed to ContextItemChangedEventHandler and ContextItemDoubleClickedEventHandler handlers.
    /// </summary>
    public class ContextItemEventArgs : RepositoryEventArgs
    {
        private string guid;

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        private EA.ObjectType objType;

        public EA.ObjectType ObjType
        {
            get { return objType; }
            set { objType = value; }
        }
        public ContextItemEventArgs() { }
        public ContextItemEventArgs(EA.Repository Repository, string GUID, EA.ObjectType ot)
        {
            this.Repository = Repository;
            this.guid = GUID;
            this.objType = ot;
        }
    }

    public class GetCompartmentDataEventArgs : ContextItemEventArgs
    {
        private string compartment;

        public string Compartment
        {
            get { return compartment; }
            set { compartment = value; }
        }

        public GetCompartmentDataEventArgs() { }
        /// <summary>
        /// Takes the compartment before the GUID, unlike ContextItemEventArgs, whose constructor
        /// starts with the GUID; both are strings, so a swap compiles.
        /// </summary>
        public GetCompartmentDataEventArgs(EA.Repository Repository, string sCompartment, string sGUID, EA.ObjectType oType)
        {
            this.Repository = Repository;
            this.compartment = sCompartment;
            this.Guid = sGUID;
            this.ObjType = oType;
        }
    }

    /// <summary>
    /// Has only a parameterless constructor; ParamArray keeps the array reference it is given, so
    /// later changes to that array show through.
    /// </summary>
    public class ValidationEventArgs : RepositoryEventArgs
    {
         private object[] paramArray;

        public object[] ParamArray
        {
            get { return paramArray; }
            set { paramArray = value; }
        }
        public ValidationEventArgs() { }
    }

    /// <summary>
    /// RuleID is a string and ObjectID a long; the derived classes add the item the rule runs on.
    /// </summary>
    public class RunRuleEventArgs : RepositoryEventArgs
    {
        private string ruleID;

        public string RuleID
        {
            get { return ruleID; }
            set { ruleID = value; }
        }

        private long objectID;

        public long ObjectID
        {
            get { return objectID; }
            set { objectID = value; }
        }
        public RunRuleEventArgs() { }
    }

    public class RunElementRuleEventArgs : RunRuleEventArgs
    {
        private EA.Element element;

        public EA.Element Element
        {
            get { return element; }
            set { element = value; }
        }

        public RunElementRuleEventArgs() { }
    }

    public class RunAttributeRuleEventArgs : RunRuleEventArgs
    {
        private string attGuid;

        public string AttGuid
        {
            get { return attGuid; }
            set { attGuid = value; }
        }

        public RunAttributeRuleEventArgs() { }
    }

    public class RunMethodRuleEventArgs : RunRuleEventArgs
    {
        private string methodGuid;

        public string MethodGuid
        {
            get { return methodGuid; }
            set { methodGuid = value; }
        }

        public RunMethodRuleEventArgs() { }
    }

    /// <summary>
    /// Inherits MethodGuid, so a parameter rule carries both the method's GUID and the parameter's
    /// GUID.
    /// </summary>
    public class RunParameterRuleEventArgs : RunMethodRuleEventArgs
    {
        private string paramGuid;

        public string ParameterGuid
        {
            get { return paramGuid; }
            set { paramGuid = value; }
        }

        public RunParameterRuleEventArgs() { }
    }
}
