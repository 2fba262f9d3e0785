/*
 * A dialog that edits a user's name and password. The properties read and write the text boxes
 * directly, so values exist only in the controls.
 */
using System.Windows.Forms;

namespace Examiner
{
    public partial class FUser : Form
    {
        public string UserName
        {
            get { return txtUserName.Text; }
            set { txtUserName.Text = value; }
        }

        public string UserPassword
        {
            get { return txtUserPassword.Text; }
            set { txtUserPassword.Text = value; }
        }

        public FUser()
        {
            InitializeComponent();
        }
    }
}
