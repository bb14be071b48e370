/*
 * Registers a second plugin, listed at repository level, whose Run lets the user set one tagged
 * value on the element selected in the project tree through TVEdit.SetTV. Its identity members
 * read the project's Resources, while host, platform and host type come from the base class.
 */
using System;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility;
using SELDAZO.UserInfo;
using SELDAZO.Plugin.PluginInterface;
using SELDAZO.Plugin.NativePlugin;
using SELDAZO.EAAddin.Foundation.Etc;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties.Properties;



namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties
{
    public class TVEditPlug : IntegrationArchitectPluginBase, IIntegrationArchitectPlugin, IPlugin
    {
        #region Constructor
        public TVEditPlug()
            :
            base()
        {
            // MenuShowing.Repository together with menuText2 gives this entry its own caption and
            // scope, separate from the element-level copy command.
            base.EAMenuItem = new SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility.MenuItem(Resources.menuText2, MenuShowing.Repository);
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

        /// <summary>
        /// This one is public rather than explicit, unlike Host and Platform, but it still only
        /// returns the base class value.
        /// </summary>
        public SELDAZO.Plugin.PluginInterface.PluginNeededHostType NeededHostType
        {
            get { return base.NeededHostType; }
        }

        public string NeededHostGUID
        {
            get { return Resources.PlugHostGuid; }
        }

        public string PluginLicenseKey
        {
            get { return Resources.PlugLicense; }
        }

        public void PluginInit()
        {

        }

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


        public void Run()
        {
            try
            {
                // The host check comes before IAHost.Repository is read. SetTV handles the
                // no-selection and Cancel cases itself, so only exceptions reach the catch, where
                // their message is shown.
                base.CheckHostAndRepository();

                TVEdit.SetTV(base.IAHost.Repository);
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(Resources.msgUnknownError, ex.Message);
            }
        }

        #endregion

    }
}
