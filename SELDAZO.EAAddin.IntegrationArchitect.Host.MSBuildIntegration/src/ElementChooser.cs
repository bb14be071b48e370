using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration.Properties;

namespace SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration
{
    /// <summary>
    /// Lets the user choose from a list of items: several with check boxes, or one.
    /// </summary>
    public partial class ElementChooser : Form
    {
        private readonly bool multiSelect;

        public ElementChooser(List<string> items, bool multiSelect)
        {
            this.multiSelect = multiSelect;
            InitializeComponent();
            lvItems.CheckBoxes = multiSelect;
            foreach (string item in items)
            {
                lvItems.Items.Add(item);
            }
        }

        private void ElementChooser_Load(object sender, EventArgs e)
        {
            btnOK.Text = Resources.btnOK;
            btnCancel.Text = Resources.btnCancel;
        }

        /// <summary>
        /// The checked items, or with a single choice the selected one.
        /// </summary>
        public List<string> Items
        {
            get
            {
                List<string> chosen = new List<string>();
                foreach (ListViewItem item in lvItems.Items)
                {
                    if (multiSelect ? item.Checked : item.Selected)
                    {
                        chosen.Add(item.Text);
                    }
                }
                return chosen;
            }
        }
    }
}
