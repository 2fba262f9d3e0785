/*
 * An examinee account: group membership by Guid, a password where an empty value means none is
 * required, and the attempt in progress, which stays set from beginExamTest until
 * RegisterTestResults.
 */
namespace Examiner
{
    [System.Serializable]
    public class User : Examinee
    {
        private System.Guid _groupGuid = System.Guid.Empty;

        private string _password;

        private PassedExam currentExam;

        public System.Guid GroupGuid
        {
            get { return _groupGuid; }
            set { _groupGuid = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public PassedExam CurrentExam
        {
            get { return currentExam; }
            set { currentExam = value; }
        }
    }
}
