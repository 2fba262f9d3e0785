/*
 * Drives the administrator form, the report column sorter and the paper test form in-process,
 * reaching the form's private members by reflection. The first test opens a two-group database
 * file in the form, then checks two things: picking a group fills the exam list, and the Delete
 * key takes one exam from that group only. The other two tests sort a report by three columns and
 * write paper variants to a folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Examiner.Tests
{
    public class AdministratorTests
    {
        /// <summary>
        /// A wrong name makes GetMethod return null, so the call throws NullReferenceException; an
        /// exception inside the method arrives wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(FAdministrator administrator, string name, params object[] args)
        {
            return typeof(FAdministrator).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(administrator, args);
        }

        private static T Get<T>(FAdministrator administrator, string name)
        {
            return (T)typeof(FAdministrator).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(administrator);
        }

        [Fact]
        public void ExamListShowsTheSelectedGroupsExamsAndDeleteTakesOneFromThatGroup()
        {
            string fileName = Path.Combine(TestData.NewFolder(), "exams.xdb");
            ExamDatabase db = new ExamDatabase();
            ExamDatabase.CreateDataBase(fileName, db);
            TestData.AddGroup(db, "first", TestData.MakeExam("A", false));
            TestData.AddGroup(db, "second", TestData.MakeExam("B", true), TestData.MakeExam("C", false));
            // Closing writes the groups to the file before the form opens it.
            db.Close();

            FAdministrator administrator = new FAdministrator();
            // Shown first so the controls have window handles; the exam list is then expected to
            // refill from the node selection alone.
            administrator.Show();
            Call(administrator, "OpenDatabase", fileName, false);
            TreeView groups = Get<TreeView>(administrator, "tvwUsers");
            ListView exams = Get<ListView>(administrator, "lvwPendingExams");

            // Nodes[1] is group "second" while the tree keeps the order of adding, so its exams B
            // and C are listed.
            groups.SelectedNode = groups.Nodes[1];
            Assert.Equal(new string[] { "B", "C" }, new string[] { exams.Items[0].Text, exams.Items[1].Text });

            exams.Items[0].Selected = true;
            Call(administrator, "lvwPendingExams_KeyDown", exams, new KeyEventArgs(Keys.Delete));
            // After the deletion, the list and that group's own PendingExams must both have lost
            // B, while the first group keeps its one exam.
            Assert.Equal("C", ((ListViewItem)Assert.Single(exams.Items)).Text);
            Assert.Equal("C", Assert.Single((groups.Nodes[1].Tag as UserGroup).PendingExams.Values).Text);
            Assert.Single((groups.Nodes[0].Tag as UserGroup).PendingExams.Values);
            administrator.Close();
        }

        [Fact]
        public void ReportSortsByTheClickedColumnBothWays()
        {
            ListView report = new ListView();
            report.CreateControl();
            ColumnSorter.ListViewColumnSorter sorter = new ColumnSorter.ListViewColumnSorter();
            report.ListViewItemSorter = sorter;
            report.Items.Add(new ListViewItem(new string[] { "1", "Петров", new DateTime(2026, 12, 1).ToShortDateString(), string.Format("{0:P}", 1.0) }));
            report.Items.Add(new ListViewItem(new string[] { "2", "Иванов", new DateTime(2025, 12, 2).ToShortDateString(), string.Format("{0:P}", 0.875) }));
            report.Items.Add(new ListViewItem(new string[] { "3", "Сидоров", new DateTime(2026, 1, 15).ToShortDateString(), string.Format("{0:P}", 0.75) }));
            // Row 1 is still first after the adds, so the sorter's starting settings leave the
            // rows as added.
            Assert.Equal("Петров", report.Items[0].SubItems[1].Text);

            sorter.SortColumn = 1;
            sorter.Order = SortOrder.Ascending;
            report.Sort();
            Assert.Equal(new string[] { "2", "1", "3" }, new string[] { report.Items[0].Text, report.Items[1].Text, report.Items[2].Text });

            sorter.Order = SortOrder.Descending;
            report.Sort();
            Assert.Equal(new string[] { "3", "1", "2" }, new string[] { report.Items[0].Text, report.Items[1].Text, report.Items[2].Text });

            sorter.SortColumn = 2;
            sorter.Order = SortOrder.Ascending;
            report.Sort();
            // Dates ascending are 2025-12-02, 2026-01-15, 2026-12-01, which is rows 2, 3, 1; under
            // a day-first or month-first culture the short date texts would sort otherwise, so
            // they must be compared as dates.
            Assert.Equal(new string[] { "2", "3", "1" }, new string[] { report.Items[0].Text, report.Items[1].Text, report.Items[2].Text });

            sorter.SortColumn = 3;
            report.Sort();
            // Order is still ascending: 75.00 %, 87.50 %, 100.00 % give rows 3, 2, 1, where a text
            // comparison would put 100 first.
            Assert.Equal(new string[] { "3", "2", "1" }, new string[] { report.Items[0].Text, report.Items[1].Text, report.Items[2].Text });
        }

        [Fact]
        public void PaperTestsWriteEachVariantAndTheRightAnswerList()
        {
            string folder = TestData.NewFolder();
            string questionFile = Path.Combine(folder, "topic.xml");
            // Each question's only right answer is the second, letter б, so both answer lines read
            // б twice whichever two questions are drawn.
            Question.WriteToFile(questionFile, new List<Question>(new Question[] {
                TestData.MakeQuestion("first", false, true, false),
                TestData.MakeQuestion("second", false, true),
                TestData.MakeQuestion("third", false, true, false, false) }));
            string paperFolder = TestData.NewFolder();

            FPaperTestCreation paperTestCreation = new FPaperTestCreation();
            paperTestCreation.Exams.Add(TestData.MakeExam("Exam", false, TestData.MakeTopic(questionFile, 2)));
            paperTestCreation.NumberOfTestCopies = 2;
            paperTestCreation.CreateRightAnswerList = true;
            paperTestCreation.SaveTests = true;
            paperTestCreation.FolderToSaveTests = paperFolder;
            // The files are expected in the folder once Show and Close return.
            paperTestCreation.Show();
            paperTestCreation.Close();

            string variant = File.ReadAllText(Path.Combine(paperFolder, "Exam - вариант 2.txt"));
            Assert.Contains("2. ", variant);
            Assert.Contains("    б) ", variant);
            Assert.DoesNotContain("3. ", variant);
            string answers = File.ReadAllText(Path.Combine(paperFolder, "Exam - правильные ответы.txt"));
            Assert.Contains("Вариант 1: 1 - б; 2 - б;", answers);
            Assert.Contains("Вариант 2: 1 - б; 2 - б;", answers);
        }
    }
}
