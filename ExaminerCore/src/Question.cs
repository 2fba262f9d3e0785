/*
 * A question with its answer list, plus XML persistence for question banks. WriteToFile emits
 * Questions and Question elements with Guid attributes, CDATA text and Answer children that carry
 * IsRight. ReadFromFile parses that shape back and keeps the stored Guids, so answers can be
 * matched by Guid during scoring.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Examiner
{
    [Serializable]
    public class Question : CompressedGuidItem
    {
        private List<Answer> m_answers;

        public List<Answer> Answers
        {
            get { return m_answers; }
        }

        public Question()
            : base()
        {
            m_answers = new List<Answer>();
        }

        public Question(Guid guid)
            : base(guid)
        {
            m_answers = new List<Answer>();
        }

        public static void WriteToFile(string fileName, List<Question> questions)
        {
            XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8);
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument(true);
                writer.WriteStartElement("Questions");
                foreach (Question question in questions)
                {
                    writer.WriteStartElement("Question");
                    writer.WriteAttributeString("Guid", question.Guid.ToString());
                    writer.WriteStartElement("Text");
                    writer.WriteCData(question.Text);
                    writer.WriteEndElement();
                    foreach (Answer answer in question.Answers)
                    {
                        writer.WriteStartElement("Answer");
                        writer.WriteAttributeString("Guid", answer.Guid.ToString());
                        writer.WriteAttributeString("IsRight", answer.IsRight.ToString());
                        writer.WriteStartElement("Text");
                        writer.WriteCData(answer.Text);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            finally
            {
                writer.Close();
            }
        }

        public static List<Question> ReadFromFile(string fileName)
        {
            List<Question> ret = new List<Question>();

            XmlDocument doc = new XmlDocument();
            // With no resolver set, external resources that the document references, such as a
            // DTD, are not fetched during Load.
            doc.XmlResolver = null;
            doc.Load(fileName);
            XmlNodeList questionNodes = doc.SelectNodes("//Question");

            foreach (XmlNode questionNode in questionNodes)
            {
                // A missing Guid attribute or a malformed Guid value throws here. The callers in
                // Exam and ExamServer catch the exception and abandon the whole test.
                Question question = new Question(new Guid(questionNode.Attributes["Guid"].Value));
                // ".//Text" takes the first Text element in document order. That is the question's
                // own text, because WriteToFile writes it before any Answer.
                question.Text = questionNode.SelectSingleNode(".//Text").InnerText;

                XmlNodeList answerNodes = questionNode.SelectNodes(".//Answer");
                foreach (XmlNode answerNode in answerNodes)
                {
                    Answer answer = new Answer(new Guid(answerNode.Attributes["Guid"].Value));
                    answer.Text = answerNode.SelectSingleNode(".//Text").InnerText;
                    // bool.ToString writes True or False, and the value is compared here
                    // case-insensitively. Any other value reads as a wrong answer.
                    answer.IsRight = (string.Compare(answerNode.Attributes["IsRight"].InnerText, "True", true) == 0);
                    question.Answers.Add(answer);
                }

                // A question with no right answer is dropped, so scoring never divides by zero
                // right answers.
                if (question.Answers.Exists(delegate(Answer a) { return a.IsRight; }))
                {
                    ret.Add(question);
                }
            }

            return ret;
        }
    }
}
