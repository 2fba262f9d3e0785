/*
 * Wraps a db4o object container that stores users, groups, exams and their results in one file.
 * Open must run before any other member, because the query, save and delete methods all go through
 * the container it creates. CreateDataBase starts a fresh file and leaves it open. Queries are
 * db4o native queries, in which a delegate decides which stored objects of a type are returned.
 * GetExamResults also runs a user query for each candidate result.
 */
using System;
using System.Collections.Generic;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;

namespace Examiner
{
    public class ExamDatabase
    {
        /// <summary>
        /// Null until Open runs. Close checks for null, but Commit, Save, Delete and the queries
        /// use the field directly.
        /// </summary>
        private IObjectContainer _objectContainer = null;

        private StoredItems<User> _users;

        private StoredItems<UserGroup> _groups;

        public StoredItems<User> Users
        {
            get { return _users; }
        }

        public StoredItems<UserGroup> Groups
        {
            get { return _groups; }
        }

        public ExamDatabase()
        {
            _users = new StoredItems<User>(this);
            _groups = new StoredItems<UserGroup>(this);
        }

        /// <summary>
        /// Deletes any existing file (File.Delete does not throw when the file is missing), opens
        /// an empty one and commits it, so the caller is left with an open database.
        /// </summary>
        public static void CreateDataBase(String fileName, ExamDatabase examDatabase)
        {
            System.IO.File.Delete(fileName);
            examDatabase.Open(fileName);
            examDatabase.Commit();
        }

