using System;
using System.Windows.Forms;

namespace SELDAZO.UserInfo
{
    /// <summary>
    /// Asks for one line of text: a label, a text box preset with the current text, OK and Cancel.
    /// </summary>
    internal partial class fInputBox : Form
    {
        public fInputBox()
        {
            InitializeComponent();
        }

        private void fInputBox_Load(object sender, EventArgs e)
        {
            btnOK.Text = Resource.btnOK;
            btnCancel.Text = Resource.btnCancel;
        }

        public static DialogResult Show(string caption, string label, ref string text)
        {
            return Show(caption, label, ref text, '\0');
        }

        /// <summary>
        /// OK hands the typed text back through text; Cancel leaves text as it was.
        /// </summary>
        public static DialogResult Show(string caption, string label, ref string text, char passwordchar)
        {
            using (fInputBox fInput = new fInputBox())
            {
                fInput.Text = caption;
                fInput.labInput.Text = label;
                fInput.textInput.Text = text;
                fInput.textInput.PasswordChar = passwordchar;
                DialogResult result = fInput.ShowDialog();
                if (result.Equals(DialogResult.OK))
                {
                    text = fInput.textInput.Text;
                }
                return result;
            }
        }
    }
}
