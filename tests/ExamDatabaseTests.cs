/*
 * Checks that ExamDatabase changes reach its file. Each test works in a fresh file under its own
 * temporary folder and judges the result after Reopen, which closes the instance and loads the
 * file into a new one.
 */
using System;
using System.IO;
using Xunit;

namespace Examiner.Tests
{
    public class ExamDatabaseTests
    {
        private readonly string _fileName = Path.Combine(TestData.NewFolder(), "exams.xdb");

        private ExamDatabase Reopen(ExamDatabase db)
        {
            db.Close();
            ExamDatabase reopened = new ExamDatabase();
            reopened.Open(_fileName);
            return reopened;
        }

        [Fact]
        public void CreateDataBaseEmptiesAnExistingFile()
        {
            ExamDatabase db = new ExamDatabase();
            ExamDatabase.CreateDataBase(_fileName, db);
            TestData.AddGroup(db, "old");
            db.Close();

            // A second CreateDataBase on the same path must drop the old group both in memory and
            // in the reopened file.
            db = new ExamDatabase();
            ExamDatabase.CreateDataBase(_fileName, db);
            Assert.Empty(db.GetUserGroups());
            db = Reopen(db);
            Assert.Empty(db.GetUserGroups());
            db.Close();
        }

        [Fact]
        public void UsersAndGroupsAddedAndRemovedAreInTheFile()
        {
            ExamDatabase db = new ExamDatabase();
            ExamDatabase.CreateDataBase(_fileName, db);
            UserGroup first = TestData.AddGroup(db, "first");
            UserGroup second = TestData.AddGroup(db, "second");
            User kept = TestData.AddUser(db, first, "kept", "");
            User removed = TestData.AddUser(db, first, "removed", "");
            TestData.AddUser(db, second, "other", "");
            db.Users.Remove(removed);
            db.Groups.Remove(second);

            db = Reopen(db);

            Assert.Equal("first", Assert.Single(db.GetUserGroups()).Text);
            // User "other" is still listed after its group was removed from Groups, so removing a
            // group leaves its users; only "removed" is gone.
            Assert.Equal(new string[] { "kept", "other" }, Array.ConvertAll(new System.Collections.Generic.List<User>(db.GetUsers()).ToArray(), u => u.Text));
            Assert.Equal("kept", Assert.Single(db.GetUsers(first.Guid)).Text);
            db.Close();
        }
    }
}
