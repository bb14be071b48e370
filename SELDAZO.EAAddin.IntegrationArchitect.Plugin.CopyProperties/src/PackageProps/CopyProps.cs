/*
 * Dialog that copies chosen properties of one EA element to a set of other elements. The
 * constructor fills a checked list with the source's author, complexity, Gentype, phase, status,
 * stereotype, version and a tagged-values row. Checking that last row opens a TaggedValues dialog,
 * and its selection is kept in a field. OK gathers targets from the selected package, the whole
 * repository or an ElementSelection dialog, then writes every checked row to each target and saves
 * it. Row positions 0 to 7 link FillPropData and CopyProperties, so both must change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELDAZO.EAAddin.Foundation.Data;
using SELDAZO.EAAddin.Foundation.Types;
using SELDAZO.UserInfo;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Utility;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties.Properties;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.PackageProps
{
    public class CopyProps : Form
    {
        private EA.Repository repository;
        private EA.Element selectedElement;
        private SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties.TaggedValues formTaggedValues;
        /// <summary>
        /// Holds the tagged values picked in the TaggedValues dialog and is reset each time that
        /// dialog closes. It stays null until then, and while it is null the tagged-values row is
        /// skipped on copy.
        /// </summary>
        private SELDAZO.EAAddin.Foundation.Types.TaggedValues selected;
        /// <summary>
        /// GUID of the element last shown in lvProps. FillPropData rebuilds the rows only when
        /// selectedElement's GUID differs from this one.
        /// </summary>
        private string oldGuid = "";

        private CopyProps()
        {
            InitializeComponent();
        }
        public CopyProps(EA.Repository repository, EA.Element selectedElement)
        {
            this.repository= repository;
            this.selectedElement = selectedElement;
            // InitializeComponent must come before FillPropData, which writes to grProps and
            // lvProps.
            InitializeComponent();
            FillPropData();
        }



        private void CopyProps_Load(object sender, EventArgs e)
        {
            this.btnOK.Text = Resources.btnOK;
            this.btnCancel.Text = Resources.btnCancel;
            this.clhCopy.Text = Resources.clhCopy;
            this.clhProperty.Text = Resources.clhProperty;
            this.clhValue.Text = Resources.clhValue;
            this.rbOtherElement.Text = Resources.rbOtherElements;
            this.grto.Text = Resources.grTo;
            this.rbProject.Text = Resources.rbProject;
            this.rbPackage.Text = Resources.rbPackage;
            this.Text = Resources.CopyProps;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ProgressInfo.Show(Resources.StateReadRepositroy);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            ProgressInfo.Info = Resources.StateReadRepositroy;
            
            // Stays null when no scope radio button is checked or the element picker is cancelled.
            // CopyProperties then writes nothing, yet the form still closes.
            List<EA.Element> elements = null;

            if (rbPackage.Checked)
            {
                elements = Manipulation.GetAllElements(repository.GetTreeSelectedPackage());
            }
            else if (rbProject.Checked)
            {
                 elements = Manipulation.GetAllElements(repository);
            }
            else if (rbOtherElement.Checked)
            {
                SELDAZO.EAAddin.IntegrationArchitect.Plugin.PackageProps.ElementSelection frmElementSel = new ElementSelection(repository, selectedElement);

                if (frmElementSel.ShowDialog() == DialogResult.OK)
                {
                    elements = new List<EA.Element>(frmElementSel.SelectedElements);
                }
                frmElementSel.Dispose();
                
            }
            
            CopyProperties(elements);
            ProgressInfo.Close();
            
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Reads rows by position: 0 author, 1 complexity, 2 Gentype, 3 phase, 4 status, 5
        /// stereotype, 6 version, each taking its value cell SubItems[2]. Row 7 has no value cell
        /// and uses selected instead. Example: with 3 targets and rows 0 and 4 checked, each target
        /// gets the source's author and status, is saved, and progress goes from 0 to 3.
        /// </summary>
        private void CopyProperties(List<EA.Element> elements)
        {
            if (elements != null)
            {
                ProgressInfo.Show(Resources.StateSetProps);
                ProgressInfo.Reset(Resources.StateSetProps, 0, elements.Count);
                foreach (EA.Element element in elements)
                {
                    
                    if (lvProps.Items[0].Checked)
                    {
                        element.Author = lvProps.Items[0].SubItems[2].Text;
                    }
                    if (lvProps.Items[1].Checked)
                    {
                        element.Complexity = lvProps.Items[1].SubItems[2].Text;
                    }
                    if (lvProps.Items[2].Checked)
                    {
                        element.Gentype = lvProps.Items[2].SubItems[2].Text;
                    }

                    if (lvProps.Items[3].Checked)
                    {
                        element.Phase = lvProps.Items[3].SubItems[2].Text;
                    }

                    if (lvProps.Items[4].Checked)
                    {
                        element.Status = lvProps.Items[4].SubItems[2].Text;
                    }

                    if (lvProps.Items[5].Checked)
                    {
                        element.Stereotype = lvProps.Items[5].SubItems[2].Text;
                    }

                    if (lvProps.Items[6].Checked)
                    {
                        element.Version = lvProps.Items[6].SubItems[2].Text;
                    }

                    if (lvProps.Items[7].Checked && !object.Equals(selected,null))
                    {
                        Manipulation.AddTaggedValuesToElement(element, selected);
                    }
                    // Update is called for every target, even when no row is checked, because the
                    // property setters alone don't save to the repository.
                    element.Update();
                    ProgressInfo.Next();
                    // Keeps the progress display responsive during long loops.
                    Application.DoEvents();
                }
            }
            ProgressInfo.Close();
        }

        private void FillPropData()
        {
            // Nothing happens for a null element or one already shown, so checks the user has made
            // stay intact.
            if (!object.Equals(selectedElement, null) && !oldGuid.Equals(selectedElement.ElementGUID))
            {
                grProps.Text = Resources.grProps+" "+selectedElement.Name;
                lvProps.Items.Clear();

                // Each row's own text is empty so the checkbox column carries no label. The
                // property name goes in the second cell and the value in the third.
                ListViewItem item = new ListViewItem();
                item.SubItems.Add(Resources.propAuthor);
                item.SubItems.Add(selectedElement.Author);
                lvProps.Items.Add(item);

                item = new ListViewItem();
                item.SubItems.Add(Resources.propComplexity);
                item.SubItems.Add(selectedElement.Complexity);
                lvProps.Items.Add(item);

                item = new ListViewItem();
                item.SubItems.Add(Resources.propLanguage);
                item.SubItems.Add(selectedElement.Gentype);
                lvProps.Items.Add(item);

                item = new ListViewItem();
                item.SubItems.Add(Resources.propPhase);
                item.SubItems.Add(selectedElement.Phase);
                lvProps.Items.Add(item);

                item = new ListViewItem();
                item.SubItems.Add(Resources.propStatus);
                item.SubItems.Add(selectedElement.Status);
                lvProps.Items.Add(item);

                item = new ListViewItem();
                item.SubItems.Add(Resources.propStereotype);
                item.SubItems.Add(selectedElement.Stereotype);
                lvProps.Items.Add(item);

                item = new ListViewItem();
                item.SubItems.Add(Resources.propVersion);
                item.SubItems.Add(selectedElement.Version);
                lvProps.Items.Add(item);

                // The tagged-values row gets no value cell, because its content comes from the
                // TaggedValues dialog.
                item = new ListViewItem();
                item.SubItems.Add(Resources.propTaggedValues);
                lvProps.Items.Add(item);

                oldGuid = selectedElement.ElementGUID;
            }
        }

        /// <summary>
        /// Checking row 7 enables the context menu and opens the TaggedValues dialog modally. Its
        /// Load handler fills it, and its FormClosing handler stores the choice in selected. Any
        /// other change disables the menu if row 7 is unchecked. Unchecking leaves selected as it
        /// was, but CopyProperties ignores it while the row is unchecked.
        /// </summary>
        private void lvProps_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (! object.Equals(e.Item, null))
            {
                if (e.Item.Index.Equals(7) && e.Item.Checked)
                {
                    conMnuStripe.Enabled = true;
                    formTaggedValues = new SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties.TaggedValues(repository, selectedElement);
                    formTaggedValues.Load += new System.EventHandler(formTaggedValues_Load);
                    formTaggedValues.FormClosing += new System.Windows.Forms.FormClosingEventHandler(formTaggedValues_FormClosing);

                    formTaggedValues.ShowDialog();
                    formTaggedValues.Dispose();
                    return;
                }
                
            }

            if (!object.Equals(lvProps.Items[7], null))
            {
                if (!lvProps.Items[7].Checked)
                {
                    conMnuStripe.Enabled = false;
                }
            }

            
        }

        /// <summary>
        /// Runs on every close of the dialog, whatever closed it, so the list the dialog holds at
        /// that moment becomes the selection.
        /// </summary>
        private void formTaggedValues_FormClosing(object sender, FormClosingEventArgs e)
        {
            selected = formTaggedValues.ListviewItems;
        }

        /// <summary>
        /// Reopens the dialog preset with the earlier selection so it can be edited. If row 7 has
        /// been unchecked meanwhile, the menu is disabled instead.
        /// </summary>
        private void conMnuStripe_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!object.Equals(lvProps.Items[7], null))
            {
                if (lvProps.Items[7].Checked)
                {

                    formTaggedValues = new SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties.TaggedValues(repository, selectedElement);
                    formTaggedValues.ListviewItems = selected;
                    formTaggedValues.FormClosing += new System.Windows.Forms.FormClosingEventHandler(formTaggedValues_FormClosing);
                    formTaggedValues.Load += new System.EventHandler(formTaggedValues_Load);

                    formTaggedValues.ShowDialog();
                    formTaggedValues.Dispose();
                }
                else
                {
                    conMnuStripe.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Works through the formTaggedValues field, which both openers assign before ShowDialog,
        /// so it refers to the dialog being loaded.
        /// </summary>
        private void formTaggedValues_Load(object sender, EventArgs e)
        {
            formTaggedValues.FillPropData();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components owns the context menu strip, which is created with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The package radio button starts checked, so package scope is the default. AcceptButton
        /// and CancelButton map Enter and Escape to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grProps = new System.Windows.Forms.GroupBox();
            this.lvProps = new System.Windows.Forms.ListView();
            this.clhCopy = new System.Windows.Forms.ColumnHeader();
            this.clhProperty = new System.Windows.Forms.ColumnHeader();
            this.clhValue = new System.Windows.Forms.ColumnHeader();
            this.conMnuStripe = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripeEditTaggedValues = new System.Windows.Forms.ToolStripMenuItem();
            this.grto = new System.Windows.Forms.GroupBox();
            this.rbOtherElement = new System.Windows.Forms.RadioButton();
            this.rbProject = new System.Windows.Forms.RadioButton();
            this.rbPackage = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.grProps.SuspendLayout();
            this.conMnuStripe.SuspendLayout();
            this.grto.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(10, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(67, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = Resources.btnOK;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(299, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = Resources.btnCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 273);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(380, 49);
            this.panel1.TabIndex = 4;
            // 
            // grProps
            // 
            this.grProps.Controls.Add(this.lvProps);
            this.grProps.Controls.Add(this.grto);
            this.grProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grProps.Location = new System.Drawing.Point(0, 0);
            this.grProps.Name = "grProps";
            this.grProps.Size = new System.Drawing.Size(380, 273);
            this.grProps.TabIndex = 5;
            this.grProps.TabStop = false;
            this.grProps.Text = "Properties from: ";
            // 
            // lvProps
            // 
            this.lvProps.CheckBoxes = true;
            this.lvProps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clhCopy,
            this.clhProperty,
            this.clhValue});
            this.lvProps.ContextMenuStrip = this.conMnuStripe;
            this.lvProps.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lvProps.Location = new System.Drawing.Point(3, 25);
            this.lvProps.Name = "lvProps";
            this.lvProps.Size = new System.Drawing.Size(374, 196);
            this.lvProps.TabIndex = 5;
            this.lvProps.UseCompatibleStateImageBehavior = false;
            this.lvProps.View = System.Windows.Forms.View.Details;
            this.lvProps.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvProps_ItemChecked);
            // 
            // clhCopy
            // 
            this.clhCopy.Text = Resources.clhCopy;
            this.clhCopy.Width = 40;
            // 
            // clhProperty
            // 
            this.clhProperty.Text = Resources.clhProperty;
            this.clhProperty.Width = 150;
            // 
            // clhValue
            // 
            this.clhValue.Text = Resources.clhValue;
            this.clhValue.Width = 150;
            // 
            // conMnuStripe
            // 
            this.conMnuStripe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripeEditTaggedValues});
            this.conMnuStripe.Name = "conMnuStripe";
            this.conMnuStripe.Size = new System.Drawing.Size(174, 48);
            this.conMnuStripe.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.conMnuStripe_ItemClicked);
            // 
            // toolStripeEditTaggedValues
            // 
            this.toolStripeEditTaggedValues.CheckOnClick = true;
            this.toolStripeEditTaggedValues.Name = "toolStripeEditTaggedValues";
            this.toolStripeEditTaggedValues.Size = new System.Drawing.Size(173, 22);
            this.toolStripeEditTaggedValues.Text = "Edit Tagged values";
            // 
            // grto
            // 
            this.grto.Controls.Add(this.rbOtherElement);
            this.grto.Controls.Add(this.rbProject);
            this.grto.Controls.Add(this.rbPackage);
            this.grto.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grto.Location = new System.Drawing.Point(3, 221);
            this.grto.Name = "grto";
            this.grto.Size = new System.Drawing.Size(374, 49);
            this.grto.TabIndex = 2;
            this.grto.TabStop = false;
            this.grto.Text = "To all Elements in:";
            // 
            // rbOtherElement
            // 
            this.rbOtherElement.AutoSize = true;
            this.rbOtherElement.Location = new System.Drawing.Point(253, 19);
            this.rbOtherElement.Name = "rbOtherElement";
            this.rbOtherElement.Size = new System.Drawing.Size(95, 17);
            this.rbOtherElement.TabIndex = 3;
            this.rbOtherElement.Text = Resources.rbOtherElements;
            this.rbOtherElement.UseVisualStyleBackColor = true;
            // 
            // rbProject
            // 
            this.rbProject.AutoSize = true;
            this.rbProject.Location = new System.Drawing.Point(29, 19);
            this.rbProject.Name = "rbProject";
            this.rbProject.Size = new System.Drawing.Size(77, 17);
            this.rbProject.TabIndex = 2;
            this.rbProject.Text = Resources.rbProject;
            this.rbProject.UseVisualStyleBackColor = true;
            // 
            // rbPackage
            // 
            this.rbPackage.AutoSize = true;
            this.rbPackage.Checked = true;
            this.rbPackage.Location = new System.Drawing.Point(136, 19);
            this.rbPackage.Name = "rbPackage";
            this.rbPackage.Size = new System.Drawing.Size(87, 17);
            this.rbPackage.TabIndex = 0;
            this.rbPackage.TabStop = true;
            this.rbPackage.Text = Resources.rbPackage;
            this.rbPackage.UseVisualStyleBackColor = true;
            // 
            // CopyProps
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 322);
            this.Controls.Add(this.grProps);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CopyProps";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Properties";
            this.Load += new System.EventHandler(this.CopyProps_Load);
            this.panel1.ResumeLayout(false);
            this.grProps.ResumeLayout(false);
            this.conMnuStripe.ResumeLayout(false);
            this.grto.ResumeLayout(false);
            this.grto.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grProps;
        private System.Windows.Forms.ListView lvProps;
        private System.Windows.Forms.ColumnHeader clhCopy;
        private System.Windows.Forms.ColumnHeader clhProperty;
        private System.Windows.Forms.ColumnHeader clhValue;
        private System.Windows.Forms.GroupBox grto;
        private System.Windows.Forms.RadioButton rbOtherElement;
        private System.Windows.Forms.RadioButton rbProject;
        private System.Windows.Forms.RadioButton rbPackage;
        /// <summary>
        /// Attached to lvProps and enabled only while the tagged-values row is checked. Clicking
        /// any of its items reopens that dialog.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip conMnuStripe;
        private System.Windows.Forms.ToolStripMenuItem toolStripeEditTaggedValues;
    }
}
