using System;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties.Properties;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties
{
    /// <summary>
    /// Lists the element's tagged values with check boxes, so that the ones to copy can be chosen.
    /// </summary>
    public partial class TaggedValues : Form
    {
        private EA.Element element;
        private SELDAZO.EAAddin.Foundation.Types.TaggedValues listviewItems;

        public TaggedValues(EA.Repository repository, EA.Element element)
        {
            this.element = element;
            InitializeComponent();
        }

        private void TaggedValues_Load(object sender, EventArgs e)
        {
            this.Text = Resources.TaggedValues;
            this.clhName.Text = Resources.clhName;
            this.clhValue.Text = Resources.clhValue;
            this.btnOK.Text = Resources.btnOK;
        }

        /// <summary>
        /// Fills the list with the element's tagged values (name, value), checking those named in
        /// ListviewItems.
        /// </summary>
        public void FillPropData()
        {
            lvTaggedValues.Items.Clear();
            foreach (EA.TaggedValue tv in element.TaggedValues)
            {
                ListViewItem item = new ListViewItem(tv.Name);
                item.SubItems.Add(tv.Value);
                item.Checked = !object.Equals(listviewItems, null) && listviewItems.Exists(pair => pair.Key.Equals(tv.Name));
                lvTaggedValues.Items.Add(item);
            }
        }

        /// <summary>
        /// Sets the pairs to check when the list is filled; gives back the checked pairs.
        /// </summary>
        public SELDAZO.EAAddin.Foundation.Types.TaggedValues ListviewItems
        {
            get
            {
                SELDAZO.EAAddin.Foundation.Types.TaggedValues checkedItems = new SELDAZO.EAAddin.Foundation.Types.TaggedValues();
                foreach (ListViewItem item in lvTaggedValues.CheckedItems)
                {
                    checkedItems.Add(item.Text, item.SubItems[1].Text);
                }
                return checkedItems;
            }
            set { listviewItems = value; }
        }
    }
}
