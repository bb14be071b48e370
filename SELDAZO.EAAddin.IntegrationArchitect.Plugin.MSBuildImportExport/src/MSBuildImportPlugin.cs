/*
 * Imports a chosen XML or project file into the model through XMLConverter.ToElements, from either
 * the Central or the Repository menu. The popup location decides the target. From Central, the
 * tree-selected package is used and no diagram is given. From Repository, the current diagram and
 * its owning package are used. Because both are passed by reference, the converter may replace
 * either one. Afterwards the package view is refreshed and any resulting diagram is saved,
 * reloaded, auto-laid-out and saved again.
 */
using EA;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility;
using SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration;
using SELDAZO.Plugin.PluginInterface;
using SELDAZO.UserInfo;
using System;
using System.IO;
using System.Windows.Forms;
using MenuItem = SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility.MenuItem;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.MSBuildImportExport
{
    public class MSBuildImportPlugin : IntegrationArchitectPluginBase, IIntegrationArchitectPlugin, IPlugin
    {
        #region private
        /// <summary>
        /// Created once in the constructor and reused by every Run.
        /// </summary>
        private OpenFileDialog ofd;
        #endregion private

        public MSBuildImportPlugin()
        {
            ofd = new OpenFileDialog();

            string menuName = Properties.Resources.MenuName;
            // Two locations are registered, so Run has to branch on IAHost.PopupLocation to find
            // its target.
            this.EAMenuItem = new MenuItem(menuName, MenuShowing.Central, MenuShowing.Repository);
        }

        #region IIntegrationArchitectPlugin Member
        public void PluginInit()
        {
        }

        public void Run()
        {
            try
            {
                try
                {
                    CheckHostAndRepository();

                    ofd.Filter = @"XML-File (*.xml)|*.xml|C# Project (*.csproj)|*.csproj|VB Project (*.vbproj)|*.vbproj|Any file (*.*)|*.*";
                    // Only one file can be imported per run.
                    ofd.Multiselect = false;
                    if (ofd.ShowDialog().Equals(DialogResult.OK))
                    {
                        XMLConverter converter = new XMLConverter();

                        ProgressInfo.Show();
                        Diagram diagram = null;
                        Package package = null;

                        // In this branch diagram stays null unless the converter assigns one
                        // through the ref parameter.
                        if (this.IAHost.PopupLocation.Equals(MenuShowing.Central))
                        {
                            package = this.IAHost.Repository.GetTreeSelectedPackage();
                            converter.ToElements(new FileInfo(ofd.FileName), ref package, ref diagram);
                        }
                        else
                        {
                            // With no open diagram, reading PackageID throws a
                            // NullReferenceException, which the inner catch reports as an error
                            // memo.
                            diagram = this.IAHost.Repository.GetCurrentDiagram();
                            package = this.IAHost.Repository.GetPackageByID(diagram.PackageID);
                            converter.ToElements(new FileInfo(ofd.FileName), ref package, ref diagram);
                        }

                        // The view is refreshed only when a package reference is held after
                        // conversion.
                        if (!object.Equals(package, null))
                        {
                            this.IAHost.Repository.RefreshModelView(package.PackageID);
                        }

                        if (!object.Equals(diagram, null))
                        {
                            // Saving before ReloadDiagram keeps the converter's changes from being
                            // discarded by the reload, since the reload reads the stored diagram.
                            this.IAHost.Repository.SaveDiagram(diagram.DiagramID);
                            this.IAHost.Repository.ReloadDiagram(diagram.DiagramID);
                            // This lays out the diagram by GUID with option value 0, and the
                            // second save then stores the new layout.
                            this.IAHost.Repository.App.Project.LayoutDiagram(diagram.DiagramGUID, 0);
                            this.IAHost.Repository.SaveDiagram(diagram.DiagramID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The progress window is closed before the error memo appears, and the Close
                    // after the catch runs as well.
                    SELDAZO.UserInfo.ProgressInfo.Close();
                    Messages.ErrorMemo(ex);
                }
                SELDAZO.UserInfo.ProgressInfo.Close();
            }
            catch (Exception outerEx)
            {
                // This shows failures from the error handling itself as raw exception text.
                MessageBox.Show(outerEx.ToString());
            }
        }
        #endregion IIntegrationArchitectPlugin Member

        #region IPluginBase Member
        /// <summary>
        /// These are the same resource-backed identifiers that MSBuildExportPlugin exposes.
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
            get { return Properties.Resources.PlugHostGuid; }
        }
        #endregion IPluginBase Member
    }
}
