/*
 * One part of an exam: the question file to draw from and how many questions to draw from it.
 * Assign copies every field, including the Guid, so a copy shares its identity with the source.
 */
namespace Examiner
{
    [System.Serializable]
    public class Topic : GuidItem
    {
        private string _fileName;

        private int _numberOfQuestions;

        public int NumberOfQuestions
        {
            get {return _numberOfQuestions;}
            set { _numberOfQuestions = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value;  }
        }

        public void Assign(Topic topic)
        {
            _guid = topic._guid;
            _text = topic._text;
            _fileName = topic._fileName;
            _numberOfQuestions = topic._numberOfQuestions;
        }
    }
}
