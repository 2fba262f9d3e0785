/*
 * An exam definition: a Training flag and a list of topics, each naming a question file and how
 * many questions to draw from it. GetExamTest builds a random test from those files. Assign makes
 * an independent copy, and GetNumberOfQuestions sums the requested counts.
 */
using System.Collections.Generic;

namespace Examiner
{
    [System.Serializable]
    public class Exam : GuidItem
    {

        private List<Topic> _topics = new List<Topic>();

        private bool _training;

        public List<Topic> Topics
        {
            get { return _topics; }
        }

        public bool Training
        {
            get { return _training; }
            set { _training = value; }
        }
                
        /// <summary>
        /// Copies the identity, text and flag and clones each topic, so the copy keeps the same
        /// Guid but shares no Topic objects with the source.
        /// </summary>
        public void Assign(Exam exam)
        {
            _guid = exam._guid;
            _text = exam._text;
            _training = exam._training;

            _topics.Clear();
            foreach (Topic topic in exam._topics)
            {
                Topic exTopic = new Topic();
                exTopic.Assign(topic);
                _topics.Add(exTopic);
            }
        }

        public ExamTest GetExamTest()
        {
            ExamTest test = new ExamTest();
            foreach (Topic topic in Topics)
            {
                try
                {
                    List<Question> questions = Question.ReadFromFile(topic.FileName);
                    for (int i = 0; i < topic.NumberOfQuestions; i++)
                    {
                        // Picks a random position and walks to it, and removing the chosen
                        // question keeps it from being drawn twice. Once the list is empty,
                        // Next(0) gives 0, the loop adds nothing, and the test holds fewer
                        // questions than requested.
                        int index = _rnd.Next(questions.Count);
                        foreach (Question question in questions)
                        {
                            if (index == 0)
                            {
                                test.Questions.Add(question.Guid, question);
                                questions.Remove(question);
                                break;
                            }
                            else
                            {
                                index--;
                            }
                        }
                    }
                }
                catch
                {
                    // An unreadable file, a malformed question, or a question Guid repeated across
                    // topics (Dictionary.Add throws) abandons the whole test.
                    return null;
                }
            }
            return test;
        }

        /// <summary>
        /// This is the requested total, which can exceed the number of questions GetExamTest
        /// actually draws.
        /// </summary>
        public int GetNumberOfQuestions()
        {
            int res = 0;
            foreach (Topic topic in Topics)
            {
                res += topic.NumberOfQuestions;
            }
            return res;
        }

        private static System.Random _rnd = new System.Random();
    }
}
