/*
 * Common base of User and UserGroup: the exams waiting to be taken, keyed by exam Guid, and the
 * finished attempts, keyed by each PassedExam's own Guid. The constructor sets empty text and
 * creates both dictionaries, so neither is null.
 */
using System.Collections.Generic;

namespace Examiner
{
    [System.Serializable]
    public class Examinee : GuidItem
    {
        private Dictionary<System.Guid, Exam> _pendingExams;

        private Dictionary<System.Guid, PassedExam> _passedExams;

        public Dictionary<System.Guid, Exam> PendingExams
        {
            get { return _pendingExams; }
        }

        public Dictionary<System.Guid, PassedExam> PassedExams
        {
            get { return _passedExams; }
        }

        public Examinee()
        {
            _text = "";
            _pendingExams = new Dictionary<System.Guid, Exam>();
            _passedExams = new Dictionary<System.Guid, PassedExam>();
        }
    }
}
