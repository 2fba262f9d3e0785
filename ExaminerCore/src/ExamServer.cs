/*
 * Runs the exam flow for remote clients, deriving from MarshalByRefObject so callers use it by
 * reference across application domain boundaries. Clients list groups, users and then pending
 * exams. beginExamTest draws questions, stores the correct answer Guids and the issued test in the
 * user's CurrentExam, and returns the test with IsRight cleared. RegisterTestResults scores the
 * submission against those stored Guids and moves the attempt to PassedExams. Every instance uses
 * the static ExamDatabase, which must be set and opened before any call.
 */
using System;
using System.Collections.Generic;

namespace Examiner
{
    public class ExamServer : MarshalByRefObject
    {
        /// <summary>
        /// Shared by all ExamServer instances.
        /// </summary>
        private static ExamDatabase _examDatabase;

        private static Random _random = new Random();

        public static ExamDatabase ExamDatabase
        {
            get { return ExamServer._examDatabase; }
            set { ExamServer._examDatabase = value; }
        }

        /// <summary>
        /// Returns Guid/Text pairs instead of the stored groups, so the client receives no pending
        /// exams or member lists.
        /// </summary>
        public GuidItem[] getUserGroupList()
        {
            IList<UserGroup> userGroups = _examDatabase.GetUserGroups();
            GuidItem[] userGroupInfos = new GuidItem[userGroups.Count];
            int j = 0;
            foreach (UserGroup userGroup in userGroups)
            {
                userGroupInfos[j] = new GuidItem();
                userGroupInfos[j].Guid = userGroup.Guid;
                userGroupInfos[j++].Text = userGroup.Text;
            }
            return userGroupInfos;
        }

        /// <summary>
        /// Uses the same projection for users, which keeps passwords and exam history out of the
        /// result.
        /// </summary>
        public GuidItem[] getUserList(System.Guid groupGuid)
        {
            IList<User> users = _examDatabase.GetUsers(groupGuid);
            GuidItem[] userInfos = new GuidItem[users.Count];
            int j = 0;
            foreach (User user in users)
            {
                userInfos[j] = new GuidItem();
                userInfos[j].Guid = user.Guid;
                userInfos[j++].Text = user.Text;
            }
            return userInfos;
        }

        /// <summary>
        /// Returns null for an unknown group or user. While the user has an exam in progress, only
        /// that exam is offered, so an interrupted attempt can only be resumed.
        /// </summary>
        public GuidItem[] getPendingExamList(System.Guid groupGuid, Guid userGuid)
        {
            UserGroup userGroup = _examDatabase.GetUserGroup(groupGuid);
            if (userGroup == null)
            {
                return null;
            }

            User user = _examDatabase.GetUser(userGuid);
            if (user == null)
            {
                return null;
            }
            if (user.CurrentExam == null)
            {
                // The group's exams go in first and the user's own are written over them, so an
                // exam Guid present in both appears once.
                IDictionary<System.Guid, GuidItem> pendingExams = new Dictionary<System.Guid, GuidItem>();
                foreach (KeyValuePair<System.Guid, Exam> pendingExam in userGroup.PendingExams)
                {
                    pendingExams[pendingExam.Key] = pendingExam.Value;
                }
                foreach (KeyValuePair<System.Guid, Exam> pendingExam in user.PendingExams)
                {
                    pendingExams[pendingExam.Key] = pendingExam.Value;
                }
                GuidItem[] pendingExamInfos = new GuidItem[pendingExams.Count];
                pendingExams.Values.CopyTo(pendingExamInfos, 0);
                return pendingExamInfos;
            }
            else
            {
                return new GuidItem[]{user.CurrentExam.Exam};
            }
        }

