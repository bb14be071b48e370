/*
 * Shows a modal error or warning dialog with a collapsible detail pane. The static Show builds the
 * form, picks the icon, fills caption, message and detail, blocks in ShowDialog, then disposes the
 * form and returns its result. The Detail button opens or closes the lower pane and grows or
 * shrinks the window to match.
 */
using System;
using System.Windows.Forms;

namespace SELDAZO.UserInfo
{
    internal partial class fErrorMessage : Form
    {

        public fErrorMessage()
        {
            InitializeComponent();
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {

            if (splitter.Panel2Collapsed)
            {
                splitter.Panel2Collapsed = false;
                this.Height += 200;
            }
            else
            {
                // Read before collapsing, so the window shrinks by the pane's current height,
                // which can differ from the 200 added if the user resized.
                int h = splitter.Panel2.Height;
                splitter.Panel2Collapsed = true;
                this.Height -= h;
            }
        }

        private void fErrorMessage_Load(object sender, EventArgs e)
        {
            // Resource texts replace the designer's button labels once the form loads.
            btnDetail.Text = Resource.btnDetailClosed;
            btnOK.Text = Resource.btnOK;
        }

        public static DialogResult Show(string caption, string error, string detail, bool warning)
        {
            fErrorMessage fError = new fErrorMessage();
            fError.picError.Image = Resource.error;
            if (warning) fError.picError.Image = Resource.warning;
            fError.Text = caption;
            fError.textError.Text = error;
            fError.textDetail.Text = detail;
            DialogResult result = fError.ShowDialog();
            fError.Dispose();
            return result;
        }
    }
}