        public void Open(String fileName)
        {
            // The cascade settings make storing, activation and Delete follow references into
            // nested objects. Saving a User therefore also writes its PassedExam, ExamTest,
            // questions, answers and the collections that hold them. These settings go through the
            // global Db4oFactory configuration and must precede OpenFile, which uses the
            // configuration in effect when the file is opened.
            Db4oFactory.Configure().ObjectClass(typeof(Examinee)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Examinee)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Examinee)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, PassedExam>)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, PassedExam>)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, PassedExam>)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, Exam>)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, Exam>)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, Exam>)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(UserGroup)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(UserGroup)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(UserGroup)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, User>)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, User>)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, User>)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(User)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(User)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(User)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(Exam)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Exam)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Exam)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(List<Topic>)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(List<Topic>)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(List<Topic>)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(ExamTest)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(ExamTest)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(ExamTest)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, Question>)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, Question>)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, Question>)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(PassedExam)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(PassedExam)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(PassedExam)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(List<System.Guid>)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(List<System.Guid>)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(List<System.Guid>)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, Topic>)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, Topic>)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<System.Guid, Topic>)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<Topic, int>)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<Topic, int>)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Dictionary<Topic, int>)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(Question)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Question)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(Question)).CascadeOnDelete(true);

            Db4oFactory.Configure().ObjectClass(typeof(List<Answer>)).CascadeOnUpdate(true);
            Db4oFactory.Configure().ObjectClass(typeof(List<Answer>)).CascadeOnActivate(true);
            Db4oFactory.Configure().ObjectClass(typeof(List<Answer>)).CascadeOnDelete(true);

            // Lets db4o upgrade a file written in an older db4o file format when it is opened.
            Db4oFactory.Configure().AllowVersionUpdates(true);
   
            _objectContainer = Db4oFactory.OpenFile(fileName);
        }

        public void Close()
        {
            if (_objectContainer != null)
            {
                _objectContainer.Close();
            }
        }

        /// <summary>
        /// Makes all pending Set and Delete calls durable in one transaction.
        /// </summary>
        public void Commit()
        {
            _objectContainer.Commit();
        }

        /// <summary>
        /// Set stores a new object or updates one the container already knows. Passing commit as
        /// false lets a caller batch several saves and then call Commit once.
        /// </summary>
        public void Save(object obj, bool commit)
        {
            _objectContainer.Set(obj);
            if (commit)
            {
                _objectContainer.Commit();
            }
        }

        public void Save(object obj)
        {
            Save(obj, true);
        }

        /// <summary>
        /// The deletion cascades into the types configured in Open. As with Save, passing commit as
        /// false defers the transaction.
        /// </summary>
        public void Delete(object obj, bool commit)
        {
            _objectContainer.Delete(obj);
            if (commit)
            {
                _objectContainer.Commit();
            }
        }

        public void Delete(object obj)
        {
            Delete(obj, true);
        }

        public IList<User> GetUsers() 
        {
            return _objectContainer.Query<User>(typeof(User));
        }

        public IList<User> GetUsers(System.Guid groupGuid)
        {
            // Matches on User.GroupGuid, not on the group's Users list.
            return _objectContainer.Query<User>(delegate (User user) { return user.GroupGuid == groupGuid; });
        }   

        public IList<Exam> GetExams()
        {
            return _objectContainer.Query<Exam>(typeof(Exam));
        }

        public IList<UserGroup> GetUserGroups() {
            return _objectContainer.Query<UserGroup>(typeof(UserGroup));
        }

        public IList<Examinee> GetExaminees() {
            return _objectContainer.Query<Examinee>(typeof(Examinee));
        }

        public UserGroup GetUserGroup(System.Guid groupGuid)
        {
            // Returns the first group with this Guid, or null when none is stored.
            IList<UserGroup> userGroups = _objectContainer.Query<UserGroup>(delegate(UserGroup userGroup) { return userGroup.Guid == groupGuid; });
            if (userGroups.Count == 0)
            {
                return null;
            }
            else
            {
                return userGroups[0];
            }
        }

        public User GetUser(System.Guid userGuid)
        {
            // Requires exactly one match. An unknown Guid and a Guid stored twice both give null,
            // and callers treat null as an unknown user.
            IList<User> users = _objectContainer.Query<User>(delegate(User user){return user.Guid == userGuid;});
            if (users.Count == 1)
            {
                return users[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// An empty userGroups or exams list means no filter on that criterion, and a dateOperator
        /// of 0 means no date filter. A result whose owner cannot be found is dropped, because the
        /// placeholder User from GetUserOfPassedExam has no passed exams.
        /// </summary>
        public IList<PassedExam> GetExamResults(System.Collections.IList userGroups, System.Collections.IList exams, int dateOperator, DateTime examDate)
        {
            return _objectContainer.Query<PassedExam>(delegate(PassedExam results)
                {
                    User owner = GetUserOfPassedExam(results.Guid);
                    bool ret = owner.PassedExams.ContainsKey(results.Guid);
                    if (ret && userGroups.Count > 0)
                    {
                        // IList.Contains uses Equals, which GuidItem leaves as reference equality,
                        // so the filter lists must hold instances loaded from this container.
                        ret = userGroups.Contains(GetUserGroup(owner.GroupGuid));
                    }
                    if (ret && exams.Count > 0)
                    {
                        ret = ret && exams.Contains(results.Exam);
                    }
                    if (ret && dateOperator != 0)
                    {
                        // Compares only the calendar day the exam began. Operator 1 keeps days on
                        // or before examDate, 2 keeps days on or after, 3 keeps the same day, and
                        // any other value keeps everything. Example: an exam begun at 14:30 on day
                        // D matches operator 3 when examDate is D at midnight, but an examDate
                        // with a time of day never equals a Date.
                        switch (dateOperator)
                        {
                            case 1:
                                ret = ret && results.TimeBegun.Date <= examDate;
                                break;
                            case 2:
                                ret = ret && results.TimeBegun.Date >= examDate;
                                break;
                            case 3:
                                ret = ret && results.TimeBegun.Date == examDate;
                                break;
                        }
                    }
                    return ret;
                });
        }

        /// <summary>
        /// Finds the user whose PassedExams holds this Guid. With no match it returns a new User,
        /// whose empty dictionaries make later lookups fail instead of throwing.
        /// </summary>
        public User GetUserOfPassedExam(Guid passedExamGuid)
        {
            IList<User> users = _objectContainer.Query<User>(delegate(User user)
                {
                    return user.PassedExams.ContainsKey(passedExamGuid);
                });
            if (users.Count == 0)
            {
                return new User();
            }
            else
            {
                return users[0];
            }
        }
    }
}
