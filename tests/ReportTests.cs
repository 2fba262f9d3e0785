/*
 * Checks the exam report query of ExamDatabase. In the fixture, User A of Group A has finished
 * exam A and User B of Group B has finished exam B, both today with an unanswered one-question
 * test. User C has only begun exam A. GetExamResults takes lists of groups and exams, an operator
 * number and a date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Examiner.Tests
{
    public class ReportTests : IDisposable
    {
        private readonly ExamDatabase _db = new ExamDatabase();
        private readonly UserGroup _groupA;
        private readonly User _userA;
        private readonly Exam _examB;

        public ReportTests()
        {
            string folder = TestData.NewFolder();
            string questionFile = Path.Combine(folder, "topic.xml");
            Question.WriteToFile(questionFile, new List<Question>(new Question[] { TestData.MakeQuestion("q", true, false) }));
            Exam examA = TestData.MakeExam("A", false, TestData.MakeTopic(questionFile, 1));
            _examB = TestData.MakeExam("B", false, TestData.MakeTopic(questionFile, 1));

            ExamDatabase.CreateDataBase(Path.Combine(folder, "exams.xdb"), _db);
            _groupA = TestData.AddGroup(_db, "Group A", examA);
            UserGroup groupB = TestData.AddGroup(_db, "Group B", _examB);
            _userA = TestData.AddUser(_db, _groupA, "User A", "");
            User userB = TestData.AddUser(_db, groupB, "User B", "");

            ExamServer.ExamDatabase = _db;
            ExamServer server = new ExamServer();
            TestData.TakeExam(server, _userA, examA);
            TestData.TakeExam(server, userB, _examB);
            // User C has begun exam A and not finished it: that is no result yet.
            Assert.NotNull(server.beginExamTest(TestData.AddUser(_db, _groupA, "User C", "").Guid, examA.Guid, ""));
        }

        public void Dispose()
        {
            _db.Close();
        }

        private int CountResults(IList groups, IList exams, int dateOperator, DateTime date)
        {
            return _db.GetExamResults(groups, exams, dateOperator, date).Count;
        }

        [Fact]
        public void ReportFiltersByGroupExamAndDate()
        {
            ArrayList none = new ArrayList();
            DateTime today = DateTime.Today;

            // Empty lists set no filter, and operator 0 ignores the date, since a date five days
            // ahead still finds both results; User C's unfinished exam is not counted.
            Assert.Equal(2, CountResults(none, none, 0, today.AddDays(5)));

            IList<PassedExam> ofGroupA = _db.GetExamResults(new ArrayList(new object[] { _groupA }), none, 0, today);
            Assert.Equal("A", Assert.Single(ofGroupA).Exam.Text);
            IList<PassedExam> ofExamB = _db.GetExamResults(none, new ArrayList(new object[] { _examB }), 0, today);
            Assert.Equal("B", Assert.Single(ofExamB).Exam.Text);

            // Both results were taken today: operator 1 finds them for today but not yesterday,
            // and operators 2 and 3 find them for today but not tomorrow.
            Assert.Equal(2, CountResults(none, none, 1, today));
            Assert.Equal(0, CountResults(none, none, 1, today.AddDays(-1)));
            Assert.Equal(2, CountResults(none, none, 2, today));
            Assert.Equal(0, CountResults(none, none, 2, today.AddDays(1)));
            Assert.Equal(2, CountResults(none, none, 3, today));
            Assert.Equal(0, CountResults(none, none, 3, today.AddDays(1)));
        }

        [Fact]
        public void PassedExamLeadsBackToItsUser()
        {
            PassedExam passed = Assert.Single(_userA.PassedExams.Values);

            // The very User object kept in the database comes back, not a copy.
            Assert.Same(_userA, _db.GetUserOfPassedExam(passed.Guid));
            // An unknown Guid yields a user with empty Text, not null.
            Assert.Equal("", _db.GetUserOfPassedExam(Guid.NewGuid()).Text);
        }
    }
}
