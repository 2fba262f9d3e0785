/*
 * Builds paper copies of exams. On Load, each exam in Exams yields NumberOfTestCopies tests, laid
 * out as numbered questions with lettered answers, plus an optional answer key for each exam.
 * Every text passes through AddText into _toPrint and, when SaveTests is set, into a file in
 * FolderToSaveTests. The properties must be set before the form loads, because Load reads them
 * once. Print opens a preview, and its print document walks _toPrint page by page using
 * _printIndex and _printLine.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Examiner
{
    public partial class FPaperTestCreation : Form
    {
        /// <summary>
        /// Answer i is labelled with the i-th letter of this string, so the first answer gets the
        /// first letter.
        /// </summary>
        private const string AnswerLetters = "абвгдежзиклмнопрстуфхцчшщэюя";

        private List<Exam> _exams = new List<Exam>();

        private int _numberOfTestCopies = 1;

        private bool _createRightAnswerList;

        private bool _saveTests;

        private string _folderToSaveTests = "";

        // Each variant and each answer list is printed from a new page.
        private List<string> _toPrint = new List<string>();

        /// <summary>
        /// The position in _toPrint of the text now being printed; it is kept between PrintPage
        /// calls.
        /// </summary>
        private int _printIndex;

        /// <summary>
        /// The next line to print within that text, so a long text can continue on the following
        /// page.
        /// </summary>
        private int _printLine;

        public List<Exam> Exams
        {
            get { return _exams; }
        }

        public int NumberOfTestCopies
        {
            get { return _numberOfTestCopies; }
            set { _numberOfTestCopies = value; }
        }

        public bool CreateRightAnswerList
        {
            get { return _createRightAnswerList; }
            set { _createRightAnswerList = value; }
        }

        public bool SaveTests
        {
            get { return _saveTests; }
            set { _saveTests = value; }
        }

        public string FolderToSaveTests
        {
            get { return _folderToSaveTests; }
            set { _folderToSaveTests = value; }
        }

        public FPaperTestCreation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the text to the print list and, if saving is on, writes it as "&lt;exam&gt; -
        /// &lt;title&gt;.txt", with each character that is invalid in a file name replaced by '_'.
        /// On Windows, "Math: 1" with title "вариант 2" becomes "Math_ 1 - вариант 2.txt". An
        /// existing file with that name is overwritten.
        /// </summary>
        private void AddText(Exam exam, string title, string text)
        {
            _toPrint.Add(text);
            if (_saveTests)
            {
                string fileName = exam.Text + " - " + title + ".txt";
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    fileName = fileName.Replace(c, '_');
                }
                File.WriteAllText(Path.Combine(_folderToSaveTests, fileName), text, Encoding.UTF8);
            }
        }

        private void FPaperTestCreation_Load(object sender, EventArgs e)
        {
            foreach (Exam exam in _exams)
            {
                // One answer key per exam, with one line for each variant.
                StringBuilder answerList = new StringBuilder();
                answerList.AppendLine(exam.Text + " - правильные ответы");
                answerList.AppendLine();

                for (int copy = 1; copy <= _numberOfTestCopies; copy++)
                {
                    // Each call gives a separate test for this copy. On null, the copy loop stops,
                    // but the key built so far is still added and the next exam is processed.
                    ExamTest test = exam.GetExamTest();
                    if (test == null)
                    {
                        MessageBox.Show(this, "Не удалось прочитать вопросы экзамена \"" + exam.Text + "\".",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }

                    StringBuilder variant = new StringBuilder();
                    variant.AppendLine(exam.Text + " - вариант " + copy);
                    variant.AppendLine();
                    answerList.Append("Вариант " + copy + ":");

                    int number = 1;
                    foreach (Question question in test.Questions.Values)
                    {
                        variant.AppendLine(number + ". " + question.Text);
                        List<string> rightAnswers = new List<string>();
                        for (int i = 0; i < question.Answers.Count; i++)
                        {
                            variant.AppendLine("    " + AnswerLetters[i] + ") " + question.Answers[i].Text);
                            if (question.Answers[i].IsRight)
                            {
                                rightAnswers.Add(AnswerLetters[i].ToString());
                            }
                        }
                        variant.AppendLine();
                        // Adds an entry such as " 2 - б, в;" when the second and third answers of
                        // question 2 are right; a question with no right answer gives " 2 - ;".
                        answerList.Append(" " + number + " - " + string.Join(", ", rightAnswers.ToArray()) + ";");
                        number++;
                    }
                    answerList.AppendLine();
                    AddText(exam, "вариант " + copy, variant.ToString());
                }

                if (_createRightAnswerList)
                {
                    AddText(exam, "правильные ответы", answerList.ToString());
                }
            }

            // The Print button is disabled when no text was built, for example when Exams is
            // empty.
            txtTests.Text = string.Join(Environment.NewLine, _toPrint.ToArray());
            btnPrint.Enabled = _toPrint.Count > 0;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            printPreviewDialog1.ShowDialog(this);
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Resets the position so that every preview render or print run starts from the first
            // text.
            _printIndex = 0;
            _printLine = 0;
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font f = new Font("Times New Roman", 12);
            float vPos = 0;
            // AppendLine ends lines with Environment.NewLine, so the text is split on '\n' and the
            // '\r' is trimmed below.
            string[] lines = _toPrint[_printIndex].Split('\n');

            while (_printLine < lines.Length)
            {
                string line = lines[_printLine].TrimEnd('\r');
                // Each line is at least one font line high, so empty lines still move down. A long
                // line wraps to the margin width and takes its measured height.
                float height = Math.Max(f.GetHeight(e.Graphics), e.Graphics.MeasureString(line, f, e.MarginBounds.Width).Height);
                // The vPos > 0 check puts at least one line on every page, so a line taller than
                // the page still prints and the loop moves on.
                if (vPos > 0 && vPos + height > e.MarginBounds.Height)
                {
                    break;
                }
                // Drawn from x = 0 because the print document sets OriginAtMargins, which puts the
                // origin at the margin corner.
                e.Graphics.DrawString(line, f, Brushes.Black, new RectangleF(0, vPos, e.MarginBounds.Width, height));
                vPos += height;
                _printLine++;
            }

            // Only when a text is finished does printing move to the next one, and that text
            // starts on a fresh page.
            if (_printLine == lines.Length)
            {
                _printIndex++;
                _printLine = 0;
            }
            e.HasMorePages = _printIndex < _toPrint.Count;
        }
    }
}
