/*
 * Dialog that collects options for printing paper tests: how many copies (the spinner allows 1 to
 * 1000), whether to make an answer list, and an optional folder to save them to. The caller reads
 * the four properties after the dialog closes, and each one reads the control's current state.
 * Ticking the save box turns on the folder box and the browse button.
 */
using System;
using System.Windows.Forms;

namespace Examiner
{
    public partial class FCreatePaperTests : Form
    {
        public int NumberOfTestCopies
        {
            get { return (int)nudNumberOfTestCopies.Value; }
        }

        public bool CreateRightAnswerList
        {
            get { return chkCreateRightAnswerList.Checked; }
        }

        public bool SaveTests
        {
            get { return chkSaveTests.Checked; }
        }

        public string FolderToSaveTests
        {
            get { return txtFolderToSaveTests.Text; }
        }

        public FCreatePaperTests()
        {
            InitializeComponent();
        }

        private void chkSaveTests_CheckedChanged(object sender, EventArgs e)
        {
            txtFolderToSaveTests.Enabled = chkSaveTests.Checked;
            btnBrowse.Enabled = chkSaveTests.Checked;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The folder dialog opens at the typed path, and on Cancel the typed text stays as it
            // was.
            folderBrowserDialog1.SelectedPath = txtFolderToSaveTests.Text;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtFolderToSaveTests.Text = folderBrowserDialog1.SelectedPath;
            }
        }
    }
}
