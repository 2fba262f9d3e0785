/*
 * One answer choice of a question: compressed text plus an IsRight flag, which is cleared before a
 * test reaches an examinee.
 */
using System;

namespace Examiner
{
    [Serializable]
    public class Answer : CompressedGuidItem
    {
        private bool _isRight;

        public bool IsRight
        {
            get { return _isRight; }
            set { _isRight = value; }
        }

        public Answer()
            : base()
        {
        }

        public Answer(System.Guid guid)
            : base(guid)
        {
        }
    }
}
