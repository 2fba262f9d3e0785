/*
 * Shared helpers that build questions, exams, topics, groups and users for the tests and take an
 * exam through ExamServer. Groups and users are only added to the database's lists, so callers
 * commit or close it themselves. Parallel runs are turned off for the assembly, since tests share
 * the static ExamServer.ExamDatabase and a fixed TCP port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Examiner;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Examiner.Tests
{
    // Builds question files, exams and examinees the way the administrator program does.
    internal static class TestData
    {
        public static string NewFolder()
        {
            // A new Guid per call gives each caller its own empty folder under the system temp
            // path.
            string folder = Path.Combine(Path.GetTempPath(), "examiner-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static Question MakeQuestion(string text, params bool[] rightAnswers)
        {
            Question question = new Question();
            question.Text = text;
            // One answer per flag, in order, with text like "q answer 0"; true marks it right.
            for (int i = 0; i < rightAnswers.Length; i++)
            {
                Answer answer = new Answer();
                answer.Text = text + " answer " + i;
                answer.IsRight = rightAnswers[i];
                question.Answers.Add(answer);
            }
            return question;
        }

        public static Exam MakeExam(string name, bool training, params Topic[] topics)
        {
            Exam exam = new Exam();
            exam.Text = name;
            exam.Training = training;
            exam.Topics.AddRange(topics);
            return exam;
        }

        public static Topic MakeTopic(string fileName, int numberOfQuestions)
        {
            Topic topic = new Topic();
            topic.Text = Path.GetFileNameWithoutExtension(fileName);
            topic.FileName = fileName;
            topic.NumberOfQuestions = numberOfQuestions;
            return topic;
        }

        public static UserGroup AddGroup(ExamDatabase db, string name, params Exam[] exams)
        {
            UserGroup group = new UserGroup();
            group.Text = name;
            foreach (Exam exam in exams)
            {
                // Exams are keyed by their Guid in the group's PendingExams.
                group.PendingExams.Add(exam.Guid, exam);
            }
            db.Groups.Add(group);
            return group;
        }

        public static User AddUser(ExamDatabase db, UserGroup group, string name, string password)
        {
            User user = new User();
            user.Text = name;
            user.Password = password;
            // The link is set both ways: the user holds its group's Guid and the group lists the
            // user's Guid.
            user.GroupGuid = group.Guid;
            group.Users.Add(user.Guid);
            db.Users.Add(user);
            return user;
        }

        // Marks as chosen, in a test that the server issued, the answer with the Guid of the given one.
        public static void Mark(ExamTest test, Question question, int answerIndex)
        {
            Guid answerGuid = question.Answers[answerIndex].Guid;
            // Find yields null if the issued question has no answer with that Guid, and this line
            // then throws NullReferenceException.
            test.Questions[question.Guid].Answers.Find(delegate(Answer a) { return a.Guid == answerGuid; }).IsRight = true;
        }

        public static List<Guid> TakeExam(ExamServer server, User user, Exam exam)
        {
            // The exam is begun with the user's stored password and registered with no answer
            // marked.
            ExamTest test = server.beginExamTest(user.Guid, exam.Guid, user.Password);
            return server.RegisterTestResults(user.Guid, test);
        }
    }
}
