/*
 * Password options dialog; callers read its public controls directly.
 */
using System.Windows.Forms;

namespace Examiner
{
    public partial class FCreatePasswords : Form
    {
        public FCreatePasswords()
        {
            InitializeComponent();
        }
    }
}
