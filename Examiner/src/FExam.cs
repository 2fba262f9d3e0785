/*
 * Edits an Exam that the caller assigns through the Exam property: its name, its training flag and
 * its topic list. Each list row keeps its Topic in Tag, so field edits write straight into that
 * Topic, and ShowTopic then redraws the row and the total. Adding or removing a topic changes
 * _exam.Topics at once. The name and the training flag are written only in btnOK_Click.
 */
using System;
using System.Windows.Forms;

namespace Examiner
{
    public partial class FExam : Form
    {
        /// <summary>
        /// Must be set before the form loads, because FExam_Load and ShowTotal dereference it.
        /// </summary>
        private Exam _exam;

        public Exam Exam
        {
            get { return _exam; }
            set { _exam = value; }
        }

        public FExam()
        {
            InitializeComponent();
        }

        private Topic SelectedTopic
        {
            // MultiSelect is off, so at most one row is selected; this returns null when no row is
            // selected.
            get { return lvwTopics.SelectedItems.Count > 0 ? (Topic)lvwTopics.SelectedItems[0].Tag : null; }
        }

        private void ShowTotal()
        {
            lblTotal.Text = "Всего вопросов: " + _exam.GetNumberOfQuestions();
        }

        private void ShowTopic(ListViewItem item)
        {
            Topic topic = (Topic)item.Tag;
            item.Text = topic.Text;
            item.SubItems[1].Text = topic.FileName;
            item.SubItems[2].Text = topic.NumberOfQuestions.ToString();
            ShowTotal();
        }

        private ListViewItem AddTopicItem(Topic topic)
        {
            // Three blank cells make SubItems[1] and SubItems[2] exist before ShowTopic fills
            // them.
            ListViewItem item = new ListViewItem(new string[] { "", "", "" });
            item.Tag = topic;
            lvwTopics.Items.Add(item);
            ShowTopic(item);
            return item;
        }

        private void FExam_Load(object sender, EventArgs e)
        {
            txtName.Text = _exam.Text;
            chkTraining.Checked = _exam.Training;
            foreach (Topic topic in _exam.Topics)
            {
                AddTopicItem(topic);
            }
            ShowTotal();
            // Nothing is selected yet, so this call starts the topic editors disabled.
            lvwTopics_SelectedIndexChanged(sender, e);
        }

        private void lvwTopics_SelectedIndexChanged(object sender, EventArgs e)
        {
            Topic topic = SelectedTopic;
            btnRemoveTopic.Enabled = topic != null;
            txtTopicName.Enabled = topic != null;
            btnBrowse.Enabled = topic != null;
            nudNumberOfQuestions.Enabled = topic != null;
            if (topic != null)
            {
                txtTopicName.Text = topic.Text;
                txtFileName.Text = topic.FileName;
                // The setter throws if the count is outside the spinner's range of 0 to 10000. It
                // also fires ValueChanged, which writes the same value back.
                nudNumberOfQuestions.Value = topic.NumberOfQuestions;
            }
        }

        private void btnAddTopic_Click(object sender, EventArgs e)
        {
            Topic topic = new Topic();
            // The number comes from the current count: with two topics the new one is "Тема 3", so
            // names can repeat after a removal.
            topic.Text = "Тема " + (_exam.Topics.Count + 1);
            topic.NumberOfQuestions = 1;
            _exam.Topics.Add(topic);
            // Clearing first leaves the new row as the only selection, and the selection handler
            // then loads its fields.
            lvwTopics.SelectedItems.Clear();
            AddTopicItem(topic).Selected = true;
            txtTopicName.Focus();
        }

        private void btnRemoveTopic_Click(object sender, EventArgs e)
        {
            // The remove button is enabled only while a row is selected, so index 0 exists here.
            ListViewItem item = lvwTopics.SelectedItems[0];
            _exam.Topics.Remove((Topic)item.Tag);
            lvwTopics.Items.Remove(item);
            ShowTotal();
        }

        private void txtTopicName_TextChanged(object sender, EventArgs e)
        {
            // This also fires when a selection loads the text, which then writes the same name
            // back.
            if (SelectedTopic != null)
            {
                SelectedTopic.Text = txtTopicName.Text;
                ShowTopic(lvwTopics.SelectedItems[0]);
            }
        }

        private void nudNumberOfQuestions_ValueChanged(object sender, EventArgs e)
        {
            if (SelectedTopic != null)
            {
                SelectedTopic.NumberOfQuestions = (int)nudNumberOfQuestions.Value;
                ShowTopic(lvwTopics.SelectedItems[0]);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Browse is enabled only while a topic is selected, so SelectedTopic is non-null here.
            openFileDialog1.FileName = SelectedTopic.FileName;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                SelectedTopic.FileName = openFileDialog1.FileName;
                txtFileName.Text = openFileDialog1.FileName;
                ShowTopic(lvwTopics.SelectedItems[0]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _exam.Text = txtName.Text;
            _exam.Training = chkTraining.Checked;
        }
    }
}
