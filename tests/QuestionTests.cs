/*
 * Checks the question file round trip and how an exam draws its questions from topic files, all
 * inside a per-instance temporary folder that WriteQuestions fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Examiner.Tests
{
    public class QuestionTests
    {
        private readonly string _folder = TestData.NewFolder();

        private string WriteQuestions(string name, params Question[] questions)
        {
            string fileName = Path.Combine(_folder, name);
            Question.WriteToFile(fileName, new List<Question>(questions));
            return fileName;
        }

        [Fact]
        public void QuestionFileKeepsLongTextsAndLeavesOutQuestionsWithoutRightAnswer()
        {
            // A text of more than 40000 characters must come back whole, ending in " end".
            Question longQuestion = TestData.MakeQuestion(new string('x', 40000) + " end", false, true);
            string fileName = WriteQuestions("topic.xml", longQuestion, TestData.MakeQuestion("no right answer", false, false));

            // Of the two questions written, only the long one is read back, since the other has no
            // right answer.
            Question read = Assert.Single(Question.ReadFromFile(fileName));

            Assert.Equal(longQuestion.Guid, read.Guid);
            Assert.Equal(longQuestion.Text, read.Text);
            Assert.Equal(new bool[] { false, true }, read.Answers.ConvertAll(a => a.IsRight).ToArray());
            Assert.Equal(longQuestion.Answers[1].Guid, read.Answers[1].Guid);
        }

        [Fact]
        public void ExamTestTakesEachTopicsNumberOfDistinctQuestions()
        {
            string first = WriteQuestions("first.xml", TestData.MakeQuestion("1", true), TestData.MakeQuestion("2", true), TestData.MakeQuestion("3", true));
            string second = WriteQuestions("second.xml", TestData.MakeQuestion("4", true), TestData.MakeQuestion("5", true));
            // Two questions from the three-question file and two from the two-question file make 4
            // in the test, and GetNumberOfQuestions gives the same sum 2 + 2.
            Exam exam = TestData.MakeExam("exam", false, TestData.MakeTopic(first, 2), TestData.MakeTopic(second, 2));

            ExamTest test = exam.GetExamTest();

            Assert.Equal(4, test.Questions.Count);
            Assert.Equal(4, exam.GetNumberOfQuestions());
        }

        [Fact]
        public void ExamTestCanAskEveryQuestionOfAFile()
        {
            string fileName = WriteQuestions("topic.xml", TestData.MakeQuestion("1", true), TestData.MakeQuestion("2", true));
            Exam exam = TestData.MakeExam("exam", false, TestData.MakeTopic(fileName, 1));

            HashSet<Guid> asked = new HashSet<Guid>();
            // Each test asks one of the two questions; if the draw were even, missing one of them
            // in all 64 tries would have a chance of 2 × 2⁻⁶⁴, about 1 in 9 × 10¹⁸.
            for (int i = 0; i < 64; i++)
            {
                asked.UnionWith(exam.GetExamTest().Questions.Keys);
            }

            Assert.Equal(2, asked.Count);
        }

        [Fact]
        public void ExamTestIsNullWhenAQuestionFileIsMissing()
        {
            Exam exam = TestData.MakeExam("exam", false, TestData.MakeTopic(Path.Combine(_folder, "missing.xml"), 1));

            // A missing question file yields null rather than an exception.
            Assert.Null(exam.GetExamTest());
        }
    }
}
