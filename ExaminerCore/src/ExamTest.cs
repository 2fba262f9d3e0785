/*
 * A drawn test: its questions keyed by Guid, plus helpers the server uses to pull out the correct
 * answers, hide them and shuffle each question's answers before the test reaches an examinee.
 */
using System.Collections.Generic;

namespace Examiner
{
    [System.Serializable]
    public class ExamTest : GuidItem
    {
        private Dictionary<System.Guid, Question> _questions = new Dictionary<System.Guid, Question>();

        public Dictionary<System.Guid, Question> Questions
        {
            get { return _questions; }
        }

        /// <summary>
        /// Gathers the Guids of every answer flagged right across all questions. It must run before
        /// ClearRightAnswers, which wipes the flags it reads.
        /// </summary>
        public List<System.Guid> GetRightAnswers()
        {
            List<System.Guid> ret = new List<System.Guid>();
            foreach (Question question in _questions.Values)
            {
                foreach (Answer answer in question.Answers)
                {
                    if (answer.IsRight)
                    {
                        ret.Add(answer.Guid);
                    }
                }
            }
            return ret;
        }

        public void ClearRightAnswers()
        {
            foreach (Question question in _questions.Values)
            {
                foreach (Answer answer in question.Answers)
                {
                    answer.IsRight = false;
                }
            }
        }

        /// <summary>
        /// Empties each answer list and refills it by drawing random positions from a copy, which
        /// gives the same answers in random order.
        /// </summary>
        public void ShuffleAnswers()
        {
            System.Random rnd = new System.Random();
            foreach (Question question in _questions.Values)
            {
                List<Answer> answers = new List<Answer>(question.Answers);
                question.Answers.Clear();
                while (answers.Count > 0)
                {
                    int index = rnd.Next(answers.Count);
                    question.Answers.Add(answers[index]);
                    answers.Remove(answers[index]);
                }
            }
        }
    }
}
