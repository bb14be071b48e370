/*
 * Lists the repository's elements, except the given one, with check boxes and returns the checked
 * ones as element objects. The constructor stores each element in its list item's Tag, and
 * SelectedElements casts those Tags back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELDAZO.EAAddin.Foundation.Data;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties.Properties;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.PackageProps
{
    /// <summary>
    /// Lists the model's elements other than the source with check boxes, to choose the elements to
    /// copy to.
    /// </summary>
    public partial class ElementSelection : Form
    {
        public ElementSelection(EA.Repository repository, EA.Element element)
        {
            InitializeComponent();
            foreach (EA.Element other in Manipulation.GetAllElements(repository))
            {
                // Elements are compared by ElementID, so only the source element itself is left
                // out, even if others share its name.
                if (!other.ElementID.Equals(element.ElementID))
                {
                    ListViewItem item = new ListViewItem(other.Name);
                    // The element rides in the Tag, so it can be returned without a name lookup,
                    // since names may repeat.
                    item.Tag = other;
                    lvElements.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Replaces the designer's fixed texts with resource strings.
        /// </summary>
        private void ElementSelection_Load(object sender, EventArgs e)
        {
            this.Text = Resources.ElementSelection;
            this.clhName.Text = Resources.clhName;
            this.btnOK.Text = Resources.btnOK;
            this.btnCancel.Text = Resources.btnCancel;
        }

        /// <summary>
        /// The checked elements.
        /// </summary>
        public List<EA.Element> SelectedElements
        {
            get
            {
                List<EA.Element> elements = new List<EA.Element>();
                foreach (ListViewItem item in lvElements.CheckedItems)
                {
                    // The cast holds because the constructor puts only EA.Element objects in Tag.
                    elements.Add((EA.Element)item.Tag);
                }
                return elements;
            }
        }
    }
}
