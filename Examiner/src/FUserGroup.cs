/*
 * A dialog for one group name, kept only in its text box.
 */
using System.Windows.Forms;

namespace Examiner
{
    public partial class FUserGroup : Form
    {
        public string GroupName
        {
            get { return txtGroupName.Text; }
            set { txtGroupName.Text = value; }
        }

        public FUserGroup()
        {
            InitializeComponent();
        }
    }
}
