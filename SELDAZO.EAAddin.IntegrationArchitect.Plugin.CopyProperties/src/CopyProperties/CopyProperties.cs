/*
 * Registers a plugin whose menu entry appears on elements and, when run, opens the CopyProps
 * dialog for the element selected in the project tree. The constructor sets the menu item on the
 * base class. The IPlugin members report resource values or forward to the base. Run ties the host
 * check, the tree lookup and the dialog together.
 */
using System;
using SELDAZO.EAAddin.Foundation.Data;

using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility;
using SELDAZO.UserInfo;
using SELDAZO.Plugin.PluginInterface;
using SELDAZO.Plugin.NativePlugin;
using SELDAZO.EAAddin.Foundation.Etc;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.PackageProps;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties.Properties;
using EA;



namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties
{
    public class CopyProperties: IntegrationArchitectPluginBase, IIntegrationArchitectPlugin, IPlugin
    {
        #region Constructor
        public CopyProperties()
            :
            base()
        {
            // MenuShowing.Element makes this an element command, unlike TVEditPlug, which uses the
            // repository scope.
            base.EAMenuItem = new SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility.MenuItem(Resources.menuText, MenuShowing.Element);
        }
        #endregion

        #region IPlugin Members

        public string FunctionGroupDescription
        {
            get { return Resources.PlugFNCGroupDescription; }
        }

        public string FunctionGroupGUID
        {
            get { return Resources.PlugFNCGroupGUID; }
        }

        public string GUID
        {
            get { return Resources.PlugGuid; }
        }

        public string NeededHostGUID
        {
            get { return Resources.PlugHostGuid; }
        }

        public void PluginInit()
        {
         
        }

        /// <summary>
        /// These explicit implementations forward host, platform and host type to the base class,
        /// so the plugin framework and the base work with the same host.
        /// </summary>
        IPluginHost IPlugin.Host
        {
            get
            {
                return base.Host;
            }
            set
            {
                base.Host = value;
            }
        }


        PluginPlatform IPlugin.Platform
        {
            get 
            {
                return base.Platform;
            }
        }

        PluginNeededHostType IPlugin.NeededHostType
        {
            get 
            {
                return base.NeededHostType;
            }
        }

        public void Run()
        {
            try
            {
                // Runs before IAHost.Repository is read. Any exception it or the later steps raise
                // lands in the catch and is shown as an error memo with its message.
                base.CheckHostAndRepository();

                EA.Element selElement = Manipulation.GetTreeSelectedElement(base.IAHost.Repository);
                if (object.Equals(selElement, null))
                {
                    Messages.Message(Resources.msgNoElementSelected, Resources.msgNoElementSelectedCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // The dialog is modal, so Dispose runs only after the user has closed it.
                    CopyProps cp = new CopyProps(base.IAHost.Repository, selElement);
                    cp.ShowDialog();
                    cp.Dispose();
                }       
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(Resources.msgUnknownError, ex.Message);
            }
        }

        public string PluginLicenseKey
        {
            get { return Resources.PlugLicense; }
        }

        #endregion
    }
}
