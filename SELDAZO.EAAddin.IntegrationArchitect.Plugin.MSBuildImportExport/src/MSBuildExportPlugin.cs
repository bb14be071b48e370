/*
 * Exports one selected diagram element to a file through XMLConverter, offered from the Repository
 * context menu. MenuItemState enables the menu only when the current diagram has exactly one
 * selected diagram object whose element stereotype begins with the configured prefix. Run asks for
 * a target path, checks the current selection again, and passes the element, its diagram and the
 * repository to ToXmlDocument. The nested try blocks close the progress window and report
 * failures. The remaining properties hand the host resource strings that identify the plugin.
 */
using EA;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility;
using SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration;
using SELDAZO.Plugin.PluginInterface;
using SELDAZO.UserInfo;
using System;
using System.Windows.Forms;
using MenuItem = SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility.MenuItem;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.MSBuildImportExport
{
    public class MSBuildExportPlugin : IntegrationArchitectPluginBase, IIntegrationArchitectPlugin, IPlugin
    {
        /// <summary>
        /// Read from the host's resources once per instance; MenuItemState compares stereotypes
        /// against it, ignoring case under the current culture.
        /// </summary>
        private string StereotypePrefix = SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration.Properties.Resources.StereoptypePrefix;

        #region private
        /// <summary>
        /// One dialog instance serves every Run call, and its Filter is reassigned before each
        /// display.
        /// </summary>
        private SaveFileDialog sfd = new SaveFileDialog();
        #endregion private

        #region Public Constructor
        public MSBuildExportPlugin()
        {
            // Registered for the Repository location only, so the menu never appears in the
            // Central location.
            this.EAMenuItem  = new MenuItem(Properties.Resources.MenuName2, MenuShowing.Repository);
        }
        #endregion Public Constructor

        #region IIntegrationArchitectPlugin Member
        public void PluginInit()
        {
        }

        /// <summary>
        /// Each condition must hold in turn or the result falls through to Disabled: Repository
        /// popup, a current diagram, exactly one selection, a plain diagram object, a resolvable
        /// element, and a matching stereotype prefix.
        /// </summary>
        public override MenuStates MenuItemState(string location)
        {
            if (this.IAHost.PopupLocation.Equals(MenuShowing.Repository))
            {
                Diagram diagram = this.IAHost.Repository.GetCurrentDiagram();
                // Zero or several selected objects disable the item, because the export handles a
                // single element.
                if (!object.Equals(diagram, null) && diagram.SelectedObjects.Count.Equals(1))
                {
                    DiagramObject diagObj = diagram.SelectedObjects.GetAt(0) as DiagramObject;
                    if (!object.Equals(diagObj, null) && diagObj.ObjectType.Equals(ObjectType.otDiagramObject))
                    {
                        EA.Element element = this.IAHost.Repository.GetElementByID(diagObj.ElementID);
                        if (!object.Equals(element, null) && element.Stereotype.StartsWith(StereotypePrefix, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return MenuStates.Enabled;
                        }
                    }
                }
            }
            return MenuStates.Disabled;
        }
   
        /// <summary>
        /// Run checks the selection again but not the stereotype, so it only needs the element to
        /// resolve; if any check fails, nothing is written and the progress window simply closes.
        /// </summary>
        public void Run()
        {
            try
            {
                try
                {
                    // An exception thrown here skips the dialog and goes to the inner catch, which
                    // shows an error memo.
                    CheckHostAndRepository();

                    // The first entry, XML, is the default file type; the project filters let the
                    // user save straight over a .csproj or .vbproj.
                    sfd.Filter = @"XML-File (*.xml)|*.xml|C# Project (*.csproj)|*.csproj|VB Project (*.vbproj)|*.vbproj|Any file (*.*)|*.*";
                    if (sfd.ShowDialog().Equals(DialogResult.OK))
                    {
                        // Shown only after the user confirms a path, so cancelling the dialog
                        // never opens the progress window.
                        ProgressInfo.Show();
                        Diagram diagram = this.IAHost.Repository.GetCurrentDiagram();
                        if (!object.Equals(diagram, null) && diagram.SelectedObjects.Count.Equals(1))
                        {
                            DiagramObject diagObj = diagram.SelectedObjects.GetAt(0) as DiagramObject;
                            if (!object.Equals(diagObj, null) && diagObj.ObjectType.Equals(ObjectType.otDiagramObject))
                            {
                                EA.Element element = this.IAHost.Repository.GetElementByID(diagObj.ElementID);
                                if (!object.Equals(element, null))
                                {
                                    XMLConverter converter = new XMLConverter();
                                    converter.ToXmlDocument(sfd.FileName, element, diagram, this.IAHost.Repository);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure the window is closed here and then reached again by the Close
                    // that follows the catch block.
                    SELDAZO.UserInfo.ProgressInfo.Close();
                    SELDAZO.UserInfo.Messages.ErrorMemo(ex);
                }
                SELDAZO.UserInfo.ProgressInfo.Close();
            }
            catch (Exception outerEx)
            {
                // The outer catch covers exceptions raised by the error handling itself, such as
                // Close or ErrorMemo throwing, and shows them as raw text.
                MessageBox.Show(outerEx.ToString());
            }
        }
        #endregion IIntegrationArchitectPlugin Member

        #region IPluginBase Member
        /// <summary>
        /// These properties return the same resource keys that MSBuildImportPlugin uses.
        /// </summary>
        public string FunctionGroupDescription
        {
            get { return Properties.Resources.PlugFNCGroupDescription; }
        }

        public string FunctionGroupGUID
        {
            get { return Properties.Resources.PluginFunctionGroupID; }
        }

        public string GUID
        {
            get { return Properties.Resources.PlugGuid; }
        }

        public string PluginLicenseKey
        {
            get { return Properties.Resources.PlugLicense; }
        }

        public string NeededHostGUID
        {
            get
            {
                return Properties.Resources.PlugHostGuid;
            }
        }
        #endregion IPluginBase Member
    }
}
