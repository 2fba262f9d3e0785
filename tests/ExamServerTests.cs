/*
 * Runs whole examinations against ExamServer, both as a plain object and through a TCP remoting
 * channel. The constructor writes a three-question file and makes an exam that asks all three and
 * a training exam that asks one. It stores a group holding the exam and a user with password
 * secret who holds the training. The database is committed and put in the static
 * ExamServer.ExamDatabase, which the servers below read. xUnit builds a new fixture for each test,
 * and Dispose closes its database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Xunit;

namespace Examiner.Tests
{
    public class ExamServerTests : IDisposable
    {
        private readonly string _fileName;
        private readonly ExamDatabase _db = new ExamDatabase();
        /// <summary>
        /// In each question true marks a right answer: single has one of two, double has two of
        /// three and trap has one of two.
        /// </summary>
        private readonly Question _single = TestData.MakeQuestion("single", true, false);
        private readonly Question _double = TestData.MakeQuestion("double", true, true, false);
        private readonly Question _trap = TestData.MakeQuestion("trap", true, false);
        private readonly Exam _exam;
        private readonly Exam _training;
        private readonly UserGroup _group;
        private readonly User _user;

        public ExamServerTests()
        {
            string folder = TestData.NewFolder();
            string questionFile = Path.Combine(folder, "topic.xml");
            Question.WriteToFile(questionFile, new List<Question>(new Question[] { _single, _double, _trap }));
            _exam = TestData.MakeExam("Exam", false, TestData.MakeTopic(questionFile, 3));
            _training = TestData.MakeExam("Training", true, TestData.MakeTopic(questionFile, 1));

            _fileName = Path.Combine(folder, "exams.xdb");
            ExamDatabase.CreateDataBase(_fileName, _db);
            _group = TestData.AddGroup(_db, "Group", _exam);
            _user = TestData.AddUser(_db, _group, "User", "secret");
            _user.PendingExams.Add(_training.Guid, _training);
            _db.Commit();
            ExamServer.ExamDatabase = _db;
        }

        public void Dispose()
        {
            _db.Close();
        }

        [Fact]
        public void ExamineeTakesAnExamThatIsScoredPerQuestionAndKept()
        {
            ExamServer server = new ExamServer();

            GuidItem[] groups = server.getUserGroupList();
            Assert.Equal("Group", Assert.Single(groups).Text);
            GuidItem[] users = server.getUserList(groups[0].Guid);
            Assert.Equal("User", Assert.Single(users).Text);
            GuidItem[] pending = server.getPendingExamList(_group.Guid, _user.Guid);
            // The pending list holds the group's exam first and then the user's own training.
            Assert.Equal(new string[] { "Exam", "Training" }, Array.ConvertAll(pending, delegate(GuidItem e) { return e.Text; }));

            Assert.Null(server.beginExamTest(_user.Guid, _exam.Guid, "wrong"));
            ExamTest test = server.beginExamTest(_user.Guid, _exam.Guid, "secret");
            Assert.Equal(3, test.Questions.Count);
            // An issued test shows no answer as right, so its IsRight flags can carry the
            // examinee's choices, which Mark sets.
            Assert.Empty(test.GetRightAnswers());

            TestData.Mark(test, _single, 0);
            TestData.Mark(test, _double, 1);
            TestData.Mark(test, _trap, 0);
            TestData.Mark(test, _trap, 1);
            Assert.Null(server.RegisterTestResults(_user.Guid, test));

            _db.Close();
            ExamDatabase reopened = new ExamDatabase();
            reopened.Open(_fileName);
            PassedExam passed = Assert.Single(reopened.GetUser(_user.Guid).PassedExams.Values);
            Assert.Equal("Exam", passed.Exam.Text);
            // The marks fit the expected 1.5 as 1 for single, 0.5 for double with one of its two
            // right answers chosen, and 0 for trap, where a wrong answer was chosen too.
            Assert.Equal(1.5, passed.NumberOfRightAnswers[passed.Exam.Topics[0]]);
            reopened.Close();
        }

        [Fact]
        public void TrainingExamReturnsTheRightAnswers()
        {
            ExamServer server = new ExamServer();
            ExamTest test = server.beginExamTest(_user.Guid, _training.Guid, "secret");
            Question asked = Assert.Single(test.Questions.Values);

            // A training exam returns the Guids of the asked question's right answers, in answer
            // order, though nothing was marked.
            List<Guid> rightAnswers = server.RegisterTestResults(_user.Guid, test);

            Question original = Array.Find(new Question[] { _single, _double, _trap }, q => q.Guid == asked.Guid);
            Assert.Equal(original.Answers.FindAll(a => a.IsRight).ConvertAll(a => a.Guid), rightAnswers);
            // The pending list drops from two entries to one after the training.
            Assert.Single(server.getPendingExamList(_group.Guid, _user.Guid));
        }

        [Fact]
        public void ClientTakesAnExamThroughTheRemotingServer()
        {
            // The server listens on fixed port 8085, and the type is looked up by name in the
            // ExaminerCore assembly; Singleton mode gives the proxy one server object behind that
            // URL.
            TcpChannel channel = new TcpChannel(8085);
            ChannelServices.RegisterChannel(channel, false);
            RemotingConfiguration.RegisterWellKnownServiceType(
                Type.GetType("Examiner.ExamServer, ExaminerCore"), "Examiner", WellKnownObjectMode.Singleton);
            ExamServer proxy = (ExamServer)Activator.GetObject(typeof(ExamServer), "tcp://localhost:8085/Examiner");

            Assert.Equal(_group.Guid, Assert.Single(proxy.getUserGroupList()).Guid);
            ExamTest test = proxy.beginExamTest(_user.Guid, _exam.Guid, "secret");
            TestData.Mark(test, _single, 0);
            TestData.Mark(test, _double, 0);
            TestData.Mark(test, _double, 1);
            Assert.Null(proxy.RegisterTestResults(_user.Guid, test));

            PassedExam passed = Assert.Single(_db.GetUser(_user.Guid).PassedExams.Values);
            // Both right answers of double and the right one of single, with trap left blank, are
            // expected to give 2.
            Assert.Equal(2, passed.NumberOfRightAnswers[_exam.Topics[0]]);
            ChannelServices.UnregisterChannel(channel);
        }
    }
}