        public ExamTest beginExamTest(System.Guid userGuid, System.Guid examGuid, string password)
        {
            User user = _examDatabase.GetUser(userGuid);
            if (user == null)
            {
                return null;
            }

            UserGroup userGroup = _examDatabase.GetUserGroup(user.GroupGuid);
            if (userGroup == null)
            {
                return null;
            }

            // An empty stored password skips the check. Otherwise the argument must match it
            // exactly.
            if (user.Password != "" && user.Password != password)
            {
                return null;
            }

            if (user.CurrentExam == null)
            {
                Exam exam;
                // Looks in the group's pending exams first, then in the user's own. TryGetValue
                // leaves exam null on a miss, so only a hit in one of them gets past this test.
                if (!userGroup.PendingExams.TryGetValue(examGuid, out exam) && !user.PendingExams.TryGetValue(examGuid, out exam))
                {
                    return null;
                }
                ExamTest test = new ExamTest();
                user.CurrentExam = new PassedExam();
                user.CurrentExam.Exam = exam;

                foreach (Topic topic in exam.Topics)
                {
                    try
                    {
                        List<Question> questions = Question.ReadFromFile(topic.FileName);
                        // Each topic starts with a score of 0, and RegisterTestResults adds points
                        // to these entries.
                        user.CurrentExam.NumberOfRightAnswers.Add(topic, 0);
                        for (int i = 0; i < topic.NumberOfQuestions; i++)
                        {
                            int index;
                            // System.Random is not thread-safe and concurrent calls share this
                            // instance, so draws are serialized with a lock.
                            lock (_random)
                            {
                                index = _random.Next(questions.Count);
                            }
                            foreach (Question question in questions)
                            {
                                if (index == 0)
                                {
                                    test.Questions.Add(question.Guid, question);
                                    // Records which topic the question was drawn from, so its
                                    // points can be credited to that topic when the test is
                                    // scored.
                                    user.CurrentExam.QuestionTopics.Add(question.Guid, topic);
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
                        // Discards the half-built attempt. The user has not been saved at this
                        // point, so nothing of it reaches the database.
                        user.CurrentExam = null;
                        return null;
                    }
                }
                // Order matters here. The right answer Guids must be captured before
                // ClearRightAnswers wipes the flags on these same Answer objects, and only the
                // cleared test is returned to the client.
                user.CurrentExam.ExamTestRightAnswers = test.GetRightAnswers();
                test.ClearRightAnswers();
                test.ShuffleAnswers();
                user.CurrentExam.ExamTest = test;

                // Saving before returning records the attempt, so a later call resumes it instead
                // of drawing a new test.
                _examDatabase.Save(user);

                return test;
            }
            else
            {
                // Resuming requires the requested exam Guid to match the one in progress, and then
                // the test is returned as issued.
                if (user.CurrentExam.Exam.Guid != examGuid)
                {
                    return null;
                }
                return user.CurrentExam.ExamTest;
            }
        }

        /// <summary>
        /// Returns the right answer Guids for a training exam, and null for other exams and for
        /// every rejected call.
        /// </summary>
        public List<System.Guid> RegisterTestResults(System.Guid userGuid, ExamTest examTest)
        {
            User user = _examDatabase.GetUser(userGuid);
            if (user == null)
            {
                return null;
            }

            UserGroup userGroup = _examDatabase.GetUserGroup(user.GroupGuid);
            if (userGroup == null)
            {
                return null;
            }

            if (user.CurrentExam == null)
            {
                return null;
            }

            ExamTest issuedTest = user.CurrentExam.ExamTest;
            // Only the test issued to this user is accepted. A different test Guid is rejected
            // without scoring.
            if (issuedTest.Guid != examTest.Guid)
            {
                return null;
            }

            // Replaces the issued test with the submission, and the setter stamps TimeEnded.
            // issuedTest still points at the issued questions, which drive the scoring.
            user.CurrentExam.ExamTest = examTest;
            List<System.Guid> ret = user.CurrentExam.ExamTestRightAnswers;

            foreach (Question question in issuedTest.Questions.Values)
            {
                Question submitted;
                // A question missing from the submission earns nothing but does not stop the
                // scoring.
                if (!examTest.Questions.TryGetValue(question.Guid, out submitted) || submitted == null || submitted.Answers == null)
                {
                    continue;
                }

                bool error = false;
                int nUserAnswers = 0;
                int nRightAnswers = 0;

                foreach (Answer answer in question.Answers)
                {
                    Guid answerGuid = answer.Guid;
                    // An answer counts as marked when the submitted answer with the same Guid has
                    // IsRight set, because the client returns its choices through that flag.
                    bool marked = submitted.Answers.Exists(delegate(Answer a) { return a != null && a.Guid == answerGuid && a.IsRight; });
                    if (ret.Contains(answerGuid))
                    {
                        nRightAnswers++;
                    }
                    if (marked)
                    {
                        nUserAnswers++;
                    }
                    // Marking any wrong answer voids the whole question. As a result, in a scored
                    // question nUserAnswers can never exceed nRightAnswers.
                    if (marked && !ret.Contains(answerGuid))
                    {
                        error = true;
                        break;
                    }
                }

                if (!error)
                {
                    Topic topic = user.CurrentExam.QuestionTopics[question.Guid];
                    // Partial credit example with 4 right answers: marking all 4 gives 1, marking
                    // 2 or 3 gives ratios of 0.5 and 0.75 and so 0.5, and marking 1 gives 0.25 and
                    // so 0. ReadFromFile keeps only questions with a right answer, so
                    // nRightAnswers is at least 1.
                    double point = (double)nUserAnswers / nRightAnswers;
                    if (point < 0.5)
                    {
                        point = 0;
                    }
                    else
                    {
                        if (point < 1)
                        {
                            point = 0.5;
                        }
                    }
                    user.CurrentExam.NumberOfRightAnswers[topic] += point;
                }
            }
            // The attempt moves to PassedExams and is removed from the user's own pending list. An
            // exam pending for the whole group stays pending there.
            user.PassedExams.Add(user.CurrentExam.Guid, user.CurrentExam);
            user.PendingExams.Remove(user.CurrentExam.Exam.Guid);
            // A non-training exam does not reveal the correct answers to the client.
            if (!user.CurrentExam.Exam.Training)
            {
                ret = null;
            }
            user.CurrentExam = null;
            _examDatabase.Save(user);
            return ret;
        }
    }
}
