/*
 * Adds an EA context-menu command that offers attribute names for one selected element and adds
 * the ones the user picks to that element. The element must have a stereotype starting with a
 * configured prefix, and the names come from MSBuildTypes.GetXmlAttributes using the element's
 * name. MenuItemState and Run both find the element through GetElementSelected and the names
 * through GetAttributes. As a result, the menu is disabled whenever Run would have nothing to
 * offer. Run checks the host and repository first, and any exception ends up in an error memo.
 */
using EA;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility;
using SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.MSBuildAttributes.Properties;
using SELDAZO.Plugin.PluginInterface;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.MSBuildAttributes
{
    public class MSBuildAttributesPlugin : IntegrationArchitectPluginBase, IIntegrationArchitectPlugin, IPlugin
    {
        /// <summary>
        /// Read once in the constructor from the MSBuild host resources. Both this field and
        /// XPathFields are shared by every lookup.
        /// </summary>
        private string StereotypePrefix;
        private string XPathFields;

        public MSBuildAttributesPlugin()
        {
            StereotypePrefix = SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration.Properties.Resources.StereoptypePrefix;
            XPathFields = SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration.Properties.Resources.XPathFields;

            // Registers the command for both the model tree and diagram context menus.
            EAMenuItem = new SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility.MenuItem(Properties.Resources.MenuName, MenuShowing.Model, MenuShowing.Diagram);
        }

        public void PluginInit()
        {
        }
        public override MenuStates MenuItemState(string location)
        {
            // The location string must match a MenuShowing member name, or Enum.Parse throws.
            var element = GetElementSelected((MenuShowing)Enum.Parse(typeof(MenuShowing), location));
            // Short-circuiting means GetAttributes is only queried when an element with the prefix
            // is selected. An empty list also disables the item.
            return !(element != null && element.Stereotype.StartsWith(StereotypePrefix)) || GetAttributes(element).Count <= 0 ? MenuStates.Disabled : base.MenuItemState(location);
        }
        public void Run()
        {
            try
            {
                CheckHostAndRepository();
                // PopupLocation tells which menu was used, so the selection is read from the same
                // place as in MenuItemState.
                SetAttributes(GetElementSelected(IAHost.PopupLocation));
            }
            catch (Exception ex)
            {
                UserInfo.Messages.ErrorMemo(ex);
            }
        }
        private Element GetElementSelected(MenuShowing location)
        {
            Element element = null;
            // In a diagram, an element is returned only when exactly one object is selected. Zero
            // or several selected objects give null.
            if (location.Equals(MenuShowing.Diagram))
            {
                var diagram = IAHost.Repository.GetCurrentDiagram();
                if (!object.Equals(diagram, null))
                    if (diagram.SelectedObjects.Count.Equals(1))
                    {
                        var diagramObject = diagram.SelectedObjects.GetAt(0) as DiagramObject;
                        if (!object.Equals(diagramObject, null))
                            element = IAHost.Repository.GetElementByID(diagramObject.ElementID);
                    }
            }
            else if (location.Equals(MenuShowing.Model))
            {
                object treeObject;
                var treeItem = IAHost.Repository.GetTreeSelectedItem(out treeObject);
                // In the model tree, packages, diagrams and other non-element selections give
                // null.
                if (treeItem.Equals(ObjectType.otElement))
                    element = treeObject as Element;
            }

            return element;
        }
        private List<string> GetAttributes(Element element)
        {
            var attributes = new List<string>();
            // A null element or one without the prefix yields an empty list.
            if (!(object.Equals(element, null) || !element.Stereotype.StartsWith(StereotypePrefix)))
            {
                var xmlAttributes = MSBuildTypes.GetXmlAttributes(XPathFields, element.Name);
                // Duplicate names are dropped. The remainder is sorted with the default string
                // comparer, so the dialog lists each name once in order.
                foreach (var attribute in xmlAttributes)
                    if (!attributes.Contains(attribute))
                        attributes.Add(attribute);
                attributes.Sort();
            }
            return attributes;
        }
        private bool IsInList(Collection attrs, string name)
        {
            if (!(object.Equals(attrs, null)))
                foreach (EA.Attribute attribute in attrs)
                    if (attribute.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                        return true;
            return false;
        }
        private void SetAttributes(Element element)
        {
            var attributes = GetAttributes(element);
            if (attributes.Count > 0)
            {
                var dialog = new ElementChooser(attributes, true);
                dialog.Text = SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration.Properties.Resources.ChooseAttribute;
                if (dialog.ShowDialog().Equals(DialogResult.OK))
                {
                    foreach (var item in dialog.Items)
                    {
                        // Names that are already attributes are skipped, so repeated runs do not
                        // create duplicates.
                        if (!IsInList(element.Attributes, item))
                        {
                            // The new attribute gets an empty type. Update commits the attribute
                            // and then the element to the repository, once for each added name.
                            var attr = element.Attributes.AddNew(item, string.Empty) as EA.Attribute;
                            if (!object.Equals(attr, null))
                            {
                                attr.Update();
                                element.Update();
                            }
                        }
                    }
                }
                // The dialog is disposed whether the user confirmed or cancelled.
                dialog.Dispose();
            }
        }
        public string FunctionGroupDescription { get { return Properties.Resources.PlugFNCGroupDescription; } }
        public string FunctionGroupGUID { get { return Properties.Resources.PluginFunctionGroupID; } }
        public string GUID { get { return Properties.Resources.PlugGuid; } }
        public string PluginLicenseKey { get { return Properties.Resources.PlugLicense; } }
        public string NeededHostGUID { get { return Properties.Resources.PlugHostGuid; } }
        /// <summary>
        /// These explicit IPlugin members forward to the base class implementations.
        /// </summary>
        IPluginHost IPlugin.Host { get => base.Host; set => base.Host = value; }
        PluginPlatform IPlugin.Platform => base.Platform;
        PluginNeededHostType IPlugin.NeededHostType => base.NeededHostType;
    }
}
