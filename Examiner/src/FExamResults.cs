/*
 * Shows the results of one passed exam. The caller sets User, UserGroup and ExamResults before the
 * form loads. The Load handler then fills the labels and lists each topic's score, followed by an
 * overall percentage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Examiner
{
    public partial class FExamResults : Form
    {
        private PassedExam _examResults;

        private User _user;

        private UserGroup _userGroup;

        public PassedExam ExamResults
        {
            get { return _examResults; }
            set { _examResults = value; }
        }

        public User User
        {
            get { return _user; }
            set { _user = value; }
        }

        public UserGroup UserGroup
        {
            get { return _userGroup; }
            set { _userGroup = value; }
        }

        public FExamResults()
        {
            InitializeComponent();
        }

        private void FExamResults_Load(object sender, EventArgs e)
        {
            lblUser.Text = _user.Text;
            lblUserGroup.Text = _userGroup.Text;
            lblExam.Text = _examResults.Exam.Text;
            // The date comes only from TimeEnded, so the time span on the next line may start on
            // an earlier day.
            lblDate.Text = _examResults.TimeEnded.ToShortDateString();
            lblTime.Text = _examResults.TimeBegun.ToShortTimeString() + " - " +
                _examResults.TimeEnded.ToShortTimeString();

            int questionsCount = 0;
            // A double, because the per-topic values in NumberOfRightAnswers are doubles.
            double rightAnswers = 0;

            foreach (KeyValuePair<Topic, double> topicResult in _examResults.NumberOfRightAnswers)
            {
                ListViewItem item = new ListViewItem(topicResult.Key.Text);
                item.SubItems.Add(topicResult.Key.NumberOfQuestions.ToString());
                item.SubItems.Add(topicResult.Value.ToString());
                // The share for this topic is right answers divided by its question count: 3 right
                // out of 4 gives 0.75, which {0:P} formats as a per-cent in the current culture.
                item.SubItems.Add(string.Format("{0:P}", topicResult.Value / topicResult.Key.NumberOfQuestions));
                lvwTopics.Items.Add(item);

                questionsCount += topicResult.Key.NumberOfQuestions;
                rightAnswers += topicResult.Value;
            }
            // Weighted by question count rather than averaged per topic: topics at 3/4 and 1/1
            // give 4/5 = 80%, not 87.5%.
            lblTotal.Text = string.Format("{0:P}", rightAnswers / questionsCount);
        }
    }
}
