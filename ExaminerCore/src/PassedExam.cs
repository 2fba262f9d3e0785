/*
 * One exam attempt by a user. It holds the exam, the issued and later the submitted test, the
 * correct answer Guids, the topic each question came from and a score per topic. TimeBegun is
 * fixed when the object is constructed.
 */
using System;
using System.Collections.Generic;

namespace Examiner
{
    [Serializable]
    public class PassedExam : GuidItem
    {
        private Exam _exam;

        private ExamTest _examTest;

        private List<Guid> _examTestRightAnswers;

        private Dictionary<Guid, Topic> _questionTopics;

        /// <summary>
        /// Holds doubles because a question can earn half a point.
        /// </summary>
        private Dictionary<Topic, double> _numberOfRightAnswers;

        private DateTime _timeBegun;

        private DateTime _timeEnded;

        public DateTime TimeBegun
        {
            get { return _timeBegun; }
        }

        public DateTime TimeEnded
        {
            get { return _timeEnded; }
        }

        public ExamTest ExamTest
        {
            get { return _examTest; }
            // Every assignment restamps TimeEnded, both when the test is issued and when the
            // submission replaces it.
            set { _examTest = value; _timeEnded = DateTime.Now; }
        }

        public Exam Exam
        {
            get { return _exam; }
            set { _exam = value; }
        }

        public Dictionary<Guid, Topic> QuestionTopics
        {
            get { return _questionTopics; }
        }

        public Dictionary<Topic, double> NumberOfRightAnswers
        {
            get { return _numberOfRightAnswers; }
        }

        public List<Guid> ExamTestRightAnswers
        {
            get { return _examTestRightAnswers; }
            set { _examTestRightAnswers = value; }
        }

        public PassedExam()
        {
            _questionTopics = new Dictionary<Guid, Topic>();
            _numberOfRightAnswers = new Dictionary<Topic, double>();
            _timeBegun = System.DateTime.Now;
        }
    }
}
