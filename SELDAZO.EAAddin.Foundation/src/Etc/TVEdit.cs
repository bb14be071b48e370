using System.Windows.Forms;
using SELDAZO.EAAddin.Foundation.Data;
using SELDAZO.EAAddin.Foundation.Properties;
using SELDAZO.UserInfo;

namespace SELDAZO.EAAddin.Foundation.Etc
{
    /// <summary>
    /// Edits a tagged value of the element selected in the project tree.
    /// </summary>
    public class TVEdit
    {
        /// <summary>
        /// Asks for the tagged value's name, then for its value, preset with the current one, and
        /// saves it. Without a selected element it says so; Cancel changes nothing.
        /// </summary>
        public static void SetTV(EA.Repository repository)
        {
            EA.Element element = Manipulation.GetTreeSelectedElement(repository);
            if (object.Equals(element, null))
            {
                Messages.Message(Resources.msgNoElementSelected, Resources.TVEditCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string name = string.Empty;
            if (Messages.InputBox(Resources.TVEditCaption, Resources.TVEditName, ref name).Equals(DialogResult.OK))
            {
                string value = Manipulation.GetTaggedValue(element.TaggedValues, name, string.Empty);
                if (Messages.InputBox(Resources.TVEditCaption, Resources.TVEditValue, ref value).Equals(DialogResult.OK))
                {
                    Manipulation.SetTaggedValue(element.TaggedValues, name, value);
                }
            }
        }
    }
}
